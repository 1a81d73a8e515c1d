/*
 * Wraps LicenseKTTVService under api/LicenseKTTV. Listing and lookup are anonymous, while save,
 * delete, upload and file removal need the Admin role; each endpoint returns the service result
 * unchanged.
 */
namespace HydroMeteorology.Web.Apis
{
    using System.Web;
    using System.Web.Http;
    using WaterResource.Data.Dto;
    using WaterResource.Service;

    [Authorize(Roles = "Admin")]
    public class LicenseKTTVController : ApiController
    {
        LicenseKTTVService _service = new LicenseKTTVService();
        AuthorizeAttribute Authorize = new AuthorizeAttribute();

        public LicenseKTTVController()
        {
            Authorize.Roles = "Admin";
        }

        [HttpGet]
        [Route("api/LicenseKTTV/test")]
        [AllowAnonymous]
        public string HelloWorld()
        {
            return "Hello World!";
        }

        /// <summary>
        /// Filters by keyword and a Status flag with paging, all bound from the query string.
        /// </summary>
        [HttpGet]
        [Route("api/LicenseKTTV/list")]
        [AllowAnonymous]
        public PageResponseDto<LicenseKTTVDto> GetAll(string Keyword, bool Status, int PageIndex, int PageSize)
        {
            return _service.GetAll(Keyword, Status, PageIndex, PageSize);
        }

        [HttpGet]
        [Route("api/LicenseKTTV/getbyid")]
        [AllowAnonymous]
        public LicenseKTTVDto GetById(int Id)
        {
            return _service.GetById(Id);
        }

        [HttpPost]
        [Route("api/LicenseKTTV/save")]
        [Authorize]
        public string Save(LicenseKTTVDto dto)
        {
            return _service.Save(dto);
        }

        [HttpPost]
        [Route("api/LicenseKTTV/delete")]
        [Authorize]
        public string Delete(LicenseKTTVDto dto)
        {
            return _service.Delete(dto);
        }

        /// <summary>
        /// Upload receives only the record Id as a parameter.
        /// </summary>
        [HttpPost]
        [Route("api/LicenseKTTV/upload")]
        [Authorize]
        public bool Upload(int Id)
        {
            return _service.Upload(Id);
        }

        /// <summary>
        /// Up to three file names may be sent, and any omitted one defaults to an empty string. All
        /// three are always passed on, so the service sees empty strings in the unused slots.
        /// </summary>
        [HttpPost]
        [Route("api/LicenseKTTV/deletefile")]
        [Authorize]
        public bool DeleteFile(string FileName1 = "", string FileName2 = "",string FileName3 = "")
        {
            return _service.DeleteFile(FileName1, FileName2, FileName3);
        }
    }
}
