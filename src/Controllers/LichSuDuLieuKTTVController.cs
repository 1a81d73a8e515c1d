/*
 * Index plus thirteen named actions each render their own view with no model; several names match
 * HoSoKyThuatController actions, but views resolve under this controller's folder, so the pages
 * stay separate.
 */
using System.Web.Mvc;

namespace HydroMeteorology.Web.Controllers
{
    public class LichSuDuLieuKTTVController : Controller
    {
        // GET: LichSuDuLieuKTTV
        public ActionResult Index()
        {
            return View();
        }
        public ActionResult QuocGiaMua() => View();
        public ActionResult QuocGiaThuyVan() => View();
        public ActionResult ChuyenDungSanBay() => View();
        public ActionResult ChuyenDungThuyDien() => View();
        public ActionResult ChuyenDungThuyLoi() => View();
        public ActionResult ChuyenDungCau() => View();
        public ActionResult ChuyenDungThuPhatSong() => View();
        public ActionResult ChuyenDungCapTreo() => View();
        public ActionResult ChuyenDungDuongCaoToc() => View();
        public ActionResult ChuyenDungCangThuyNoiDia() => View();
        /// <summary>
        /// Unlike HoSoKyThuatController, this list has ChuyenDungDoMuaPCTT, ChuyenDungThuyVanPCTT
        /// and ChuyenDungChayRung, each needing its own view here.
        /// </summary>
        public ActionResult ChuyenDungDoMuaPCTT() => View();
        public ActionResult ChuyenDungThuyVanPCTT() => View();
        public ActionResult ChuyenDungChayRung() => View();

    }
}
