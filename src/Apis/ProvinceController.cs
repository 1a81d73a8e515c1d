/*
 * Exposes provinces under api/Province by delegating to ProvinceService. The test, list and
 * getbyid GETs are anonymous, while save and delete require the Admin role set on the class.
 */
namespace HydroMeteorology.Web.Apis
{
    using System.Web;
    using WaterResource.Data.Dto;
    using WaterResource.Service;
    using System.Web.Http;

    [Authorize(Roles = "Admin")]
    public class ProvinceController : ApiController
    {
        ProvinceService _service = new ProvinceService();
        AuthorizeAttribute Authorize = new AuthorizeAttribute();

        public ProvinceController()
        {
            Authorize.Roles = "Admin";
        }

        [HttpGet]
        [Route("api/Province/test")]
        [AllowAnonymous]
        public string HelloWorld()
        {
            return "Hello World!";
        }

        /// <summary>
        /// Only a keyword and the paging values filter provinces, and they come from the query
        /// string.
        /// </summary>
        [HttpGet]
        [Route("api/Province/list")]
        [AllowAnonymous]
        public PageResponseDto<ProvinceDto> GetAll(string Keyword, int PageIndex, int PageSize)
        {
            return _service.GetAll(Keyword, PageIndex, PageSize);
        }

        [HttpGet]
        [Route("api/Province/getbyid")]
        [AllowAnonymous]
        public ProvinceDto GetById(int Id)
        {
            return _service.GetById(Id);
        }

        /// <summary>
        /// The DTO binds from the request body, and the service's string result is returned as the
        /// response.
        /// </summary>
        [HttpPost]
        [Route("api/Province/save")]
        [Authorize]
        public string Save(ProvinceDto dto)
        {
            return _service.Save(dto);
        }

        [HttpPost]
        [Route("api/Province/delete")]
        [Authorize]
        public string Delete(ProvinceDto dto)
        {
            return _service.Delete(dto);
        }
    }
}
