/*
 * Links a store item to a printer, one row per item-printer pair, mapped by Entity Framework Core
 * through itemId and printerId. Equality, the difference list and the hash are all built from
 * those two keys alone.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreItemPrinter : EntityBaseCloud<StoreItemPrinter>
    {
        public int? itemId { get; set; }
        public int? printerId { get; set; }

        [ForeignKey("itemId")]
        public virtual StoreItem StoreItem { get; set; }
        [ForeignKey("printerId")]
        public virtual StorePrinter StorePrinter { get; set; }

        /// <summary>
        /// Only itemId and printerId are compared, so two rows linking the same item to the same
        /// printer count as equal.
        /// </summary>
        public override bool Equals(StoreItemPrinter other)
        {
            return
                this.itemId == other?.itemId &&
                this.printerId == other?.printerId;
        }


        /// <summary>
        /// A null other adds the base class's removal entry and returns false. Otherwise, for
        /// example, moving an item from printerId 2 to 3 yields ("printerId", "2", "3").
        /// </summary>
        public override bool Equals(StoreItemPrinter other, out List<Tuple<string, string, string>> differece)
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

                if (this.printerId != other?.printerId)
                {
                    differece.Add(new Tuple<string, string, string>("printerId", this.printerId.ToString(), other?.printerId.ToString()));
                }
                return false;
            }

            return true;
        }
        /// <summary>
        /// Swapped pairs hash the same: itemId 2 with printerId 3 and itemId 3 with printerId 2
        /// both give 2 ^ 3 = 1, though Equals still tells them apart.
        /// </summary>
        public override int GetHashCode()
        {
            return this.itemId.GetHashCode() ^
                this.printerId.GetHashCode();
        }
    }
}
