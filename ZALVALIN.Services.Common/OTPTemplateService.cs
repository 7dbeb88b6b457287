/*
 * Fills the OTP.html template with the user name, subject, code and company name.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using Microsoft.Extensions.Options;
using System;

namespace ZALVALIN.Services.Common
{
    /// <summary>
    /// OTP mail to update the email address or the phone number
    /// </summary>
    public class OTPTemplateService : TemplateService, ITemplateService
    {
        public CompanyDetails companyDetails { get; set; }
        public OTPTemplateService(IOptions<CompanyDetails> companyDetails) : base("OTP.html")
        {
            this.companyDetails = companyDetails.Value;
        }
        public MailDetails mailDetails { get; set; }

        public string GetContent()
        {
            // mailDetails must be set before GetContent is called; a null or empty OTP stops here
            // with an ArgumentNullException.
            if (string.IsNullOrEmpty(mailDetails.OTP))
                throw new ArgumentNullException("OTP can't be null or empty");

            // A missing template file makes the whole result null. A null userName or subject
            // removes its placeholder, since string.Replace treats a null replacement as empty.
            return ReadTemplate()?.Replace("@userName", mailDetails.userName)
                                  .Replace("@subject", mailDetails.subject)
                                  .Replace("@OTP", mailDetails.OTP)
                                  .Replace("@CompanyName", companyDetails.CompanyName);
        }
    }
}
