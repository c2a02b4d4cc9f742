/*
 * Exercises HomeController's grid actions through the JsonResult each returns, unwrapping its
 * DataSourceResult to check paging, totals, batch updates and creates, part edits and model-state
 * errors. Products and Part re-read the shared lists after an action, so each assertion sees the
 * state that action left behind. The remaining tests check the country list, the About views and
 * the route table. The route test works through small fakes of the request and context that
 * routing reads.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using EnumerationEditing.Controllers;
using EnumerationEditing.Models;
using Kendo.Mvc.UI;
using Xunit;

namespace EnumerationEditing.Tests
{
    // The controller's lists are static and shared: each test changes products and parts of its own.
    public class HomeControllerTests
    {
        /// <summary>
        /// Each grid action is expected to wrap a DataSourceResult in a JsonResult; any other
        /// result makes the casts throw and fails the test.
        /// </summary>
        static DataSourceResult Result(ActionResult result)
        {
            return (DataSourceResult)((JsonResult)result).Data;
        }

        static List<Product> Products()
        {
            // The empty request leaves Page and PageSize at 0 and Sorts null, which asks for no
            // paging and no ordering.
            return Result(new HomeController().Read(new DataSourceRequest())).Data.Cast<Product>().ToList();
        }

        static ProductPart Part(int productID, int id)
        {
            // Single throws unless exactly one part of that product has the ID, so a missing or
            // duplicated part fails the test.
            return Result(new HomeController().ReadPart(productID, new DataSourceRequest())).Data.Cast<ProductPart>().Single(part => part.ID == id);
        }

        [Fact]
        public void ReadAnswersThePageAndTheTotalOfAll()
        {
            // SortDirection stays at its default, Ascending; with PageSize 3, page 2 skips (2 - 1)
            // * 3 = 3 rows and takes IDs 4 to 6.
            var sorts = new List<SortDescriptor>() { new SortDescriptor() { Member = "ID" } };
            DataSourceResult result = Result(new HomeController().Read(new DataSourceRequest() { Page = 2, PageSize = 3, Sorts = sorts }));

            Assert.Equal(new[] { 4, 5, 6 }, result.Data.Cast<Product>().Select(p => p.ID));
            // Total counts every product before paging, so it must match the count from the
            // unpaged read.
            Assert.Equal(Products().Count, result.Total);
        }

        [Fact]
        public void UpdateChangesThePostedBatchAndNothingForAnUnknownID()
        {
            var models = new[]
            {
                new Product() { ID = 3, Name = "Product3", Category = Category.Foods, Country1 = "C5", Weight = 7.25m },
                new Product() { ID = 4, Name = "Product4", Country2 = "C7", Weight = 1m },
                new Product() { ID = 999, Name = "Nobody" }
            };
            // ID 999 matches no product; the test checks that it is neither added nor written over
            // another row by its name.
            new HomeController().Update(new DataSourceRequest(), models);

            Product three = Products().Single(p => p.ID == 3);
            Assert.Equal(new object[] { Category.Foods, "C5", 7.25m }, new object[] { three.Category, three.Country1, three.Weight });
            Assert.Equal("C7", Products().Single(p => p.ID == 4).Country2);
            Assert.DoesNotContain(Products(), p => p.ID == 999 || p.Name == "Nobody");
        }

        [Fact]
        public void CreateGivesABatchConsecutiveIDsFromTen()
        {
            var models = new[] { new Product() { Name = "New1" }, new Product() { Name = "New2" } };
            DataSourceResult result = Result(new HomeController().Create(new DataSourceRequest(), models));

            // The returned rows carry their new IDs, here 10 and 11 in posting order.
            Assert.Equal(new[] { 10, 11 }, result.Data.Cast<Product>().Select(p => p.ID));
            Assert.Equal(new[] { "New1", "New2" }, Products().Where(p => p.ID >= 10).Select(p => p.Name));
        }

        [Fact]
        public void ReadPartAnswersThePartsOfOneProduct()
        {
            DataSourceResult result = Result(new HomeController().ReadPart(2, new DataSourceRequest()));

            Assert.Equal(4, result.Total);
            ProductPart three = Part(2, 3);
            Assert.Equal("C23", three.Country3);
            Assert.Equal("D32", three.Country4);
        }

        [Fact]
        public void UpdatePartMatchesProductIDAndID()
        {
            var model = new ProductPart() { ProductID = 2, ID = 1, Name = "Changed", Country3 = "C5", Country4 = "C6" };
            new HomeController().UpdatePart(new DataSourceRequest(), model);

            Assert.Equal("C6", Part(2, 1).Country4);
            // Part 1 of product 3 keeps its value, so the update must match on both ProductID and
            // ID, not on ID alone.
            Assert.Equal("D13", Part(3, 1).Country4);
        }

        [Fact]
        public void InvalidModelStateChangesNothingAndAnswersItsErrors()
        {
            // The same controller, and so the same invalid ModelState, serves all three calls.
            var controller = new HomeController();
            // The key carries a batch prefix; the errors are expected under the bare field name
            // Weight, which the stub's ToDataSourceResult gets by cutting at the last dot.
            controller.ModelState.AddModelError("models[0].Weight", "The Weight field is required.");
            int count = Products().Count;

            DataSourceResult update = Result(controller.Update(new DataSourceRequest(), new[] { new Product() { ID = 5, Name = "Changed" } }));
            DataSourceResult create = Result(controller.Create(new DataSourceRequest(), new[] { new Product() { Name = "Invalid" } }));
            DataSourceResult updatePart = Result(controller.UpdatePart(new DataSourceRequest(), new ProductPart() { ProductID = 4, ID = 1, Name = "Changed" }));

            Assert.Equal("Product5", Products().Single(p => p.ID == 5).Name);
            Assert.Equal(count, Products().Count);
            Assert.Equal("Product4Part1", Part(4, 1).Name);
            foreach (DataSourceResult result in new[] { update, create, updatePart })
            {
                // Errors is read as a dictionary keyed by field name.
                Assert.Contains("Weight", ((IDictionary)result.Errors).Keys.Cast<string>());
            }
        }

        [Fact]
        public void CountryLoadingAnswers35CountriesToGet()
        {
            JsonResult result = new HomeController().CountryLoading(null);
            var items = (List<CountryItem>)result.Data;

            Assert.Equal(35, items.Count);
            Assert.Contains(items, item => item.DisplayName == "C5 - BlaBlaC5");
            // MVC refuses a JsonResult to a GET request unless it allows GET, so the answer must
            // set AllowGet.
            Assert.Equal(JsonRequestBehavior.AllowGet, result.JsonRequestBehavior);
        }

        [Fact]
        public void AboutAnswersItsViewWithTheModel()
        {
            var model = new AboutModel() { WeightGross = 2.5m };

            Assert.IsType<AboutModel>(((ViewResult)new HomeController().About()).Model);
            // The overload taking a model must hand back the same instance, not a copy.
            Assert.Same(model, ((ViewResult)new HomeController().About(model)).Model);
        }

        /// <summary>
        /// The route table reads the request path from these two members; any other HttpRequestBase
        /// member left unoverridden throws NotImplementedException.
        /// </summary>
        class Request : HttpRequestBase
        {
            readonly string path;

            public Request(string path)
            {
                this.path = path;
            }

            /// <summary>
            /// Route matching strips the leading ~/ from this value, so every path passed in must
            /// start with it.
            /// </summary>
            public override string AppRelativeCurrentExecutionFilePath
            {
                get { return path; }
            }

            public override string PathInfo
            {
                get { return ""; }
            }
        }

        class Context : HttpContextBase
        {
            readonly HttpRequestBase request;

            public Context(string path)
            {
                request = new Request(path);
            }

            public override HttpRequestBase Request
            {
                get { return request; }
            }
        }

        [Fact]
        public void RoutesLeadTheRootHomeAndIgnoreAxd()
        {
            var routes = new RouteCollection();
            MvcApplication.RegisterRoutes(routes);

            RouteData root = routes.GetRouteData(new Context("~/"));
            Assert.Equal("Home", root.Values["controller"]);
            Assert.Equal("Index", root.Values["action"]);
            // An ignored URL still gives RouteData, but with a StopRoutingHandler, which tells
            // routing to leave the request alone.
            Assert.IsType<StopRoutingHandler>(routes.GetRouteData(new Context("~/WebResource.axd")).RouteHandler);
        }
    }
}
