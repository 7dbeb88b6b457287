/*
 * Gives any EntityBaseClient type a composite primary key of Id and SyncId; configurations that
 * derive from it must call base.Configure to keep that key.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZALVALIN.Domain.Common.Entities;

namespace ZALVALIN.DataAccess.SQLite.Entities.Configuration
{
    public class EntityConfiguration<T> : IEntityTypeConfiguration<T> where T : EntityBaseClient
    {
        public virtual void Configure(EntityTypeBuilder<T> builder)
        {
            builder.HasKey(x => new { x.Id, x.SyncId });
        }
    }
}
