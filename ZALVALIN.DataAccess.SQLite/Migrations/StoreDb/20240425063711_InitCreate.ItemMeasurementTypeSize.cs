/*
 * Defines the SQLite table ItemMeasurementTypeSize as part of the InitCreate migration: one helper
 * creates it and the other drops it again. Each row holds height, width and depth values with
 * their size ids and names, a unit price, sync flags, and a link to a parent Item through that
 * item's composite key.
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
        private void UpItemMeasurementTypeSize(MigrationBuilder migrationBuilder)
        {
            // Decimal columns are stored as SQLite TEXT and bool columns as INTEGER. Only Id,
            // SyncId, IsActive and itemId are NOT NULL.
            migrationBuilder.CreateTable(
                name: "ItemMeasurementTypeSize",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    heightSizeId = table.Column<string>(type: "TEXT", nullable: true),
                    heightSizeName = table.Column<string>(type: "TEXT", nullable: true),
                    height = table.Column<decimal>(type: "TEXT", nullable: true),
                    widthSizeId = table.Column<string>(type: "TEXT", nullable: true),
                    widthSizeName = table.Column<string>(type: "TEXT", nullable: true),
                    width = table.Column<decimal>(type: "TEXT", nullable: true),
                    depthSizeId = table.Column<string>(type: "TEXT", nullable: true),
                    depthSizeName = table.Column<string>(type: "TEXT", nullable: true),
                    depth = table.Column<decimal>(type: "TEXT", nullable: true),
                    unitPrice = table.Column<decimal>(type: "TEXT", nullable: true),
                    identifier = table.Column<string>(type: "TEXT", nullable: true),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    itemId = table.Column<int>(type: "INTEGER", nullable: false),
                    itemSyncId = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // The key is composite, so two rows may share an Id as long as their SyncId
                    // differs.
                    table.PrimaryKey("PK_ItemMeasurementTypeSize", x => new { x.Id, x.SyncId });
                    // The key points at Item's composite (Id, SyncId) key. Because itemSyncId is
                    // nullable, a row whose itemSyncId is NULL passes the constraint regardless of
                    // itemId, under standard SQL matching.
                    table.ForeignKey(
                        name: "FK_ItemMeasurementTypeSize_Item_itemId_itemSyncId",
                        columns: x => new { x.itemId, x.itemSyncId },
                        principalTable: "Item",
                        principalColumns: new[] { "Id", "SyncId" });
                });
        }

        /// <inheritdoc />
        private void DownItemMeasurementTypeSize(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also discards all of its rows, which reverses the create step.
            migrationBuilder.DropTable(
                name: "ItemMeasurementTypeSize");
        }
    }
}
