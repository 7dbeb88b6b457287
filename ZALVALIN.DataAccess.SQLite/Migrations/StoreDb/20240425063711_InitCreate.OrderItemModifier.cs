/*
 * Creates the SQLite table that stores the modifiers chosen for order items, as one private step
 * of the InitCreate migration. Each row links to one order item, one item modifier and one item,
 * and also copies size, type, required and maximum-count values.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ZALVALIN.DataAccess.SQLite.Migrations.StoreDb
{
    /// <inheritdoc />
    public partial class InitCreate : Migration
    {
        /// <inheritdoc />
        private void UpOrderItemModifier(MigrationBuilder migrationBuilder)
        {
            // SQLite has no native date or boolean types, so CreatedOn is stored as TEXT and
            // isActive as an INTEGER holding 0 or 1.
            migrationBuilder.CreateTable(
                name: "OrderItemModifier",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    SizeSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    CreatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    SizeId = table.Column<int>(type: "INTEGER", nullable: true),
                    isActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    OrderItemId = table.Column<int>(type: "INTEGER", nullable: false),
                    ModifierId = table.Column<int>(type: "INTEGER", nullable: false),
                    ModifierSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    ItemId = table.Column<int>(type: "INTEGER", nullable: false),
                    ItemSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    TypeId = table.Column<int>(type: "INTEGER", nullable: false),
                    Required = table.Column<int>(type: "INTEGER", nullable: false),
                    MaxCan = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // The key is the autoincremented Id alone, even though the links to Item and
                    // ItemModifier are composite.
                    table.PrimaryKey("PK_OrderItemModifier", x => x.Id);
                    // The (ItemId, ItemSyncId) pair must match Item's (Id, SyncId). Because
                    // ItemSyncId is nullable, SQLite skips this check for any row where it is
                    // NULL. With no onDelete given, deleting an Item does not cascade here.
                    table.ForeignKey(
                        name: "FK_OrderItemModifier_Item_ItemId_ItemSyncId",
                        columns: x => new { x.ItemId, x.ItemSyncId },
                        principalTable: "Item",
                        principalColumns: new[] { "Id", "SyncId" });
                    // Same pattern as the Item link: a NULL ModifierSyncId leaves the pair
                    // unchecked, and deletes do not cascade.
                    table.ForeignKey(
                        name: "FK_OrderItemModifier_ItemModifier_ModifierId_ModifierSyncId",
                        columns: x => new { x.ModifierId, x.ModifierSyncId },
                        principalTable: "ItemModifier",
                        principalColumns: new[] { "Id", "SyncId" });
                    // Only the OrderItem link cascades, so deleting an order item also deletes its
                    // modifier rows.
                    table.ForeignKey(
                        name: "FK_OrderItemModifier_OrderItem_OrderItemId",
                        column: x => x.OrderItemId,
                        principalTable: "OrderItem",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });
        }
    }
}
