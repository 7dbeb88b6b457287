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
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddPrimaryKey(
                name: "PK_ItemMeasurementTypeScale",
                table: "ItemMeasurementTypeScale",
                columns: new[] { "Id", "SyncId" });

            migrationBuilder.AddForeignKey(
                name: "FK_ItemMeasurementTypeScale_Item_itemId_itemSyncId",
                table: "ItemMeasurementTypeScale",
                columns: new[] { "itemId", "itemSyncId" },
                principalTable: "Item",
                principalColumns: new[] { "Id", "SyncId" },
                onUpdate: ReferentialAction.NoAction,
                onDelete: ReferentialAction.NoAction);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_ItemMeasurementTypeScale_Item_itemId_itemSyncId",
                table: "ItemMeasurementTypeScale");

            migrationBuilder.DropPrimaryKey(
                name: "PK_ItemMeasurementTypeScale",
                table: "ItemMeasurementTypeScale");
        }
    }
}
