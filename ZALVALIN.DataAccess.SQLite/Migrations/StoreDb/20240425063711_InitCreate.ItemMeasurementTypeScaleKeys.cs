/*
 * Adds the ItemMeasurementTypeScale table's composite primary key and its foreign key to Item, as
 * one piece of the partial InitCreate migration, and removes both again on the way down.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ZALVALIN.DataAccess.SQLite.Migrations.StoreDb
{
    /// <inheritdoc />
    public partial class InitCreate : Migration
    {
        /// <inheritdoc />
        private void UpItemMeasurementTypeScaleKeys(MigrationBuilder migrationBuilder)
        {
            // A row is unique only by the Id and SyncId pair, so the same Id may appear again with
            // a different SyncId.
            migrationBuilder.AddPrimaryKey(
                name: "PK_ItemMeasurementTypeScale",
                table: "ItemMeasurementTypeScale",
                columns: new[] { "Id", "SyncId" });

            // Columns pair by position with Item's key, itemId to Id and itemSyncId to SyncId;
            // NoAction means Item updates or deletes are not cascaded here.
            migrationBuilder.AddForeignKey(
                name: "FK_ItemMeasurementTypeScale_Item_itemId_itemSyncId",
                table: "ItemMeasurementTypeScale",
                columns: new[] { "itemId", "itemSyncId" },
                principalTable: "Item",
                principalColumns: new[] { "Id", "SyncId" },
                onUpdate: ReferentialAction.NoAction,
                onDelete: ReferentialAction.NoAction);
        }

        // SQLite drops a key only with its table (no model to rebuild it in Down), so Down drops ItemMeasurementTypeScale instead.
        private void DownItemMeasurementTypeScaleKeys(MigrationBuilder migrationBuilder)
        {
            // The foreign key goes first, reversing the order in which Up added the keys.
            migrationBuilder.DropForeignKey(
                name: "FK_ItemMeasurementTypeScale_Item_itemId_itemSyncId",
                table: "ItemMeasurementTypeScale");

            migrationBuilder.DropPrimaryKey(
                name: "PK_ItemMeasurementTypeScale",
                table: "ItemMeasurementTypeScale");
        }
    }
}
