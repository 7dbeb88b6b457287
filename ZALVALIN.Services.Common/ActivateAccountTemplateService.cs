/*
 * Builds the account-activation email body by loading the AccountActivation.html template through
 * TemplateService and replacing @-prefixed placeholders with the recipient's name and link from
 * mailDetails and with company values bound from IOptions<CompanyDetails>. mailDetails must be
 * assigned before GetContent is called.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using Microsoft.Extensions.Options;
using System;

namespace ZALVALIN.Services.Common
{
    public class ActivateAccountTemplateService : TemplateService, ITemplateService
    {
        public CompanyDetails companyDetails { get; set; } 
        public ActivateAccountTemplateService(IOptions<CompanyDetails> companyDetails) : base("AccountActivation.html")
        {
            this.companyDetails = companyDetails.Value;
        }
        public MailDetails mailDetails { get; set; }

        public string GetContent()
        {
            // userName and link are required; a null or empty value throws before the template is
            // read.
            if (string.IsNullOrEmpty(mailDetails.userName))
                throw new ArgumentNullException("User Name property can't be null or empty");
            if (string.IsNullOrEmpty(mailDetails.link))
                throw new ArgumentNullException("Account Activation link can't be null or empty");


            var str = ReadTemplate();
            // Each Replace is an exact, case-sensitive match, applied in sequence. A null company
            // value removes its placeholder, and an empty template gives null rather than an empty
            // body.
            if (!string.IsNullOrEmpty(str))
                return str.Replace("@userName", mailDetails.userName)
                          .Replace("@ProductName", companyDetails.ProductName)
                          .Replace("@activationLink", mailDetails.link)

                          .Replace("@websiteLink", companyDetails.WebsiteLink)
                          .Replace("@companyemail", companyDetails.ContactEmail)
                          .Replace("@TollFreePhone1", companyDetails.TollFreePhone1)
                          .Replace("@TollFreePhone2", companyDetails.TollFreePhone2)
                          .Replace("@CompanyAddress",companyDetails.CompanyAddress)
                          .Replace("@CompanyName",companyDetails.CompanyName);

            else
                return null;

        }


    }
}
