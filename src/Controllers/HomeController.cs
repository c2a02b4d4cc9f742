/*
 * Serves an in-memory product catalog with nested parts to Kendo grid requests, plus a country
 * list for drop-downs and an About page. A static constructor seeds the data once per application
 * domain. The static lists and the id counter are shared by all requests. Read, Create and Update
 * lock the product list, and Create takes new IDs from the counter the seeding left at 10. Parts
 * are read and edited per product through ReadPart and UpdatePart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Kendo.Mvc.UI;
using Kendo.Mvc.Extensions;
using EnumerationEditing.Models;
using System.Diagnostics;

namespace EnumerationEditing.Controllers
{
    /// <summary>
    /// Item shape for the country drop-down; for Code "C5", DisplayName yields "C5 - BlaBlaC5".
    /// </summary>
    public class CountryItem
    {
        string code;
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        public string DisplayName
        {
            get { return Code + " - BlaBla"+Code; }
        }
    }

    public class HomeController : Controller
    {
        static List<Product> products = new List<Product>();
        static int id;
        static List<ProductPart> productParts = new List<ProductPart>();

        /// <summary>
        /// Seeds products 1 to 9, each with parts 1 to 4, leaving id at 10; for example, product 3
        /// weighs 3.5 and its part 2 has Country3 "C32" and Country4 "D23".
        /// </summary>
        static HomeController()
        {
            //Create sample data items
            for (id = 1; id < 10; id++)
            {
                products.Add(new Product()
                {
                    ID=id,
                    Name = "Product" + id,
                    Category = Category.Beverages,
                    Country2 = "C1",
                    Weight = Convert.ToDecimal(id + 0.5)
                });

                for (int p = 1; p < 5; p++)
                {
                    productParts.Add(new ProductPart()
                        {
                            ProductID=id,
                            ID = p,
                            Name = "Product" + id + "Part" + p,
                            Country3 = "C" + id + p,
                            Country4 = "D" + p + id
                        });
                }
            }
        }

        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Read([DataSourceRequest] DataSourceRequest request)
        {
            lock (products)
            {
                // Applies the request's paging, sorting and filtering to the list; Json without
                // AllowGet rejects GET, so the grid must read by POST.
                return Json(products.ToDataSourceResult(request));
            }
        }

        public ActionResult Update([DataSourceRequest] DataSourceRequest request, IEnumerable<Product> models)
        {
            if (products != null && ModelState.IsValid)
            {
                lock (products)
                {
                    foreach (var model in models)
                    {
                        // Rows whose ID is not in the list are skipped without error, and the
                        // stored ID is never changed.
                        var p = products.FirstOrDefault(p1 => p1.ID == model.ID);

                        if (p != null)
                        {
                            p.Name = model.Name;
                            p.Category = model.Category;
                            p.Country1 = model.Country1;
                            p.Country2 = model.Country2;
                            p.Weight = model.Weight;
                        }
                    }
                }
            }

            // Only validation errors go back, not the edited rows.
            return Json(ModelState.ToDataSourceResult());
        }

        public ActionResult Create([DataSourceRequest] DataSourceRequest request, IEnumerable<Product> models)
        {
            List<Product> createdModels = new List<Product>();

            if (products != null && ModelState.IsValid)
            {
                lock (products)
                {
                    foreach (var p in models)
                    {
                        // Post-increment under the lock gives each new product a distinct ID,
                        // starting at 10.
                        p.ID = id++;

                        products.Add(p);

                        createdModels.Add(p);
                    }
                }
            }
            
            // Returns the created rows so the grid learns their new IDs; when validation fails the
            // list is empty and only the errors are sent.
            return Json(createdModels.ToDataSourceResult(request, ModelState));
        }

        public ActionResult ReadPart(int productID, [DataSourceRequest] DataSourceRequest request)
        {
            // An unknown productID gives an empty result.
            return Json(productParts.Where(part => part.ProductID == productID).ToDataSourceResult(request));

        }

        public ActionResult UpdatePart([DataSourceRequest] DataSourceRequest request, ProductPart model)
        {
            if (productParts != null && ModelState.IsValid)
            {
                // Both keys are matched because part IDs 1 to 4 repeat under every product.
                var p = productParts.FirstOrDefault(p1 => p1.ID == model.ID && p1.ProductID==model.ProductID);

                if (p != null)
                {
                    p.Name = model.Name;
                    p.Country3 = model.Country3;
                    p.Country4 = model.Country4;
                }
            }

            return Json(ModelState.ToDataSourceResult());
        }

   
        public JsonResult CountryLoading(string text)
        {
            List<CountryItem> items = new List<CountryItem>();
            // Builds 35 codes, C0 to C34, on each call.
            for (int i = 0; i < 35; i++)
            {
                items.Add(new CountryItem()
                {
                    Code = "C" + i
                });
            }
            // AllowGet lets a drop-down fetch the list with a GET request.
            return Json(items, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public ActionResult About(AboutModel model)
        {
            ViewBag.Message = "Your app description page.";
            // Logs the posted weight and re-renders the view with the same model.
            Trace.TraceInformation(model.WeightGross.ToString());
            return View(model);
        }

        public ActionResult About()
        {
            ViewBag.Message = "Your app description page.";

            // A fresh model, so the weight starts at 0.
            return View(new AboutModel());
        }
    }
}
