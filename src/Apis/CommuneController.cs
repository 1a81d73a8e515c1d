/*
 * Routes commune requests under api/Commune to CommuneService. The GET endpoints for listing and
 * single lookup are open to anonymous callers, while the save and delete POSTs need the Admin
 * role; each endpoint hands back the service's value untouched.
 */
namespace HydroMeteorology.Web.Apis
{
    using System.Web;
    using WaterResource.Data.Dto;
    using WaterResource.Service;
    using System.Web.Http;

    [Authorize(Roles = "Admin")]
    public class CommuneController : ApiController
    {
        private CommuneService _service = new CommuneService();
        AuthorizeAttribute Authorize = new AuthorizeAttribute();

        public CommuneController()
        {
            Authorize.Roles = "Admin";
        }

        [HttpGet]
        [Route("api/Commune/test")]
        [AllowAnonymous]
        public string HelloWorld()
        {
            return "Hello World!";
        }

        /// <summary>
        /// The list can be narrowed by a numeric DistrictId and by CityCode and DistrictCode
        /// strings. All six values are bound from the query string and passed on in declaration
        /// order.
        /// </summary>
        [HttpGet]
        [Route("api/Commune/list")]
        [AllowAnonymous]
        public PageResponseDto<CommuneDto> GetAll(int DistrictId, string CityCode, string DistrictCode, string Keyword, int PageIndex, int PageSize)
        {
            return _service.GetAll(DistrictId, CityCode, DistrictCode, Keyword, PageIndex, PageSize);
        }

        [HttpGet]
        [Route("api/Commune/getbyid")]
        [AllowAnonymous]
        public CommuneDto GetById(int Id)
        {
            return _service.GetById(Id);
        }

        [HttpPost]
        [Route("api/Commune/save")]
        [Authorize]
        public string Save(CommuneDto dto)
        {
            return _service.Save(dto);
        }

        /// <summary>
        /// The DTO is read from the request body, and the string the service returns becomes the
        /// response content.
        /// </summary>
        [HttpPost]
        [Route("api/Commune/delete")]
        [Authorize]
        public string Delete(CommuneDto dto)
        {
            return _service.Delete(dto);
        }
    }
}
