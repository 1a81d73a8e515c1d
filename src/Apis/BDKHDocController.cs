/*
 * Exposes BDKHDoc records under api/BDKHDoc and passes each data request straight to a
 * BDKHDocService, returning its result unchanged. The class-level attribute requires the Admin
 * role, but the test, list and getbyid GETs are marked AllowAnonymous and so skip that check.
 * Save, delete, upload and file deletion stay behind the Admin role check and the method-level
 * authentication check.
 */
namespace HydroMeteorology.Web.Apis
{
    using System.Web;
    using System.Web.Http;
    using WaterResource.Data.Dto;
    using WaterResource.Service;

    [Authorize(Roles = "Admin")]
    public class BDKHDocController : ApiController
    {
        /// <summary>
        /// Web API builds a new controller for each request, so each request also gets its own
        /// service instance.
        /// </summary>
        BDKHDocService _service = new BDKHDocService();
        AuthorizeAttribute Authorize = new AuthorizeAttribute();

        public BDKHDocController()
        {
            Authorize.Roles = "Admin";
        }

        [HttpGet]
        [Route("api/BDKHDoc/test")]
        [AllowAnonymous]
        public string HelloWorld()
        {
            return "Hello World!";
        }

        [HttpGet]
        [Route("api/BDKHDoc/list")]
        [AllowAnonymous]
        public PageResponseDto<BDKHDocDto> GetAll(int TypeId, string Keyword, bool Status, int PageIndex, int PageSize)
        {
            return _service.GetAll(TypeId, Keyword, Status, PageIndex, PageSize);
        }

        [HttpGet]
        [Route("api/BDKHDoc/getbyid")]
        [AllowAnonymous]
        public BDKHDocDto GetById(int Id)
        {
            return _service.GetById(Id);
        }

        [HttpPost]
        [Route("api/BDKHDoc/save")]
        [Authorize]
        public BDKHDocDto Save(BDKHDocDto dto)
        {
            return _service.Save(dto);
        }

        [HttpPost]
        [Route("api/BDKHDoc/delete")]
        [Authorize]
        public string Delete(BDKHDocDto dto)
        {
            return _service.Delete(dto);
        }

        /// <summary>
        /// Id and FolderName are simple types, so Web API binds them from the query string even on
        /// this POST.
        /// </summary>
        [HttpPost]
        [Route("api/BDKHDoc/upload")]
        [Authorize]
        public bool Upload(int Id, string FolderName)
        {
            return _service.Upload(Id, FolderName);
        }

        [HttpPost]
        [Route("api/BDKHDoc/deletefile")]
        [Authorize]
        public bool DeleteFile(string FileName, string FolderName)
        {
            return _service.DeleteFile(FileName, FolderName);
        }
    }
}
