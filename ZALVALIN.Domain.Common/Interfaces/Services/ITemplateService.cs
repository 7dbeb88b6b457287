/*
 * Template contract that produces message text from its settable mail and company details.
 */
using ZALVALIN.Domain.Common.Models;
using System;

namespace ZALVALIN.Domain.Common.Interfaces.Services
{
    public interface ITemplateService
    {
        MailDetails mailDetails { get; set; }

        CompanyDetails companyDetails { get; set; }
        String GetContent();

    }
}
