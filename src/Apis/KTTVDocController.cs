/*
 * Serves KTTVDoc records under api/KTTVDoc through KTTVDocService. For most type ids, it also
 * pushes a notification through a NotificationHub when a record is saved or deleted. Reads are
 * anonymous, while writes and file actions need the Admin role. The hub call runs before the
 * service call, so the notification goes out even if the save or delete then throws.
 */
namespace HydroMeteorology.Web.Apis
{
    using System.Web;
    using System.Web.Http;
    using HydroMeteorology.Web.Hubs;
    using WaterResource.Data.Dto;
    using WaterResource.Service;

    [Authorize(Roles = "Admin")]
    public class KTTVDocController : ApiController
    {
        KTTVDocService _service = new KTTVDocService();
        AuthorizeAttribute Authorize = new AuthorizeAttribute();
        /// <summary>
        /// One hub instance exists per controller, and therefore one per request; Save and Delete
        /// share it.
        /// </summary>
        NotificationHub NotificationHub = new NotificationHub();

        public KTTVDocController()
        {
            Authorize.Roles = "Admin";
        }

        [HttpGet]
        [Route("api/KTTVDoc/test")]
        [AllowAnonymous]
        public string HelloWorld()
        {
            return "Hello World!";
        }

        /// <summary>
        /// Every parameter has a default, so callers may omit any of them. Missing values become 0,
        /// an empty string, or true for Status, and the service receives them by position.
        /// </summary>
        [HttpGet]
        [Route("api/KTTVDoc/list")]
        [AllowAnonymous]
        public PageResponseDto<KTTVDocDto> GetAll(int TypeId = 0, string AgencyIssued = "", double TuNgay = 0, double DenNgay = 0, string Keyword = "", bool Status = true, int PageIndex = 0, int PageSize = 0)
        {

            return _service.GetAll(TypeId, AgencyIssued, TuNgay, DenNgay, Keyword, Status, PageIndex, PageSize);
        }

        [HttpGet]
        [Route("api/KTTVDoc/getbyid")]
        [AllowAnonymous]
        public KTTVDocDto GetById(int Id)
        {
            return _service.GetById(Id);
        }

        [HttpPost]
        [Route("api/KTTVDoc/save")]
        [Authorize]
        public KTTVDocDto Save(KTTVDocDto dto)
        {
            // Type ids 24 and 25 skip the notification; any other TypeId triggers
            // SendNotification(true) before the save.
            if (dto.TypeId != 24 && dto.TypeId != 25)
            {
                NotificationHub.SendNotification(true);
            }
            return _service.Save(dto);
        }

        [HttpPost]
        [Route("api/KTTVDoc/delete")]
        [Authorize]
        public string Delete(KTTVDocDto dto)
        {
            // The same exclusion applies on delete, and the notification again precedes the
            // service call.
            if (dto.TypeId != 24 && dto.TypeId != 25)
            {
                NotificationHub.SendNotification(true);
            }
            return _service.Delete(dto);
        }

        [HttpPost]
        [Route("api/KTTVDoc/upload")]
        [Authorize]
        public bool Upload(int Id, string FolderName)
        {
            return _service.Upload(Id, FolderName);
        }

        [HttpPost]
        [Route("api/KTTVDoc/deletefile")]
        [Authorize]
        public bool DeleteFile(string FileName, string FolderName)
        {
            return _service.DeleteFile(FileName, FolderName);
        }
    }
}
