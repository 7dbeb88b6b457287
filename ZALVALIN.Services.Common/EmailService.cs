/*
 * Sends one HTML email to a single recipient over SMTP, using the host, port, credentials and SSL
 * flag from the configured SmtpSettings. When no sender is given, it falls back to the company
 * contact address. Send and SendUsingOffice365 build a System.Net.Mail message and send it with
 * SmtpClient, and Send also attaches files that exist on disk. SendUsingMailKit builds a MimeKit
 * message and sends it with MailKit. Results come back as a RequestResponse carrying success or
 * the error text; SendUsingMailKit catches errors only from connecting onward.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using MailKit.Security;
using Microsoft.Extensions.Options;
using MimeKit;
using System;
using System.Net;
using System.Net.Mail;
using System.Threading.Tasks;
namespace ZALVALIN.Services.Common
{
    public class EmailService : IMailService
    {
        #region Fields
        /// <summary>
        /// SMTP Settings for Email
        /// </summary>
        private readonly SmtpSettings smtpSettings;
        /// <summary>
        /// Common Details of Company
        /// </summary>
        private readonly CompanyDetails companyDetails;
        #endregion
        #region Constructor
        /// <summary>
        /// Settings are read once from the options here and shared by every send, so all three
        /// methods use the same server and account for the lifetime of this instance.
        /// </summary>
        public EmailService(IOptions<SmtpSettings> smtpSettings, IOptions<CompanyDetails> companyDetails)
        {
            this.smtpSettings = smtpSettings.Value;
            this.companyDetails = companyDetails.Value;
        }
        #endregion
        #region Methods
        /// <summary>
        /// Supported for normal SMTP
        /// </summary>
        public async Task<RequestResponse> Send(MailDetails emailDetails)
        {
            // The response starts as a failure, so the value returned stays failed unless the send
            // completes; it is replaced on success, or with the exception text on failure.
            RequestResponse response = new RequestResponse() { status = false, message = "Failed to send email" };
            try
            {
                MailMessage message = new MailMessage();
                // A null or empty sender falls back to the company contact address. An address
                // that MailAddress cannot parse throws FormatException, which ends in a failed
                // response carrying that message.
                if (!string.IsNullOrEmpty(emailDetails.from))
                    message.From = new MailAddress(emailDetails.from);
                else
                    message.From = new MailAddress(companyDetails.ContactEmail);
                // To is taken as a single recipient address.
                message.To.Add(new MailAddress(emailDetails.To));
                message.Subject = emailDetails.subject;
                message.Body = emailDetails.body;
                // The body is always sent as HTML.
                message.IsBodyHtml = true;
                // Attachment entries that are blank, or that name a file which does not exist, are
                // skipped without error, so the mail still goes out with whatever files were
                // found.
                if (emailDetails.listAttachment != null && emailDetails.listAttachment.Count > 0)
                {
                    foreach (var attachement in emailDetails.listAttachment)
                    {
                        if (!string.IsNullOrWhiteSpace(attachement))
                        {
                            if (System.IO.File.Exists(attachement))
                            {
                                Attachment _attachement = new Attachment(attachement);
                                message.Attachments.Add(_attachement);
                            }
                        }
                    }
                }
                // A new SmtpClient is created for each call and disposed when the block ends,
                // after the awaited send has completed.
                using (SmtpClient smtp = new SmtpClient(smtpSettings.smtp, smtpSettings.port))
                {
                    smtp.Credentials = new NetworkCredential(smtpSettings.userName, smtpSettings.password);
                    smtp.EnableSsl = smtpSettings.enableSsl;
                    await smtp.SendMailAsync(message);
                }
                // Disposing the message also releases the attachment files opened above.
                message.Dispose();
                message = null;
                response = new RequestResponse() { status = true, message = "Email sent successfully." };
            }
            catch (Exception ex)
            {
                // Any failure, from address parsing through the send, returns only the exception
                // message.
                response = new RequestResponse() { status = false, message = ex.Message };
            }
            return response;
        }
        /// <summary>
        /// Use this function for Normal SMTP
        /// </summary>
        public async Task<RequestResponse> SendUsingOffice365(MailDetails mailDetails)
        {
            // Works like Send but adds no attachments, and it returns its result directly from the
            // try and catch blocks.
            try
            {
                MailMessage message = new MailMessage();
                if (!string.IsNullOrEmpty(mailDetails.from))
                    message.From = new MailAddress(mailDetails.from);
                else
                    message.From = new MailAddress(companyDetails.ContactEmail);
                message.To.Add(new MailAddress(mailDetails.To));
                message.Subject = mailDetails.subject;
                message.Body = mailDetails.body;
                message.IsBodyHtml = true;
                using (SmtpClient smtp = new SmtpClient(smtpSettings.smtp, smtpSettings.port))
                {
                    smtp.Credentials = new NetworkCredential(smtpSettings.userName, smtpSettings.password);
                    smtp.EnableSsl = smtpSettings.enableSsl;
                    await smtp.SendMailAsync(message);
                }
                return new RequestResponse() { status = true, message = "Email sent successfully." };
            }
            catch (Exception ex)
            {
                return new RequestResponse() { status = false, message = ex.Message };
            }
        }
        /// <summary>
        /// Address parsing and body setup run before the try, so a malformed from, contact or To
        /// address throws to the caller instead of coming back as a failed RequestResponse.
        /// </summary>
        public async Task<RequestResponse> SendUsingMailKit(MailDetails mailDetails)
        {
            var email = new MimeMessage();
            if (!string.IsNullOrEmpty(mailDetails.from))
                email.From.Add(MailboxAddress.Parse(mailDetails.from));
            else
                email.From.Add(MailboxAddress.Parse(companyDetails.ContactEmail));
            email.To.Add(MailboxAddress.Parse(mailDetails.To));
            email.Subject = mailDetails.subject;
            email.Body = new TextPart(MimeKit.Text.TextFormat.Html) { Text = mailDetails.body };
            using (var smtp = new MailKit.Net.Smtp.SmtpClient())
            {
                try
                {
                    var host = smtpSettings.smtp;
                    var port = smtpSettings.port;
                    var userName = smtpSettings.userName;
                    var password = smtpSettings.password;
                    // enableSsl is passed as MailKit's useSsl flag, and the connect runs
                    // synchronously inside this async method.
                    smtp.Connect(host, port, smtpSettings.enableSsl);
                    // Authentication is skipped when no user name is configured, so servers that
                    // need no login can be used.
                    if (!string.IsNullOrEmpty(userName))
                        smtp.Authenticate(userName, password);
                    await smtp.SendAsync(email);
                    // Disconnect(true) sends QUIT before closing; the using block disposes the
                    // client either way.
                    smtp.Disconnect(true);
                    return new RequestResponse() { status = true, message = "Email sent successfully." };
                }
                catch (Exception ex)
                {
                    return new RequestResponse()
                    {
                        status = false,
                        message = ex.Message + ex.StackTrace + ex.InnerException?.ToString()
                    };
                }
            }
        }
        #endregion
    }
}
