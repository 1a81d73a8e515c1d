/*
 * Checks by reflection that each controller action has a view file that sets ViewBag.Title, and
 * that About and Contact on the Home and Dashboard controllers put their fixed text in
 * ViewBag.Message.
 */
namespace HydroMeteorology.Web.Tests
{
    using System.IO;
    using System.Linq;
    using System.Web.Mvc;
    using HydroMeteorology.Web.Controllers;
    using Xunit;

    public class PageTests
    {
        [Fact]
        public void EveryActionHasAViewWithItsTitleAndAboutAndContactSetTheirMessage()
        {
            // Only public methods whose declared return type is exactly ActionResult count. Each
            // becomes a view path by removing "Controller" from the type name, so
            // HomeController.About gives "Home/About.cshtml".
            var actions = typeof(HomeController).Assembly.GetTypes().Where(t => typeof(Controller).IsAssignableFrom(t))
                .SelectMany(t => t.GetMethods().Where(m => m.ReturnType == typeof(ActionResult)).Select(m => $"{t.Name.Replace("Controller", "")}/{m.Name}.cshtml")).ToList();
            // The count is fixed, so adding or removing such an action makes this assertion fail
            // until the number is updated.
            Assert.Equal(105, actions.Count);
            // View paths are resolved from the test output folder, four levels up and then into
            // src/Views.
            Assert.All(actions, view => Assert.Contains("ViewBag.Title = \"", File.ReadAllText(Path.Combine(Site.Root, "../../../../src/Views", view))));

            // The cast to ViewResult throws if the action returns another kind of result.
            Assert.Equal("Your application description page.", ((ViewResult)new HomeController().About()).ViewBag.Message);
            Assert.Equal("Your contact page.", ((ViewResult)new HomeController().Contact()).ViewBag.Message);
            Assert.Equal("Your application description page.", ((ViewResult)new Controllers.DashboardController().About()).ViewBag.Message);
            Assert.Equal("Your contact page.", ((ViewResult)new Controllers.DashboardController().Contact()).ViewBag.Message);
        }
    }
}
