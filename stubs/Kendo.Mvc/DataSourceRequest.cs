// Stand-in for Telerik's Kendo.Mvc: only the members that this site calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.Mvc;

namespace Kendo.Mvc.UI
{
    public class DataSourceRequest
    {
        public int Page { get; set; }
        public int PageSize { get; set; }
        public IList<SortDescriptor> Sorts { get; set; }
    }

    public class SortDescriptor
    {
        public string Member { get; set; }
        public ListSortDirection SortDirection { get; set; }
    }

    /// <summary>
    /// Binds what a Kendo UI "aspnetmvc-ajax" DataSource posts: page, pageSize and sort
    /// (Name-asc~ID-desc).
    /// </summary>
    public class DataSourceRequestAttribute : CustomModelBinderAttribute, IModelBinder
    {
        public override IModelBinder GetBinder()
        {
            return this;
        }

        /// <summary>
        /// Only page, pageSize and sort are bound here; the real Kendo binder also reads filter,
        /// group and aggregate, which this stub ignores.
        /// </summary>
        public object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext)
        {
            DataSourceRequest request = new DataSourceRequest()
            {
                Page = Number(Value(bindingContext, "page")),
                PageSize = Number(Value(bindingContext, "pageSize")),
                Sorts = new List<SortDescriptor>()
            };

            foreach (string sort in Value(bindingContext, "sort").Split(new[] { '~' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = sort.Split('-');
                request.Sorts.Add(new SortDescriptor()
                {
                    Member = parts[0],
                    SortDirection = parts[1] == "desc" ? ListSortDirection.Descending : ListSortDirection.Ascending
                });
            }
            return request;
        }

        static string Value(ModelBindingContext bindingContext, string name)
        {
            ValueProviderResult value = bindingContext.ValueProvider.GetValue(name);
            return value == null ? "" : value.AttemptedValue;
        }

        static int Number(string value)
        {
            int number;
            int.TryParse(value, out number);
            return number;
        }
    }
}
