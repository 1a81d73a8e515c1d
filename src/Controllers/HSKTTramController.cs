/*
 * Has a single Index action that renders its view without data.
 */
using System.Web.Mvc;

namespace HydroMeteorology.Web.Controllers
{
    public class HSKTTramController : Controller
    {
        // GET: HSKTTram
        public ActionResult Index()
        {
            return View();
        }
    }
}
