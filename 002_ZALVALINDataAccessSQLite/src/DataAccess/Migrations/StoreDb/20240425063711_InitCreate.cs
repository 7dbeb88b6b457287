using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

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
                name: "ItemModifierChoice",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<Guid>(type: "TEXT", nullable: false),
                    modifierId = table.Column<int>(type: "int", nullable: false),
                    modifierSyncId = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ItemModifierChoice", x => new { x.Id, x.SyncId });
                    table.ForeignKey(
                        name: "FK_ItemModifierChoice_ItemModifier_modifierId_modifierSyncId",
                        columns: x => new { x.modifierId, x.modifierSyncId },
                        principalTable: "ItemModifier",
                        principalColumns: new[] { "Id", "SyncId" });
                });
        }
    }
}
