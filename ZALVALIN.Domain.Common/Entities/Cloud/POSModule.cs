/*
 * A named POS module with an active flag.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class POSModule : EntityBase
    {
        public string name { get; set; }
        public Boolean isActive { get; set; }
    }
}
