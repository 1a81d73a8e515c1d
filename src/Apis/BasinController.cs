/*
 * Serves basin records under api/Basin through thin wrappers over BasinService, and each wrapper
 * returns the service result as-is. Reads (test, list, getbyid) are open to anonymous callers,
 * while save and delete need the class-wide Admin role.
 */
namespace HydroMeteorology.Web.Apis
{
    using System.Web;
    using WaterResource.Data.Dto;
    using WaterResource.Service;
    using System.Web.Http;

    [Authorize(Roles = "Admin")]
    public class BasinController : ApiController
    {
        BasinService _service = new BasinService();
        AuthorizeAttribute Authorize = new AuthorizeAttribute();

        public BasinController()
        {
            Authorize.Roles = "Admin";
        }

        [HttpGet]
        [Route("api/Basin/test")]
        [AllowAnonymous]
        public string HelloWorld()
        {
            return "Hello World!";
        }

        /// <summary>
        /// The service receives these values positionally in the order Status, Keyword, isDetail,
        /// then paging, so any edit must keep that order in step with the service signature.
        /// </summary>
        [HttpGet]
        [Route("api/Basin/list")]
        [AllowAnonymous]
        public PageResponseDto<BasinDto> GetAll(bool Status, string Keyword, bool isDetail, int PageIndex, int PageSize)
        {
            return _service.GetAll(Status, Keyword, isDetail, PageIndex, PageSize);
        }

        [HttpGet]
        [Route("api/Basin/getbyid")]
        [AllowAnonymous]
        public BasinDto GetById(int Id)
        {
            return _service.GetById(Id);
        }

        /// <summary>
        /// Save returns the service's string rather than a saved DTO.
        /// </summary>
        [HttpPost]
        [Route("api/Basin/save")]
        [Authorize]
        public string Save(BasinDto dto)
        {
            return _service.Save(dto);
        }

        [HttpPost]
        [Route("api/Basin/delete")]
        [Authorize]
        public string Delete(BasinDto dto)
        {
            return _service.Delete(dto);
        }
    }
}
