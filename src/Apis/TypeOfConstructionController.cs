/*
 * Exposes construction types over HTTP through TypeOfConstructionService, returning its results
 * unchanged. The class-level Authorize filter requires the Admin role. The test, list, get-single
 * and get-by-id reads are marked AllowAnonymous, so Web API skips that check for them. Save and
 * Delete remain behind the Admin requirement. Lists can be narrowed by ParentId, Status and
 * Keyword.
 */
using HydroMeteorology.Web.Models;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin.Security;
using System.Web;
using WaterResource.Data;
using WaterResource.Data.Dto;
using WaterResource.Service;

namespace HydroMeteorology.Web.Apis
{
    [System.Web.Http.Authorize(Roles = "Admin")]
    public class TypeOfConstructionController : System.Web.Http.ApiController
    {
        private TypeOfConstructionService _service = new TypeOfConstructionService();
        private System.Web.Http.AuthorizeAttribute Authorize = new System.Web.Http.AuthorizeAttribute();
        public TypeOfConstructionController()
        {
            Authorize.Roles = "Admin";
        }

        [System.Web.Http.HttpGet]
        [System.Web.Http.Route("api/TypeOfConstruction/test")]
        [System.Web.Http.AllowAnonymous]
        public string HelloWorld()
        {
            return "Hello World!";
        }
        [System.Web.Http.HttpGet]
        [System.Web.Http.Route("api/TypeOfConstruction/list")]
        [System.Web.Http.AllowAnonymous]
        public PageResponseDto<TypeOfConstructionDto> GetAll(int ParentId, bool Status, string Keyword, int PageIndex, int PageSize)
        {
            // ParentId, Status and Keyword are forwarded together as filters, along with the page
            // values.
            return _service.GetAll(ParentId, Status, Keyword, PageIndex, PageSize);
        }

        [System.Web.Http.HttpGet]
        [System.Web.Http.Route("api/TypeOfConstruction/getsingle")]
        [System.Web.Http.AllowAnonymous]
        public TypeOfConstructionDto GetSingle(int Id, int IssueState)
        {
            // Differs from GetById only by also passing IssueState. How that value changes the
            // returned record is decided by TypeOfConstructionService.
            return _service.GetSingle(Id, IssueState);
        }

        [System.Web.Http.HttpGet]
        [System.Web.Http.Route("api/TypeOfConstruction/getbyid")]
        [System.Web.Http.AllowAnonymous]
        public TypeOfConstructionDto GetById(int Id)
        {
            return _service.GetById(Id);
        }

        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("api/TypeOfConstruction/save")]
        [System.Web.Http.Authorize]
        public string Save(TypeOfConstructionDto dto)
        {
            return _service.Save(dto);
        }
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("api/TypeOfConstruction/delete")]
        public string Delete(TypeOfConstructionDto dto)
        {
            // No action-level attribute, so only the class-level Admin check governs this
            // endpoint.
            return _service.Delete(dto);
        }
    }
}
