/*
 * Three actions, Index, NguonKhacDoMua and NguonKhacDoThuyVan, each return the view named after
 * them with no model or data.
 */
using System.Web.Mvc;

namespace HydroMeteorology.Web.Controllers
{
    public class KTTVNguonKhacController : Controller
    {
        // GET: KTTVNguonKhac
        public ActionResult Index()
        {
            return View();
        }
        public ActionResult NguonKhacDoMua()
        {
            return View();
        }
        public ActionResult NguonKhacDoThuyVan()
        {
            return View();
        }
    }
}
