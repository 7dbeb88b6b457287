/*
 * Reverts the InitCreate migration by dropping its tables one after another through Entity
 * Framework Core's MigrationBuilder. EF Core runs this Down method when the database is rolled
 * back past this migration. Each DropTable call and helper call queues its operations in the order
 * written, so the sequence below is the order the database sees. DineInTableFeature and
 * OrderItemTax are dropped before Feature and OrderItem, and Item, Order and Stations come near
 * the end.
 */
using ZALVALIN.DataAccess.SQLite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace ZALVALIN.DataAccess.SQLite.Migrations.StoreDb
{
    partial class InitCreate
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Keep this order when editing. A table should be dropped only after every table whose
            // foreign key points to it. With foreign keys enforced, SQLite can fail to drop a
            // table that rows in another table still reference.
            migrationBuilder.DropTable(
                name: "Combo");

            migrationBuilder.DropTable(
                name: "DineInTableFeature");

            migrationBuilder.DropTable(
                name: "DineInTableShapeSide");

            migrationBuilder.DropTable(
                name: "DiscountAccessLevel");

            migrationBuilder.DropTable(
                name: "ItemMeasurementTypeNumber");

            migrationBuilder.DropTable(
                name: "ItemMeasurementTypeScale");

            // These two helper calls sit between the ItemMeasurementTypeScale and ItemPrice drops.
            // Moving them changes when their operations are queued relative to the tables around
            // them.
            DownItemMeasurementTypeSize(migrationBuilder);

            DownItemMeasurementTypeWeight(migrationBuilder);

            migrationBuilder.DropTable(
                name: "ItemPrice");

            migrationBuilder.DropTable(
                name: "ItemPriceSchedule");

            migrationBuilder.DropTable(
                name: "ItemPrinter");

            migrationBuilder.DropTable(
                name: "ItemTax");

            migrationBuilder.DropTable(
                name: "OrderDeliveryInfo");

            migrationBuilder.DropTable(
                name: "OrderDiscount");

            migrationBuilder.DropTable(
                name: "OrderHistory");

            migrationBuilder.DropTable(
                name: "OrderItemDiscount");

            migrationBuilder.DropTable(
                name: "OrderItemModifierChoice");

            migrationBuilder.DropTable(
                name: "OrderItemTax");

            migrationBuilder.DropTable(
                name: "OrderItemWasteReason");

            migrationBuilder.DropTable(
                name: "OrderPayment");

            migrationBuilder.DropTable(
                name: "OrderTax");

            migrationBuilder.DropTable(
                name: "OrderToppingsDetail");

            migrationBuilder.DropTable(
                name: "OrderTransferLog");

            migrationBuilder.DropTable(
                name: "Pizza");

            migrationBuilder.DropTable(
                name: "PizzaToppings");

            migrationBuilder.DropTable(
                name: "StaffBankLogs");

            migrationBuilder.DropTable(
                name: "StaffCashInLogs");

            migrationBuilder.DropTable(
                name: "StaffClockInLogs");

            migrationBuilder.DropTable(
                name: "Stores");

            migrationBuilder.DropTable(
                name: "StoreShiftLog");

            migrationBuilder.DropTable(
                name: "SyncDetails");

            migrationBuilder.DropTable(
                name: "SyncDismissDetails");

            migrationBuilder.DropTable(
                name: "SyncLog");

            // From here the drops reach tables whose names form part of tables already dropped
            // above. For example, Feature follows DineInTableFeature, ShapeSide follows
            // DineInTableShapeSide and Printer follows ItemPrinter.
            migrationBuilder.DropTable(
                name: "Feature");

            migrationBuilder.DropTable(
                name: "ShapeSide");

            migrationBuilder.DropTable(
                name: "Printer");

            migrationBuilder.DropTable(
                name: "CustomerDeliveryAddress");

            migrationBuilder.DropTable(
                name: "Discount");

            migrationBuilder.DropTable(
                name: "ItemModifierChoice");

            migrationBuilder.DropTable(
                name: "OrderItemModifier");

            migrationBuilder.DropTable(
                name: "ItemVoidReason");

            // This helper runs after ItemVoidReason is dropped and before StoreTax, OrderItem and
            // Order. Its operations therefore run while those later tables still exist.
            DownOrderUpdateLog(migrationBuilder);

            migrationBuilder.DropTable(
                name: "StoreTax");

            migrationBuilder.DropTable(
                name: "ToppingsDetail");

            migrationBuilder.DropTable(
                name: "CashDrawers");

            migrationBuilder.DropTable(
                name: "Side");

            migrationBuilder.DropTable(
                name: "CustomerInfo");

            migrationBuilder.DropTable(
                name: "ItemModifier");

            // OrderItem is dropped after OrderItemDiscount, OrderItemModifier,
            // OrderItemModifierChoice, OrderItemTax and OrderItemWasteReason, which all carry its
            // name.
            migrationBuilder.DropTable(
                name: "OrderItem");

            migrationBuilder.DropTable(
                name: "Toppings");

            migrationBuilder.DropTable(
                name: "ToppingsSize");

            migrationBuilder.DropTable(
                name: "Item");

            // Order is dropped only after OrderItem, OrderPayment, OrderTax, OrderHistory and the
            // other Order-prefixed tables above it.
            migrationBuilder.DropTable(
                name: "Order");

            migrationBuilder.DropTable(
                name: "ToppingsGroup");

            migrationBuilder.DropTable(
                name: "PizzaSize");

            migrationBuilder.DropTable(
                name: "ItemGroups");

            migrationBuilder.DropTable(
                name: "DineInTable");

            migrationBuilder.DropTable(
                name: "StaffAccesses");

            migrationBuilder.DropTable(
                name: "ItemGroupTypes");

            migrationBuilder.DropTable(
                name: "DineInTableGroup");

            migrationBuilder.DropTable(
                name: "Shape");

            // Stations is the final drop. Once it runs, none of the tables named by DropTable in
            // this method remain.
            migrationBuilder.DropTable(
                name: "Stations");
        }
    }
}
