/*
 * Exposes station records over HTTP, relaying each request to one StationService and returning its
 * result as is. The read endpoints (list, get-by-id, homepage list and multi-type list) accept
 * anonymous callers. Save, delete, upload and delete-file require an authenticated user. The
 * multi-type list is the only action that transforms its input before delegating: it turns a
 * comma-separated id string into an int array.
 */
using System;
using System.Net.Http;
using System.Security.Claims;
using System.Web;
using System.Web.Http;
using WaterResource.Data.Dto;
using WaterResource.Service;

namespace HydroMeteorology.Web.Apis
{
    public class StationController : ApiController
    {
        private StationService _service = new StationService();
        [HttpGet]
        [Route("api/Station/test")]
        [AllowAnonymous]
        public string HelloWorld()
        {
            return "Hello World!";
        }
        [HttpGet]
        [Route("api/Station/list")]
        [AllowAnonymous]
        public PageResponseDto<StationDto> GetAll(int DistrictId, int CommuneId, int StationTypeId, bool Status, string Keyword, int StartDate, int EndDate, int PageIndex, int PageSize)
        {
            // All nine filters are passed by position in the service's parameter order. Reordering
            // either signature would silently swap same-typed values such as DistrictId and
            // CommuneId, or StartDate and EndDate.
            return _service.GetAll(DistrictId, CommuneId, StationTypeId, Status, Keyword, StartDate, EndDate, PageIndex, PageSize);
        }
        [HttpGet]
        [Route("api/Station/getbyid")]
        [AllowAnonymous]
        public StationDto GetById(int Id)
        {
            return _service.GetById(Id);
        }
        [HttpPost]
        [Route("api/Station/save")]
        [Authorize]
        public StationDto Save(StationDto dto)
        {
            return _service.Save(dto);
        }
        [HttpPost]
        [Route("api/Station/delete")]
        [Authorize]
        public string Delete(StationDto dto)
        {
            return _service.Delete(dto);
        }

        #region Homepage
        [HttpGet]
        [Route("api/StationsForHomepage/list")]
        [AllowAnonymous]
        public PageResponseDto<StationDto> GetStationsForHomepage(int StationTypeId, bool Status, string Keyword, int PageIndex, int PageSize)
        {
            return _service.GetStationsForHomepage(StationTypeId, Status, Keyword, PageIndex, PageSize);
        }

        #endregion

        #region Bản đồ trạm
        [HttpGet]
        [Route("api/Station/listwithmultitype")]
        [AllowAnonymous]
        public PageResponseDto<StationDto> GetAllWithMultiType(int DistrictId, int CommuneId, string StationTypeIds, bool Status, string Keyword, int StartDate, int EndDate, int PageIndex, int PageSize)
        {
            // Turns the comma-separated type list into ints. For example, "1,,3" gives {1, 3}
            // because empty entries are dropped, and a null parameter becomes an empty array. A
            // non-numeric entry such as "1,a" makes int.Parse throw FormatException, so the
            // request fails instead of skipping that entry.
            var stationTypeIds_ = Array.ConvertAll((StationTypeIds ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries), x => int.Parse(x));
            return _service.GetAllWithMultiType(DistrictId, CommuneId, stationTypeIds_, Status, Keyword, StartDate, EndDate, PageIndex, PageSize);
        }
        #endregion

        #region Upload ảnh trạm
        [HttpPost]
        [Route("api/Station/upload")]
        [Authorize]
        public bool Upload(int Id, string FolderName)
        {
            return _service.Upload(Id, FolderName);
        }
        [HttpPost]
        [Route("api/Station/deletefile")]
        [Authorize]
        public bool DeleteFile(string FileName1 = "", string FileName2 = "", string FolderName = "")
        {
            // Each name defaults to an empty string, so a caller may send only the names it wants
            // removed; the service receives "" for every omitted one.
            return _service.DeleteFile(FileName1, FileName2, FolderName);
        }
        #endregion
    }
}
