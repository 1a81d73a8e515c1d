/*
 * Builds one message for one or many recipients from the configured sender and delivers it with
 * SmtpClient, answering OK or FAIL.
 */
namespace WaterResource.Service
{
    using System.Collections.Generic;
    using System.Configuration;
    using System.Net.Configuration;
    using System.Net.Mail;

    /// <summary>Sends mail through the SMTP server and sender that Web.config's system.net/mailSettings names.</summary>
    public class EmailService
    {
        public string SendMail(string MailFromName, string MailTo, string MailSubject, string strContent, bool IsHTMLFormat)
        {
            // Wraps the single address in a list so both calls share one send path.
            return SendMultiMail(MailFromName, new List<string> { MailTo }, MailSubject, strContent, IsHTMLFormat);
        }

        public string SendMultiMail(string MailFromName, List<string> MailTo, string MailSubject, string strContent, bool IsHTMLFormat)
        {
            var settings = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
            using (var message = new MailMessage { From = new MailAddress(settings.From, MailFromName), Subject = MailSubject, Body = strContent, IsBodyHtml = IsHTMLFormat })
            using (var client = new SmtpClient { DeliveryMethod = settings.DeliveryMethod, PickupDirectoryLocation = settings.SpecifiedPickupDirectory.PickupDirectoryLocation })
            {
                // A malformed address throws here, before the try, so it is not turned into FAIL.
                MailTo.ForEach(message.To.Add);
                try
                {
                    client.Send(message);
                    return "OK";
                }
                catch (SmtpException)
                {
                    // Only SmtpException becomes FAIL; any other error reaches the caller.
                    return "FAIL";
                }
            }
        }
    }
}
