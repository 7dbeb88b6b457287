/*
 * Builds the SQLite table for item modifier choices as one piece of the InitCreate migration's
 * schema, keyed by an Id/SyncId pair and linked to its parent ItemModifier row through the same
 * kind of pair.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ZALVALIN.DataAccess.SQLite.Migrations.StoreDb
{
    /// <inheritdoc />
    public partial class InitCreate : Migration
    {
        /// <inheritdoc />
        private void UpItemModifierChoice(MigrationBuilder migrationBuilder)
        {
            // Booleans are stored as INTEGER and the decimal price as TEXT, because SQLite has no
            // native boolean or decimal type.
            migrationBuilder.CreateTable(
                name: "ItemModifierChoice",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    modifierId = table.Column<int>(type: "INTEGER", nullable: false),
                    modifierSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    name = table.Column<string>(type: "TEXT", nullable: true),
                    isChargeable = table.Column<bool>(type: "INTEGER", nullable: false),
                    price = table.Column<decimal>(type: "TEXT", nullable: false),
                    displayOrder = table.Column<int>(type: "INTEGER", nullable: true),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // With a composite key, the same Id may appear more than once as long as each
                    // row's SyncId differs.
                    table.PrimaryKey("PK_ItemModifierChoice", x => new { x.Id, x.SyncId });
                    // The ItemModifier table must already exist when this runs. Because
                    // modifierSyncId is nullable, SQLite skips the check for rows whose
                    // modifierSyncId is null. No delete action is set here.
                    table.ForeignKey(
                        name: "FK_ItemModifierChoice_ItemModifier_modifierId_modifierSyncId",
                        columns: x => new { x.modifierId, x.modifierSyncId },
                        principalTable: "ItemModifier",
                        principalColumns: new[] { "Id", "SyncId" });
                });
        }
    }
}
