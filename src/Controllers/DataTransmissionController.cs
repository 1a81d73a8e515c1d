/*
 * Has one action, Index, which renders its view with no model or data.
 */
using System.Web.Mvc;

namespace HydroMeteorology.Web.Controllers
{
    public class DataTransmissionController : Controller
    {
        // GET: DataTransmission
        public ActionResult Index()
        {
            return View();
        }
    }
}
