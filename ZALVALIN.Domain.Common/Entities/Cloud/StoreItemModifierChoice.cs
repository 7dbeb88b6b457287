/*
 * Entity for one choice within a StoreItemModifier, keyed by the nullable modifierId, with a
 * chargeable flag, a decimal(18,2) unit price, a display order and an active flag.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreItemModifierChoice : EntityBase
    {
        public int? modifierId { get; set; }
        public string name { get; set; }
        public bool? isChargeable { get; set; }
        [Column(TypeName = "decimal(18,2)")]
        public decimal? unitPrice { get; set; }
        public int? displayOrder { get; set; }
        public bool? isActive { get; set; }
        [ForeignKey("modifierId")]
        public virtual StoreItemModifier StoreItemModifier { get; set; }
    }
}
