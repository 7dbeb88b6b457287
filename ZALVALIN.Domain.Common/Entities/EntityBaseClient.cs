/*
 * Client-side entity base that hides the inherited Id and marks Id and SyncId as a key pair, with
 * Id ordered first.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities
{
    public abstract class EntityBaseClient : EntityBase
    {
        [Key, Column(Order = 0)]
        public new int Id { get; set; }

        [Key, Column(Order = 1)]
        public virtual string SyncId { get; set; }
    }
}
