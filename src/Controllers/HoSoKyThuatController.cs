/*
 * Exposes fifteen actions, each returning the view named after it with no model, so each page is
 * defined by its markup alone.
 */
using System.Web.Mvc;

namespace HydroMeteorology.Web.Controllers
{
    public class HoSoKyThuatController : Controller
    {
        /// <summary>
        /// Several of these names recur in LichSuDuLieuKTTVController; views are looked up under
        /// each controller's own folder, so the same name there points to a different view file.
        /// </summary>
        public ActionResult QuocGiaMua() => View();
        public ActionResult QuocGiaKhiTuong() => View();
        public ActionResult QuocGiaThuyVan() => View();
        public ActionResult ChuyenDungSanBay() => View();
        public ActionResult ChuyenDungThuyDien() => View();
        public ActionResult ChuyenDungThuyLoi() => View();
        public ActionResult ChuyenDungCau() => View();
        public ActionResult ChuyenDungThuPhatSong() => View();
        public ActionResult ChuyenDungCapTreo() => View();
        public ActionResult ChuyenDungDuongCaoToc() => View();
        public ActionResult ChuyenDungCangThuyNoiDia() => View();
        public ActionResult ChuyenDungKhiTuong() => View();
        public ActionResult ChuyenDungThuyVan() => View();
        public ActionResult ChuyenDungMua() => View();
        public ActionResult TramBDKH() => View();
    }
}
