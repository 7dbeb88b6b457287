/*
 * Carries a date range, a list of recipient emails and a file path for sending a sales report.
 */
using System;
using System.Collections.Generic;

namespace ZALVALIN.Domain.Web.Models
{
    public class SaleReportSendModel
    {
        public DateTime from { get; set; }
        public DateTime to { get; set; }
        public List<string> listEmail { get; set; }
        public string filePath { get; set; }
    }
}
