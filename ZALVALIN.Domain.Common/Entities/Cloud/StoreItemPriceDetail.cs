/*
 * Holds a plain unit price for a store item, keyed by itemId and mapped by Entity Framework Core.
 * Equality and hashing use itemId and unitPrice only. The diff overload lists whichever of those
 * two fields differ.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreItemPriceDetail : EntityBaseCloud<StoreItemPriceDetail>
    {
        public int? itemId { get; set; }
        [Column(TypeName = "decimal(18,2)")]
        public decimal? unitPrice { get; set; }


        /// <summary>
        /// itemId is the foreign key column that carries this navigation's link.
        /// </summary>
        [ForeignKey("itemId")]
        public virtual StoreItem StoreItem { get; set; }

        public override bool Equals(StoreItemPriceDetail other)
        {
            return
                this.itemId == other?.itemId &&
                this.unitPrice == other?.unitPrice;
        }


        /// <summary>
        /// A null other adds the entry returned by the base class's GetRecordRemoved rather than a
        /// literal tuple, then returns false. For the same item, unitPrice 9.99 against 10.49 adds
        /// a single unitPrice entry holding both values as text.
        /// </summary>
        public override bool Equals(StoreItemPriceDetail other, out List<Tuple<string, string, string>> differece)
        {

            differece = null;

            if (other == null)
            {
                differece = new List<Tuple<string, string, string>>();
                differece.Add(base.GetRecordRemoved());
                return false;
            }
            else if (!this.Equals(other))
            {
                differece = new List<Tuple<string, string, string>>();

                if (this.itemId != (other?.itemId))
                {
                    differece.Add(new Tuple<string, string, string>("itemId", this.itemId.ToString(), other?.itemId.ToString()));
                }

                if (this.unitPrice != other?.unitPrice)
                {
                    differece.Add(new Tuple<string, string, string>("unitPrice", this.unitPrice.ToString(), other?.unitPrice.ToString()));
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// XOR of the two compared values, where a null itemId or unitPrice adds 0.
        /// </summary>
        public override int GetHashCode()
        {
            return this.itemId.GetHashCode() ^
                this.unitPrice.GetHashCode();
        }
    }
}
