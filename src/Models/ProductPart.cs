/*
 * Data object for a part nested under a product, each property over a private field. A part is
 * identified by ProductID together with ID, and its two country codes use named editor templates.
 */
using System.Web;

namespace EnumerationEditing.Models
{
    public class ProductPart
    {
        private int _productID;
        private int _id;
        private string _name;
        private string _country3;                
        private string _country4;

        /// <summary>
        /// Holds the owning Product's ID, which ReadPart filters on.
        /// </summary>
        public int ProductID
        {
            get
            {
                return this._productID;
            }
            set
            {
                this._productID = value;
            }
        }
    
        /// <summary>
        /// Unique only within one product, since seeded parts number 1 to 4 under each product.
        /// </summary>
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

        /// <summary>
        /// Editing uses the "Country3" template, and Country4 below uses "Country4".
        /// </summary>
        [System.ComponentModel.DataAnnotations.UIHint("Country3")]
        public string Country3
        {
            get
            {
                return this._country3;
            }
            set
            {
                this._country3 = value;
            }
        }

        [System.ComponentModel.DataAnnotations.UIHint("Country4")]
        public string Country4
        {
            get
            {
                return this._country4;
            }
            set
            {
                this._country4 = value;
            }
        }
    }
}
