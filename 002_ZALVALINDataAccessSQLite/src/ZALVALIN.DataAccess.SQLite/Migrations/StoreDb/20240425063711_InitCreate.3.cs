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
                name: "ItemMeasurementTypeSize",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false),
                    size = table.Column<int>(type: "int", nullable: false),
                    qty = table.Column<int>(type: "int", nullable: false),
                    mu = table.Column<string>(type: "nvarchar(50)", maxLength: 50, nullable: false),
                    createdByUser = table.Column<string>(type: "nvarchar(80)", maxLength: 80, nullable: false),
                    createdDate = table.Column<DateTime>(type: "datetime2", nullable: false),
                    createdHostname = table.Column<string>(type: "nvarchar(50)", maxLength: 50, nullable: false),
                    deleteStatus = table.Column<int>(type: "int", nullable: false),
                    deletedByUser = table.Column<string>(type: "nvarchar(80)", maxLength: 80, nullable: true),
                    deletedDateUtc = table.Column<DateTime>(type: "datetime2", nullable: true),
                    deletedHostname = table.Column<string>(type: "nvarchar(50)", maxLength: 50, nullable: true),
                    syncDateCreatedUtc = table.Column<DateTime>(type: "datetime2", nullable: true),
                    syncDateModifiedUtc = table.Column<DateTime>(type: "datetime2", nullable: true),
                    syncDateDeletedUtc = table.Column<DateTime>(type: "datetime2", nullable: true),
                    SyncId = table.Column<Guid>(type: "char(36)", nullable: false),
                    syncSiteCreated = table.Column<string>(type: "nvarchar(128)", maxLength: 128, nullable: true),
                    syncSiteModified = table.Column<string>(type: "nvarchar(128)", maxLength: 128, nullable: true),
                    syncSiteDeleted = table.Column<string>(type: "nvarchar(128)", maxLength: 128, nullable: true),
                    syncCreateProfileId = table.Column<int>(type: "int", nullable: true),
                    syncModifiedProfileId = table.Column<int>(type: "int", nullable: true),
                    syncDeletedProfileId = table.Column<int>(type: "int", nullable: true),
                    syncIsChecked = table.Column<bool>(type: "bit", nullable: false),
                    syncCheckedDateUtc = table.Column<DateTime>(type: "datetime2", nullable: true),
                    syncExecutedCreate = table.Column<bool>(type: "bit", nullable: false),
                    syncExecutedModified = table.Column<bool>(type: "bit", nullable: false),
                    syncExecutedDeleted = table.Column<bool>(type: "bit", nullable: false),
                    synchronized = table.Column<bool>(type: "bit", nullable: false),
                    syncDetailInfo = table.Column<string>(type: "nvarchar(max)", maxLength: 2147483647, nullable: true),
                    ModifiedByUser = table.Column<string>(type: "nvarchar(80)", maxLength: 80, nullable: true),
                    ModifiedDate = table.Column<DateTime>(type: "datetime2", nullable: true),
                    ModifiedHostname = table.Column<string>(type: "nvarchar(50)", maxLength: 50, nullable: true),
                    syncDateModified = table.Column<DateTime>(type: "datetime2", nullable: true),
                    createdById = table.Column<Guid>(type: "char(36)", nullable: false),
                    modifiedById = table.Column<Guid>(type: "char(36)", nullable: true),
                    deletedById = table.Column<Guid>(type: "char(36)", nullable: true),
                    isChanged = table.Column<bool>(type: "bit", nullable: false),
                    syncDetailInfoEx = table.Column<string>(type: "nvarchar(max)", maxLength: 2147483647, nullable: true),
                    syncRestoredDateUtc = table.Column<DateTime>(type: "datetime2", nullable: true),
                    itemId = table.Column<Guid>(type: "char(36)", nullable: true),
                    itemMemberId = table.Column<Guid>(type: "char(36)", nullable: true),
                    itemSyncId = table.Column<Guid>(type: "char(36)", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ItemMeasurementTypeSize", x => new { x.Id, x.SyncId });
                    table.ForeignKey(
                        name: "FK_ItemMeasurementTypeSize_Item_itemId_itemSyncId",
                        columns: x => new { x.itemId, x.itemSyncId },
                        principalTable: "Item",
                        principalColumns: new[] { "Id", "SyncId" });
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "ItemMeasurementTypeSize");
        }
    }
}
