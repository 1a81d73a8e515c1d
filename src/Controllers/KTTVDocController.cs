/*
 * Thirty parameterless actions each render the view named after them; the controller holds no
 * state and passes no data, so each listed page is defined fully by its view.
 */
using System.Web.Mvc;

namespace HydroMeteorology.Web.Controllers
{
    public class KTTVDocController : Controller
    {
        /// <summary>
        /// Actions sharing a prefix such as ThoiTiet, KhiHau, ThuyVan, NguonNuoc or PhuVuNongNghiep
        /// differ only by suffix, and each needs its own view file; a missing view fails only when
        /// that action is requested, not at build time.
        /// </summary>
        public ActionResult ThoiTietHanCucNgan() => View();
        public ActionResult ThoiTietHanNgan() => View();
        public ActionResult ThoiTietHanVua() => View();
        public ActionResult KhiHauHanDai() => View();
        public ActionResult KhiHauHanMua() => View();
        public ActionResult KhiHauHanNam() => View();
        public ActionResult ThuyVanHanCucNgan() => View();
        public ActionResult ThuyVanHanNgan() => View();
        public ActionResult ThuyVanHanVua() => View();
        public ActionResult ThuyVanHanDai() => View();
        public ActionResult ThuyVanHanMua() => View();
        public ActionResult NguonNuocHanNgan() => View();
        public ActionResult NguonNuocHanVua() => View();
        public ActionResult NguonNuocHanDai() => View();
        public ActionResult NguonNuocHanMua() => View();
        public ActionResult NguonNuocHanNam() => View();
        public ActionResult PhuVuNongNghiepHanNgan() => View();
        public ActionResult PhuVuNongNghiepHanVua() => View();
        public ActionResult PhuVuNongNghiepHanDai() => View();
        public ActionResult PhuVuNongNghiepHanMua() => View();
        public ActionResult KhiTuongKhacKhongKhiLanh() => View();
        public ActionResult KhiTuongKhacTongHop() => View();
        public ActionResult KhiTuongKhacChuyenDe() => View();
        /// <summary>
        /// The VanBanPhapLuat, ThienTai and ThongBao actions follow the same one-line pattern and
        /// accept any HTTP verb.
        /// </summary>
        public ActionResult VanBanPhapLuatKTTV() => View();
        public ActionResult VanBanPhapLuatBDKH() => View();
        public ActionResult ThienTaiBao() => View();
        public ActionResult ThienTaiMuaLu() => View();
        public ActionResult ThienTaiGiongLoc() => View();
        public ActionResult ThienTaiRet() => View();
        public ActionResult ThongBao() => View();
    }
}
