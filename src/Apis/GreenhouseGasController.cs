/*
 * Handles greenhouse gas records under api/GreenhouseGas by forwarding each data request to
 * GreenhouseGasService. Listing and lookup are anonymous, while saving, deleting, and the file
 * upload and removal endpoints fall under the class-level Admin role.
 */
namespace HydroMeteorology.Web.Apis
{
    using System.Web;
    using System.Web.Http;
    using WaterResource.Data.Dto;
    using WaterResource.Service;

    [Authorize(Roles = "Admin")]
    public class GreenhouseGasController : ApiController
    {
        GreenhouseGasService _service = new GreenhouseGasService();
        AuthorizeAttribute Authorize = new AuthorizeAttribute();

        public GreenhouseGasController()
        {
            Authorize.Roles = "Admin";
        }

        [HttpGet]
        [Route("api/GreenhouseGas/test")]
        [AllowAnonymous]
        public string HelloWorld()
        {
            return "Hello World!";
        }

        /// <summary>
        /// Keyword, Status and the paging values bind from the query string and reach the service
        /// in that order.
        /// </summary>
        [HttpGet]
        [Route("api/GreenhouseGas/list")]
        [AllowAnonymous]
        public PageResponseDto<GreenhouseGasDto> GetAll(string Keyword, bool Status, int PageIndex, int PageSize)
        {
            return _service.GetAll(Keyword, Status, PageIndex, PageSize);
        }

        [HttpGet]
        [Route("api/GreenhouseGas/getbyid")]
        [AllowAnonymous]
        public GreenhouseGasDto GetById(int Id)
        {
            return _service.GetById(Id);
        }

        [HttpPost]
        [Route("api/GreenhouseGas/save")]
        [Authorize]
        public GreenhouseGasDto Save(GreenhouseGasDto dto)
        {
            return _service.Save(dto);
        }

        [HttpPost]
        [Route("api/GreenhouseGas/delete")]
        [Authorize]
        public string Delete(GreenhouseGasDto dto)
        {
            return _service.Delete(dto);
        }

        /// <summary>
        /// Upload is keyed only by the record Id; unlike BDKHDoc and KTTVDoc, no folder name is
        /// passed.
        /// </summary>
        [HttpPost]
        [Route("api/GreenhouseGas/upload")]
        [Authorize]
        public bool Upload(int Id)
        {
            return _service.Upload(Id);
        }

        /// <summary>
        /// DeleteFile identifies the file by its name alone and returns the service's boolean
        /// outcome.
        /// </summary>
        [HttpPost]
        [Route("api/GreenhouseGas/deletefile")]
        [Authorize]
        public bool DeleteFile(string FileName)
        {
            return _service.DeleteFile(FileName);
        }
    }
}
