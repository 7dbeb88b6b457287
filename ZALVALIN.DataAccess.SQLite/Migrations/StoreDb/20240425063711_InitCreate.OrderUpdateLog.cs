/*
 * Creates and drops the SQLite table OrderUpdateLog as one part of the partial InitCreate
 * migration. UpOrderUpdateLog builds the table with its primary key, four foreign keys and four
 * indexes, and DownOrderUpdateLog removes it. Both helpers are private, so they run only when
 * called from within InitCreate.
 */
#nullable disable

using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace ZALVALIN.DataAccess.SQLite.Migrations.StoreDb
{
    /// <inheritdoc />
    public partial class InitCreate : Migration
    {
        /// <inheritdoc />
        private void UpOrderUpdateLog(MigrationBuilder migrationBuilder)
        {
            // Dates are stored as TEXT and flags as INTEGER, the usual SQLite mapping. Most
            // references pair an integer id with a sync id string of up to 256 characters.
            migrationBuilder.CreateTable(
                name: "OrderUpdateLog",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    orderItemId = table.Column<int>(type: "INTEGER", nullable: true),
                    SizeId = table.Column<string>(type: "TEXT", nullable: true),
                    CreatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    modificationType = table.Column<int>(type: "INTEGER", nullable: false),
                    itemType = table.Column<int>(type: "INTEGER", nullable: false),
                    meaurementType = table.Column<int>(type: "INTEGER", nullable: false),
                    OrderId = table.Column<int>(type: "INTEGER", nullable: false),
                    itemId = table.Column<int>(type: "INTEGER", nullable: false),
                    itemSyncId = table.Column<string>(type: "TEXT", maxLength: 256, nullable: true),
                    ManagerStaffAccessId = table.Column<int>(type: "INTEGER", nullable: true),
                    ManagerStaffAccessSyncId = table.Column<string>(type: "TEXT", maxLength: 256, nullable: true),
                    StaffAccessId = table.Column<int>(type: "INTEGER", nullable: false),
                    StaffAccessSyncId = table.Column<string>(type: "TEXT", maxLength: 256, nullable: true),
                    isActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    hasWaste = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // The key is Id alone, which SQLite fills by autoincrement, so the sync id
                    // columns play no part in row identity here.
                    table.PrimaryKey("PK_OrderUpdateLog", x => x.Id);
                    // itemId is required but itemSyncId may be NULL. In SQLite a composite foreign
                    // key is not checked while any of its child columns is NULL. No delete action
                    // is given, unlike the Order key below.
                    table.ForeignKey(
                        name: "FK_OrderUpdateLog_Item_itemId_itemSyncId",
                        columns: x => new { x.itemId, x.itemSyncId },
                        principalTable: "Item",
                        principalColumns: new[] { "Id", "SyncId" });
                    // This is the only cascading key, so deleting an Order also deletes all of its
                    // log rows.
                    table.ForeignKey(
                        name: "FK_OrderUpdateLog_Order_OrderId",
                        column: x => x.OrderId,
                        principalTable: "Order",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Both manager columns are nullable, so a log row can exist with no manager.
                    table.ForeignKey(
                        name: "FK_OrderUpdateLog_StaffAccesses_ManagerStaffAccessId_ManagerStaffAccessSyncId",
                        columns: x => new { x.ManagerStaffAccessId, x.ManagerStaffAccessSyncId },
                        principalTable: "StaffAccesses",
                        principalColumns: new[] { "Id", "SyncId" });
                    // StaffAccessId is required while its sync id may be NULL, so this key is only
                    // checked once both columns are set.
                    table.ForeignKey(
                        name: "FK_OrderUpdateLog_StaffAccesses_StaffAccessId_StaffAccessSyncId",
                        columns: x => new { x.StaffAccessId, x.StaffAccessSyncId },
                        principalTable: "StaffAccesses",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // Each foreign key gets an index on the same columns, so lookups and joins from Item,
            // Order and StaffAccesses need not scan the whole log.
            migrationBuilder.CreateIndex(
                name: "IX_OrderUpdateLog_itemId_itemSyncId",
                table: "OrderUpdateLog",
                columns: new[] { "itemId", "itemSyncId" });

            migrationBuilder.CreateIndex(
                name: "IX_OrderUpdateLog_ManagerStaffAccessId_ManagerStaffAccessSyncId",
                table: "OrderUpdateLog",
                columns: new[] { "ManagerStaffAccessId", "ManagerStaffAccessSyncId" });

            migrationBuilder.CreateIndex(
                name: "IX_OrderUpdateLog_OrderId",
                table: "OrderUpdateLog",
                column: "OrderId");

            migrationBuilder.CreateIndex(
                name: "IX_OrderUpdateLog_StaffAccessId_StaffAccessSyncId",
                table: "OrderUpdateLog",
                columns: new[] { "StaffAccessId", "StaffAccessSyncId" });
        }

        /// <inheritdoc />
        private void DownOrderUpdateLog(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its indexes and its foreign keys.
            migrationBuilder.DropTable(
                name: "OrderUpdateLog");
        }
    }
}
