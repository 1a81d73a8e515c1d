/*
 * Has one Index action that renders its view with no data.
 */
using System.Web.Mvc;

namespace HydroMeteorology.Web.Controllers
{
    public class HuongDanQuyDinhController : Controller
    {
        // GET: HuongDanQuyDinh
        public ActionResult Index()
        {
            return View();
        }
    }
}
