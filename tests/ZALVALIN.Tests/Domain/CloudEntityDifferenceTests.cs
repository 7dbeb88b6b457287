/*
 * Checks StoreItemMeasurementTypeNumber's Equals(other, out changes): one tuple per differing
 * field, a "Record" entry when the other is null, and null changes when the two are equal.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;

namespace ZALVALIN.Tests.Domain
{
    public class CloudEntityDifferenceTests
    {
        [Fact]
        public void Equals_lists_each_changed_field_and_a_removed_record()
        {
            var local = new StoreItemMeasurementTypeNumber { itemId = 1, number = 2, unitPrice = 3.5m };
            var cloud = new StoreItemMeasurementTypeNumber { itemId = 1, number = 4, unitPrice = 3.5m };

            Assert.False(local.Equals(cloud, out var changes));
            // Only number differs (2 against 4), so the single tuple is the field name, the local
            // value and the other value; itemId and unitPrice are left out.
            Assert.Equal(new Tuple<string, string, string>("number", "2", "4"), Assert.Single(changes));

            Assert.False(local.Equals(null, out var removed));
            Assert.Equal("Record", Assert.Single(removed).Item1);
            Assert.True(local.Equals(new StoreItemMeasurementTypeNumber { itemId = 1, number = 2, unitPrice = 3.5m }, out var none));
            // When the two are equal, changes is null rather than an empty list.
            Assert.Null(none);
        }
    }
}
