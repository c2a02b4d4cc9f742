/*
 * Holds one decimal gross weight for the About form; DataType "Weight" selects the "Weight"
 * display and editor template.
 */
using System.Web;

namespace EnumerationEditing.Models
{
    public class AboutModel
    {
        decimal weightGross;
        [System.ComponentModel.DataAnnotations.DataType("Weight")]
        public decimal WeightGross
        {
            get { return weightGross; }
            set { weightGross = value; }
        }
    }
}
