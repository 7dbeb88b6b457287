/*
 * Makes OrderDeliveryInfo the dependent side of a one-to-one with Order through OrderId, so each
 * order has at most one delivery row and deleting the order deletes that row.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.DataAccess.SQLite.Entities.Configuration
{
    public class OrderDeliveryInfoConfiguration : IEntityTypeConfiguration<OrderDeliveryInfo>
    {
        public void Configure(EntityTypeBuilder<OrderDeliveryInfo> builder)
        {
            builder.HasOne(x => x.Order).WithOne(x => x.OrderDeliveryInfo).HasForeignKey<OrderDeliveryInfo>(x => x.OrderId).OnDelete(DeleteBehavior.Cascade);
        }
    }
}
