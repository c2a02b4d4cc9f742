/*
 * Plain data object for one grid row, holding an ID assigned by the controller, a name, a
 * category, two country codes and a weight, each a property over a private field. Metadata on the
 * properties picks custom editor templates by name.
 */
using System.Web;

namespace EnumerationEditing.Models
{
    public class Product
    {
        private int _id;
        private string _name;
        private Category _category;
        private string _country1;
        private string _country2;
        private decimal _weight;

        public int ID
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        public Category Category
        {
            get
            {
                return this._category;
            }
            set
            {
                this._category = value;
            }
        }

        /// <summary>
        /// UIHint makes MVC render this property with the template named "Country1".
        /// </summary>
        [System.ComponentModel.DataAnnotations.UIHint("Country1")]
        public string Country1
        {
            get
            {
                return this._country1;
            }
            set
            {
                this._country1 = value;
            }
        }

        /// <summary>
        /// Seeded as "C1" for every sample product and rendered with the "Country2" template.
        /// </summary>
        [System.ComponentModel.DataAnnotations.UIHint("Country2")]
        public string Country2
        {
            get
            {
                return this._country2;
            }
            set
            {
                this._country2 = value;
            }
        }

        /// <summary>
        /// DataType with a custom name selects the "Weight" template, as in AboutModel.
        /// </summary>
        [System.ComponentModel.DataAnnotations.DataType("Weight")]
        public decimal Weight
        {
            get
            {
                return this._weight;
            }
            set
            {
                this._weight = value;
            }
        }
    }
}
