/*
 * Sends email through EmailService, using a request body shaped like the nested Mail class. Both
 * actions need only an authenticated caller.
 */
namespace HydroMeteorology.Web.Apis
{
    using System.Collections.Generic;
    using System.Web;
    using System.Web.Http;
    using WaterResource.Service;

    public class EmailController : ApiController
    {
        EmailService _service = new EmailService();
        AuthorizeAttribute Authorize = new AuthorizeAttribute();
        /// <summary>
        /// Request body model: MailTo holds the recipient addresses, and IsHTMLFormat is passed to
        /// the service as-is.
        /// </summary>
        public class Mail
        {
            public string MailFromName { get; set; }
            public List<string> MailTo { get; set; }
            public string MailSubject { get; set; }
            public string strContent { get; set; }
            public bool IsHTMLFormat { get; set; }
        }
        public EmailController()
        {
            Authorize.Roles = "Admin";
        }

        /// <summary>
        /// Only MailTo[0] is used, so the list must hold at least one address or the indexing
        /// throws; any later entries are ignored.
        /// </summary>
        [HttpPost]
        [Route("api/Email/send")]
        [Authorize]
        public string SendMail(Mail mail)
        {
            return _service.SendMail(mail.MailFromName, mail.MailTo[0], mail.MailSubject, mail.strContent, mail.IsHTMLFormat);
        }

        [HttpPost]
        [Route("api/Email/sendMulti")]
        [Authorize]
        public string SendMultiMail(Mail mail)
        {
            return _service.SendMultiMail(mail.MailFromName, mail.MailTo, mail.MailSubject, mail.strContent, mail.IsHTMLFormat);
        }
    }
}
