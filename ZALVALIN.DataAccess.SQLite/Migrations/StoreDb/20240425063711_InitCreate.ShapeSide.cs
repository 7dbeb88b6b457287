/*
 * Builds, as one part of the InitCreate migration, the ShapeSide table that pairs a Shape row with
 * a Side row, with an IsActive flag stored as an SQLite INTEGER.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ZALVALIN.DataAccess.SQLite.Migrations.StoreDb
{
    /// <inheritdoc />
    public partial class InitCreate : Migration
    {
        /// <inheritdoc />
        private void UpShapeSide(MigrationBuilder migrationBuilder)
        {
            
            #region [Create Table] 
            // [ShapeSide] 
            migrationBuilder.CreateTable(
                name: "ShapeSide",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    shapeId = table.Column<int>(type: "INTEGER", nullable: false),
                    sideId = table.Column<int>(type: "INTEGER", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // The key is the pair Id plus SyncId, so one Id may repeat with different
                    // SyncId values, and neither column is unique by itself.
                    table.PrimaryKey("PK_ShapeSide", x => new { x.Id, x.SyncId });
                    // Deleting a Shape row deletes every ShapeSide row whose shapeId matches that
                    // Shape's Id.
                    table.ForeignKey(
                        name: "FK_ShapeSide_Shape_shapeId",
                        column: x => x.shapeId,
                        principalTable: "Shape",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting a Side row likewise cascades to its ShapeSide rows through sideId.
                    table.ForeignKey(
                        name: "FK_ShapeSide_Side_sideId",
                        column: x => x.sideId,
                        principalTable: "Side",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });
            #endregion
        }
    }
}
