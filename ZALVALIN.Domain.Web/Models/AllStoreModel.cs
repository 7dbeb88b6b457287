/*
 * Flat store summary row: id, name, city, phone, an active flag and an optional creation time.
 */
using System;

namespace ZALVALIN.Domain.Web.Models
{
    public class AllStoreModel
    {
        public int id { get; set; }
        public string name { get; set; }
        public string city { get; set; }
        public string phone { get; set; }
        public bool isActive { get; set; }
        public DateTime? createdOn { get; set; }
    }
}
