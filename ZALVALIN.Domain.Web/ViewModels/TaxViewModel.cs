/*
 * Tax shapes. TaxStatViewModel holds one amount for an order type and a tax. TaxViewModel lists
 * store tax entities with rate type lookups and display order values.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Models;
using System.Collections.Generic;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class TaxStatViewModel
    {
        public int orderType { get; set; }
        public string orderTypeName { get; set; }
        public int taxId { get; set; }
        public string taxName { get; set; }
        public decimal amount { get; set; }
    }

    public class TaxViewModel
    {
        public List<StoreTax> listItem { get; set; }
        public List<ItemCollection> listRateType { get; set; }
        public List<int> listDisplayOrder { get; set; }
    }
}
