/*
 * Every action only returns the view matching its name; nothing here reads, builds or streams a
 * PDF, so whatever a page shows, including any document links, comes from its view.
 */
using System.Web.Mvc;

namespace HydroMeteorology.Web.Controllers
{
    public class FilePDFController : Controller
    {
        // GET: FilePDF
        public ActionResult Index()
        {
            return View();
        }
        // Danh gia bien doi va kich ban
        public ActionResult DanhGiaKhiHau()
        {
            return View();
        }
        public ActionResult DanhGiaNhietDoTrungBinh()
        {
            return View();
        }
        public ActionResult DanhGiaNhietDoCucTri()
        {
            return View();
        }
        public ActionResult DanhGiaMuaNam()
        {
            return View();
        }
        public ActionResult DanhGiaMuaNgay()
        {
            return View();
        }
        public ActionResult DanhGiaHanHan()
        {
            return View();
        }
        public ActionResult DanhGiaXamNhapMan()
        {
            return View();
        }
        public ActionResult DanhGiaBao()
        {
            return View();
        }
        public ActionResult DanhGiaLu()
        {
            return View();
        }
        public ActionResult DanhGiaSatLo()
        {
            return View();
        }
        public ActionResult DanhGiaRetDam()
        {
            return View();
        }
        public ActionResult DanhGiaNuocBienDang()
        {
            return View();
        }
        /// <summary>
        /// DanhGiakhiHauQuocGia and DanhGiakhiHauSonLa keep a lowercase k, and the view is found
        /// through the action name, so its file must be named to match.
        /// </summary>
        public ActionResult DanhGiakhiHauQuocGia()
        {
            return View();
        }
        public ActionResult DanhGiakhiHauSonLa()
        {
            return View();
        }
        public ActionResult KichBanQuocGia()
        {
            return View();
        }
        public ActionResult KichBanSonLa()
        {
            return View();
        }
    }
}
