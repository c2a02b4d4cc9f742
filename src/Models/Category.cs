/*
 * Product categories; Beverages, as the first member, is the default for an unset Category.
 */
using System.Web;

namespace EnumerationEditing.Models
{
    public enum Category
    {
        Beverages,
        Foods
    }
}
