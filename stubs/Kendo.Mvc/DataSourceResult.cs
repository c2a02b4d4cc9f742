// Stand-in for Telerik's Kendo.Mvc: only the members that this site calls.
using System.Collections;

namespace Kendo.Mvc.UI
{
    /// <summary>
    /// What a Kendo UI DataSource reads: one page of Data, the Total before paging, and the
    /// Errors of a failed save (null when there are none).
    /// </summary>
    public class DataSourceResult
    {
        public IEnumerable Data { get; set; }
        public int Total { get; set; }
        public object Errors { get; set; }
    }
}
