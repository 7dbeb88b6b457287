/*
 * Creates and drops the SQLite table that holds weight entries for items, each with a name,
 * weight, unit price and sync flags. The up step builds the table with a two-column key and a link
 * back to Item, and the down step removes it, so the two undo each other.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System;

#nullable disable

namespace ZALVALIN.DataAccess.SQLite.Migrations.StoreDb
{
    public partial class InitCreate : Migration
    {
        private void UpItemMeasurementTypeWeight(MigrationBuilder migrationBuilder)
        {
            // The decimal columns weight and unitPrice are declared with SQLite type TEXT, so
            // their values are stored as text rather than as native numbers.
            migrationBuilder.CreateTable(
                name: "ItemMeasurementTypeWeight",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    itemId = table.Column<int>(type: "INTEGER", nullable: false),
                    itemSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    weightId = table.Column<string>(type: "TEXT", nullable: true),
                    weightName = table.Column<string>(type: "TEXT", nullable: true),
                    weight = table.Column<decimal>(type: "TEXT", nullable: true),
                    unitPrice = table.Column<decimal>(type: "TEXT", nullable: true),
                    identifier = table.Column<string>(type: "TEXT", nullable: true),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // Rows are identified by the pair Id and SyncId, so the same Id may appear
                    // more than once with different SyncId values.
                    table.PrimaryKey("PK_ItemMeasurementTypeWeight", x => new { x.Id, x. SyncId });
                    // Points at Item's composite key. Because itemSyncId may be null, a row with a
                    // null itemSyncId is not checked against Item. NoAction means deleting an Item
                    // does not cascade to these rows.
                    table.ForeignKey(
                        name: "FK_ItemMeasurementTypeWeight_Item_itemId_itemSyncId",
                        columns: x => new { x.itemId, x.itemSyncId },
                        principalTable: "Item",
                        principalColumns: new[] { "Id", "SyncId" },
                        onDelete: ReferentialAction.NoAction);
                });
             }

        /// <summary>
        /// Drops the whole table with its keys, discarding every stored weight row.
        /// </summary>
        private void DownItemMeasurementTypeWeight(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "ItemMeasurementTypeWeight");
        }
    }
}
