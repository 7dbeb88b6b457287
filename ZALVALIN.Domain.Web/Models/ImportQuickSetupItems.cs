/*
 * Import payload that pairs group names, kept as plain strings, with StoreItem entities.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using System.Collections.Generic;

namespace ZALVALIN.Domain.Web.Models
{
    public class ImportQuickSetupItems
    {
        public List<string> groups { get; set; }
        public List<StoreItem> items { get; set; }
    }
}
