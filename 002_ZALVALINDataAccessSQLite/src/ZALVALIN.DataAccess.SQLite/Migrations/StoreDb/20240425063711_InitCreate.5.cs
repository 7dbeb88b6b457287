using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using ZALVALIN.DataAccess.SQLite;

#nullable disable

namespace ZALVALIN.DataAccess.SQLite.Migrations.StoreDb
{
    [DbContext(typeof(StoreDbContext))]
    [Migration("20240425063711_InitCreate")]
    public partial class InitCreate : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "OrderItemWasteReason",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    ItemVoidReasonId = table.Column<Guid>(type: "TEXT", nullable: false),
                    ItemVoidReasonSyncId = table.Column<long>(type: "INTEGER", nullable: false),
                    OrderUpdateLogId = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OrderItemWasteReason", x => x.Id);
                    table.ForeignKey(
                        name: "FK_OrderItemWasteReason_ItemVoidReason_ItemVoidReasonId_ItemVoidReasonSyncId",
                        columns: x => new { x.ItemVoidReasonId, x.ItemVoidReasonSyncId },
                        principalTable: "ItemVoidReason",
                        principalColumns: new[] { "Id", "SyncId" });
                    table.ForeignKey(
                        name: "FK_OrderItemWasteReason_OrderUpdateLog_OrderUpdateLogId",
                        column: x => x.OrderUpdateLogId,
                        principalTable: "OrderUpdateLog",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });
        }
    }
}
