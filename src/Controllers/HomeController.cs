/*
 * Renders a home page plus About and Contact pages, the latter two handing a fixed message to the
 * view through ViewBag.Message for display.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace HydroMeteorology.Web.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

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
