// Stand-in for Telerik's Kendo.Mvc: only the members that this site calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.Mvc;
using Kendo.Mvc.UI;

namespace Kendo.Mvc.Extensions
{
    public static class QueryableExtensions
    {
        public static DataSourceResult ToDataSourceResult(this IEnumerable enumerable, DataSourceRequest request)
        {
            return enumerable.ToDataSourceResult(request, new ModelStateDictionary());
        }

        /// <summary>
        /// Orders the rows by the requested members, takes the requested page (all rows when no
        /// page size is given) and adds the errors of the model state.
        /// </summary>
        public static DataSourceResult ToDataSourceResult(this IEnumerable enumerable, DataSourceRequest request, ModelStateDictionary modelState)
        {
            List<object> rows = enumerable.Cast<object>().ToList();
            IEnumerable<object> data = rows;

            // Ordering by the last member first keeps the earlier members ahead, as OrderBy is stable.
            foreach (SortDescriptor sort in (request.Sorts ?? new List<SortDescriptor>()).Reverse())
            {
                Func<object, object> key = row => row.GetType().GetProperty(sort.Member).GetValue(row, null);
                data = sort.SortDirection == ListSortDirection.Descending ? data.OrderByDescending(key) : data.OrderBy(key);
            }
            if (request.PageSize > 0)
            {
                data = data.Skip((request.Page - 1) * request.PageSize).Take(request.PageSize);
            }

            DataSourceResult result = modelState.ToDataSourceResult();
            result.Data = data.ToList();
            result.Total = rows.Count;
            return result;
        }

        /// <summary>
        /// Errors holds each invalid field's messages by the field's name, without the prefix of a
        /// batch (models[0].Weight is Weight): { "Weight": { "errors": [...] } }.
        /// </summary>
        public static DataSourceResult ToDataSourceResult(this ModelStateDictionary modelState)
        {
            DataSourceResult result = new DataSourceResult();

            if (!modelState.IsValid)
            {
                result.Errors = modelState.Where(field => field.Value.Errors.Count > 0)
                    .GroupBy(field => field.Key.Substring(field.Key.LastIndexOf('.') + 1))
                    .ToDictionary(
                        field => field.Key,
                        field => new { errors = field.SelectMany(state => state.Value.Errors).Select(error => error.ErrorMessage).ToList() });
            }
            return result;
        }
    }
}
