/*
 * One choice picked under an order-line modifier, keeping its chargeable flag and unit price on
 * the row.
 */
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using System.Net.Http;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations.Schema;
using System;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class OrderItemModifierChoice : EntityBase
    {
        /// <summary>
        /// All three keys are required: the modifier definition, the store choice, and the
        /// OrderItemModifier row whose OrderItemModifierChoices collection holds this choice.
        /// </summary>
        public Int32 ModifierId { get; set; }
        [ForeignKey("ModifierId")]
        public StoreItemModifier ItemModifier { get; set; }
        public Int32 ModifierChoiceId { get; set; }
        [ForeignKey("ModifierChoiceId")]
        public StoreItemModifierChoice ItemModifierChoice { get; set; }
        public Int32 OrderItemModifierId { get; set; }
        [ForeignKey("OrderItemModifierId")]
        public OrderItemModifier OrderItemModifier { get; set; }
        /// <summary>
        /// IsChargeable and UnitPrice are stored on this row, apart from any price kept on the
        /// store choice.
        /// </summary>
        public Boolean IsChargeable { get; set; }
        public Decimal UnitPrice { get; set; }
        public Boolean isActive { get; set; }
        public DateTime CreatedOn { get; set; }
        public Int32? UpdatedBy { get; set; }
        [ForeignKey("UpdatedBy")]
        public User User { get; set; }
        public int? storeId { get; set; }
        public virtual Store Store { get; set; }
    }
}
