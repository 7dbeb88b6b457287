/*
 * Maps the desktop Store entity to the Stores table, then calls the base configuration to add the
 * composite (Id, SyncId) primary key.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.DataAccess.SQLite.Entities.Configuration
{
    public class StoreConfiguration : EntityConfiguration<Store>
    {
        public override void Configure(EntityTypeBuilder<Store> builder)
        {
            builder.ToTable("Stores");
            base.Configure(builder);
        }
    }
}
