/*
 * Every one of its seventeen parameterless actions returns the view named after it, with no model,
 * no ViewBag data and no HTTP verb restriction, so each page's content lives entirely in its view.
 */
using System.Web.Mvc;

namespace HydroMeteorology.Web.Controllers
{
    public class BDKHController : Controller
    {
        /// <summary>
        /// View() with no argument looks for a view named after the action in this controller's
        /// view folder, so renaming an action means renaming its view file too.
        /// </summary>
        public ActionResult ThongTinTacDongBDKHDenTNNMat() => View();
        public ActionResult ThongTinTacDongBDKHDenTNNDuoiDat() => View();
        public ActionResult ThongTinTacDongBDKHDenSinhThai() => View();
        public ActionResult ThongTinTacDongBDKHDenMoiTruong() => View();
        public ActionResult ThongTinTacDongBDKHDenKinhTe() => View();
        public ActionResult NganhNangLuong() => View();
        public ActionResult NganhGTVT() => View();
        public ActionResult NganhXayDung() => View();
        public ActionResult QuaTrinhCongNghiep() => View();
        public ActionResult NongLamNghiep() => View();
        public ActionResult XaThai() => View();
        public ActionResult ThongTinOZon() => View();
        public ActionResult BoChuanKhiHauQuocGia() => View();
        public ActionResult ClimateChangeStandardsSet() => View();
        public ActionResult NghienCuuKhoaHocKTTV() => View();
        public ActionResult DuAnKTTV() => View();
        public ActionResult NghienCuuDuAnBDKH() => View();
    }
}
