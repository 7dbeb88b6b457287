using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ZALVALIN.DataAccess.SQLite.Migrations.StoreDb
{
    /// <inheritdoc />
    public partial class InitCreate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "OrderItemModifier",
                columns: table => new
                {
                    Id = table.Column<decimal>(type: "decimal(38,18)", nullable: true),
                    SyncId = table.Column<Guid>(type: "RAW(16)", nullable: false),
                    InsertedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    ModifiedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    OrderItemId = table.Column<Guid>(type: "RAW(16)", nullable: false),
                    ModifierId = table.Column<decimal>(type: "decimal(38,18)", nullable: true),
                    ModifierSyncId = table.Column<Guid>(type: "RAW(16)", nullable: false),
                    ItemId = table.Column<decimal>(type: "decimal(38,18)", nullable: true),
                    ItemSyncId = table.Column<Guid>(type: "RAW(16)", nullable: false),
                    Quantity = table.Column<decimal>(type: "decimal(36,16)", nullable: false),
                    QtyWaste = table.Column<decimal>(type: "decimal(36,16)", nullable: false),
                    TaxRate = table.Column<decimal>(type: "decimal(6,3)", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OrderItemModifier", x => x.Id);
                    table.ForeignKey(
                        name: "FK_OrderItemModifier_Item_ItemId_ItemSyncId",
                        columns: x => new { x.ItemId, x.ItemSyncId },
                        principalTable: "Item",
                        principalColumns: new[] { "Id", "SyncId" });
                    table.ForeignKey(
                        name: "FK_OrderItemModifier_ItemModifier_ModifierId_ModifierSyncId",
                        columns: x => new { x.ModifierId, x.ModifierSyncId },
                        principalTable: "ItemModifier",
                        principalColumns: new[] { "Id", "SyncId" });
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
