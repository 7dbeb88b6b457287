/*
 * Part of the InitCreate EF Core migration that creates the SQLite table OrderItemWasteReason,
 * which stores a quantity change with its void reason, comments and waste flag, linked to an
 * ItemVoidReason row and an OrderUpdateLog row.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using ZALVALIN.DataAccess.SQLite;

#nullable disable

namespace ZALVALIN.DataAccess.SQLite.Migrations.StoreDb
{
    public partial class InitCreate : Migration
    {
        /// <summary>
        /// Private to the partial InitCreate class, so it can be called only from inside that
        /// migration.
        /// </summary>
        private void UpOrderItemWasteReason(MigrationBuilder migrationBuilder)
        {
            // SQLite stores the bool IsWaste as INTEGER and CreateOn as TEXT.
            migrationBuilder.CreateTable(
                name: "OrderItemWasteReason",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ItemVoidReasonId = table.Column<int>(type: "INTEGER", nullable: false),
                    ItemVoidReasonSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    VoidReasonComments = table.Column<string>(type: "TEXT", nullable: true),
                    IsWaste = table.Column<bool>(type: "INTEGER", nullable: false),
                    WastedQunatity = table.Column<int>(type: "INTEGER", nullable: false),
                    OldQuantity = table.Column<int>(type: "INTEGER", nullable: false),
                    CurrentQuantity = table.Column<int>(type: "INTEGER", nullable: false),
                    OrderUpdateLogId = table.Column<int>(type: "INTEGER", nullable: false),
                    CreateOn = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OrderItemWasteReason", x => x.Id);
                    // This is a composite key on Id and SyncId. ItemVoidReasonSyncId is nullable,
                    // so SQLite does not check the reference when that column is NULL. No onDelete
                    // is passed, so the builder's default applies instead of a cascade.
                    table.ForeignKey(
                        name: "FK_OrderItemWasteReason_ItemVoidReason_ItemVoidReasonId_ItemVoidReasonSyncId",
                        columns: x => new { x.ItemVoidReasonId, x.ItemVoidReasonSyncId },
                        principalTable: "ItemVoidReason",
                        principalColumns: new[] { "Id", "SyncId" });
                    // With Cascade, deleting an OrderUpdateLog row also deletes its waste-reason
                    // rows.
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
