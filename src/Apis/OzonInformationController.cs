/*
 * Forwards OzonInformation requests under api/OzonInformation to OzonInformationService. Reads are
 * open to anonymous callers, while save, delete, upload and file removal sit behind the
 * class-level Admin role.
 */
namespace HydroMeteorology.Web.Apis
{
    using System.Web;
    using System.Web.Http;
    using WaterResource.Data.Dto;
    using WaterResource.Service;

    [Authorize(Roles = "Admin")]
    public class OzonInformationController : ApiController
    {
        OzonInformationService _service = new OzonInformationService();
        AuthorizeAttribute Authorize = new AuthorizeAttribute();

        public OzonInformationController()
        {
            Authorize.Roles = "Admin";
        }

        [HttpGet]
        [Route("api/OzonInformation/test")]
        [AllowAnonymous]
        public string HelloWorld()
        {
            return "Hello World!";
        }

        /// <summary>
        /// Keyword, Status and the paging values bind from the query string.
        /// </summary>
        [HttpGet]
        [Route("api/OzonInformation/list")]
        [AllowAnonymous]
        public PageResponseDto<OzonInformationDto> GetAll(string Keyword, bool Status, int PageIndex, int PageSize)
        {
            return _service.GetAll(Keyword, Status, PageIndex, PageSize);
        }

        [HttpGet]
        [Route("api/OzonInformation/getbyid")]
        [AllowAnonymous]
        public OzonInformationDto GetById(int Id)
        {
            return _service.GetById(Id);
        }

        /// <summary>
        /// Save returns the DTO that the service produces.
        /// </summary>
        [HttpPost]
        [Route("api/OzonInformation/save")]
        [Authorize]
        public OzonInformationDto Save(OzonInformationDto dto)
        {
            return _service.Save(dto);
        }

        /// <summary>
        /// Delete returns a DTO from the service instead of a status string, so callers get an
        /// object back.
        /// </summary>
        [HttpPost]
        [Route("api/OzonInformation/delete")]
        [Authorize]
        public OzonInformationDto Delete(OzonInformationDto dto)
        {
            return _service.Delete(dto);
        }

        [HttpPost]
        [Route("api/OzonInformation/upload")]
        [Authorize]
        public bool Upload(int Id)
        {
            return _service.Upload(Id);
        }

        /// <summary>
        /// Files are removed by record Id rather than by file name, unlike the other controllers
        /// with file endpoints.
        /// </summary>
        [HttpPost]
        [Route("api/OzonInformation/deletefile")]
        [Authorize]
        public bool DeleteFile(int Id)
        {
            return _service.DeleteFile(Id);
        }
    }
}
