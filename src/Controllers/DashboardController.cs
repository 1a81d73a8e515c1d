/*
 * Serves a landing page and two info pages; About and Contact pass a short text to their views
 * through ViewBag.Message.
 */
using System.Web.Mvc;

namespace HydroMeteorology.Web.Controllers
{
    public class DashboardController : Controller
    {
        public ActionResult Index() => View();
        public ActionResult About()
        {
            ViewBag.Message = "Your application description page.";
            return View();
        }
        public ActionResult Contact()
        {
            ViewBag.Message = "Your contact page.";
            return View();
        }
    }
}
