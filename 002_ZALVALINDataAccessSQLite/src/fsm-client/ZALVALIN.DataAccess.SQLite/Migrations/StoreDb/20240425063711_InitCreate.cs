using ZALVALIN.Domain.Enums;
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
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "ItemMeasurementTypeWeight",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    SyncId = table.Column<Guid>(type: "TEXT", nullable: true),
                    itemId = table.Column<Guid>(type: "TEXT", nullable: false),
                    itemSyncId = table.Column<Guid>(type: "TEXT", nullable: true),
                    weightType = table.Column<EnumMeasurementTypeWeight>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ItemMeasurementTypeWeight", x => new { x.Id, x. SyncId });
                    table.ForeignKey(
                        name: "FK_ItemMeasurementTypeWeight_Item_itemId_itemSyncId",
                        columns: x => new { x.itemId, x.itemSyncId },
                        principalTable: "Item",
                        principalColumns: new[] { "Id", "SyncId" },
                        onDelete: ReferentialAction.NoAction);
                });
             }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "ItemMeasurementTypeWeight");
        }
    }
}
