#nullable disable

using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace ZALVALIN.DataAccess.SQLite.Migrations.StoreDb
{
    /// <inheritdoc />
    [DbContext(typeof(StoreDbContext))]
    [Migration("20240425063711_InitCreate")]
    public partial class InitCreate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "OrderUpdateLog",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: true),
                    ModifiedBy = table.Column<Guid>(type: "TEXT", nullable: true),
                    ModifiedByName = table.Column<string>(type: "TEXT", maxLength: 256, nullable: true),
                    CreatedOn = table.Column<long>(type: "INTEGER", nullable: false),
                    ModifiedOn = table.Column<long>(type: "INTEGER", nullable: false),
                    DisableReason = table.Column<string>(type: "TEXT", maxLength: 1024, nullable: true),
                    OrderType = table.Column<int>(type: "INTEGER", nullable: false),
                    Reason = table.Column<int>(type: "INTEGER", nullable: false),
                    Quantity = table.Column<long>(type: "INTEGER", nullable: false),
                    EventOn = table.Column<long>(type: "INTEGER", nullable: false),
                    ApprovedBy = table.Column<Guid>(type: "TEXT", nullable: true),
                    ApprovedByName = table.Column<string>(type: "TEXT", nullable: true),
                    OrderId = table.Column<Guid>(type: "TEXT", nullable: true),
                    OrderSyncId = table.Column<string>(type: "TEXT", maxLength: 256, nullable: true),
                    itemId = table.Column<Guid>(type: "TEXT", nullable: true),
                    itemSyncId = table.Column<string>(type: "TEXT", maxLength: 256, nullable: true),
                    ManagerStaffAccessId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ManagerStaffAccessSyncId = table.Column<string>(type: "TEXT", maxLength: 256, nullable: true),
                    StaffAccessId = table.Column<Guid>(type: "TEXT", nullable: true),
                    StaffAccessSyncId = table.Column<string>(type: "TEXT", maxLength: 256, nullable: true),
                    IsDisabled = table.Column<bool>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", maxLength: 256, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OrderUpdateLog", x => x.Id);
                    table.ForeignKey(
                        name: "FK_OrderUpdateLog_Item_itemId_itemSyncId",
                        columns: x => new { x.itemId, x.itemSyncId },
                        principalTable: "Item",
                        principalColumns: new[] { "Id", "SyncId" });
                    table.ForeignKey(
                        name: "FK_OrderUpdateLog_Order_OrderId",
                        column: x => x.OrderId,
                        principalTable: "Order",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_OrderUpdateLog_StaffAccesses_ManagerStaffAccessId_ManagerStaffAccessSyncId",
                        columns: x => new { x.ManagerStaffAccessId, x.ManagerStaffAccessSyncId },
                        principalTable: "StaffAccesses",
                        principalColumns: new[] { "Id", "SyncId" });
                    table.ForeignKey(
                        name: "FK_OrderUpdateLog_StaffAccesses_StaffAccessId_StaffAccessSyncId",
                        columns: x => new { x.StaffAccessId, x.StaffAccessSyncId },
                        principalTable: "StaffAccesses",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            migrationBuilder.CreateIndex(
                name: "IX_OrderUpdateLog_CreatedOn",
                table: "OrderUpdateLog",
                column: "CreatedOn",
                unique: true,
                filter: "CreatedOn <> (-1)");

            migrationBuilder.CreateIndex(
                name: "IX_OrderUpdateLog_Id",
                table: "OrderUpdateLog",
                column: "Id",
                unique: true,
                filter: "Id is not null");

            migrationBuilder.CreateIndex(
                name: "IX_OrderUpdateLog_itemId_itemSyncId",
                table: "OrderUpdateLog",
                columns: new[] { "itemId", "itemSyncId" });

            migrationBuilder.CreateIndex(
                name: "IX_OrderUpdateLog_ManagerStaffAccessId_ManagerStaffAccessSyncId",
                table: "OrderUpdateLog",
                columns: new[] { "ManagerStaffAccessId", "ManagerStaffAccessSyncId" });

            migrationBuilder.CreateIndex(
                name: "IX_OrderUpdateLog_modifiedBy",
                table: "OrderUpdateLog",
                column: "ModifiedBy");

            migrationBuilder.CreateIndex(
                name: "IX_OrderUpdateLog_ModifiedOn",
                table: "OrderUpdateLog",
                column: "ModifiedOn");

            migrationBuilder.CreateIndex(
                name: "IX_OrderUpdateLog_OrderId",
                table: "OrderUpdateLog",
                column: "OrderId");

            migrationBuilder.CreateIndex(
                name: "IX_OrderUpdateLog_SyncId",
                table: "OrderUpdateLog",
                column: "SyncId",
                unique: true,
                filter: "SyncId is not null");

            migrationBuilder.CreateIndex(
                name: "IX_OrderUpdateLog_StaffAccessId_StaffAccessSyncId",
                table: "OrderUpdateLog",
                columns: new[] { "StaffAccessId", "StaffAccessSyncId" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "OrderUpdateLog");
        }
    }
}
