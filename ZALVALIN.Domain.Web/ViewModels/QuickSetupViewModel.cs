/*
 * Shapes for quick store setup and for sales figures. The setup model bundles store info,
 * classification, default group names, imported items and staff. The sales classes hold amounts
 * per order type and payment mode, or per titled result. SetupExcelInfoViewModel fixes the sheet
 * names and column headers of the setup workbook.
 */
using ZALVALIN.Domain.Common.ViewModels;
using ZALVALIN.Domain.Web.Models;
using System.Collections.Generic;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class QuickSetupViewModel
    {
        public StoreViewModel storeInfo { get; set; }
        public BusinessClassification businessClassification { get; set; }
        public List<string> defaultGroupList { get; set; }
        public ImportQuickSetupItems items { get; set; }
        public StaffDetails staffDetails { get; set; }
    }

    public class SalesStatViewModel
    {
        public int orderType { get; set; }
        public string orderTypeName { get; set; }
        public int paymentMode { get; set; }
        public string paymentModeName { get; set; }
        public decimal amount { get; set; }
    }

    public class SalesReportViewModel
    {
        public string title { get; set; }
        public decimal amount { get; set; }
        public int ResultType { get; set; }
    }
    
    public class SetupExcelInfoViewModel
    {
        /// <summary>
        /// Each property builds a new array on every read, so changing a returned array never
        /// alters later reads. The sheet order Basic Info, Items, Staff matches the three column
        /// properties below.
        /// </summary>
        public string[] sheetsName => new string[] { "Basic Info", "Items", "Staff" };

        public string[] sheetBaiscInfoColumns => new string[]
        {
            "Restaurant Name", "Address", "City", "State", "Postal Code", "Email Address", "Phone", "Website Address"
        };

        public string[] sheetItemsColumns => new string[]
{
            "ItemName", "MenuGroupName", "UnitPrice", "Taxable"
};

        public string[] sheetStaffColumns => new string[]
{
            "First Name", "Last Name", "PassCode"
};
    }
}
