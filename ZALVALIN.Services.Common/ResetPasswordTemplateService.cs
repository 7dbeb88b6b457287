/*
 * Builds the reset password mail by filling ResetPassword.html with the user name, product name,
 * reset link and company name from the configured CompanyDetails.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using Microsoft.Extensions.Options;
using System;

namespace ZALVALIN.Services.Common
{
    public class ResetPasswordTemplateService : TemplateService, ITemplateService
    {
        public CompanyDetails companyDetails { get; set; }
        public ResetPasswordTemplateService(IOptions<CompanyDetails> companyDetails) : base("ResetPassword.html")
        {
            this.companyDetails = companyDetails.Value;
        }
        public MailDetails mailDetails { get; set; }

        public string GetContent()
        {
            // mailDetails must be set first; an empty link throws before the template is read.
            if (string.IsNullOrEmpty(mailDetails.link))
                throw new ArgumentNullException("Reset Password link can't be null or empty");

            // Returns null when the template file is missing, because of the ?. ahead of the
            // replacements.
            return ReadTemplate()?.Replace("@userName", mailDetails.userName)
                                  .Replace("@ProductName", companyDetails.ProductName)
                                  .Replace("@resetLink", mailDetails.link)
                                  .Replace("@CompanyName", companyDetails.CompanyName);
        }
    }
}
