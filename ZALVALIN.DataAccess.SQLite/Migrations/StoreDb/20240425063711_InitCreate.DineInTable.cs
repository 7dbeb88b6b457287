/*
 * Builds the SQLite "DineInTable" table for the InitCreate migration, keyed by the pair Id and
 * SyncId and linked to its table group and to a shape.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using ZALVALIN.DataAccess.SQLite;

#nullable disable

namespace ZALVALIN.DataAccess.SQLite.Migrations.StoreDb
{
    public partial class InitCreate : Migration
    {
        /// <inheritdoc />
        private void UpDineInTable(MigrationBuilder migrationBuilder)
        {
// SQLite has no boolean type, so the flag columns are stored as INTEGER. Only IsActive is
// required.
migrationBuilder.CreateTable(
    name: "DineInTable",
    columns: table => new
    {
        Id = table.Column<int>(type: "INTEGER", nullable: false)
            .Annotation("Sqlite:Autoincrement", true),
        SyncId = table.Column<string>(type: "TEXT", nullable: false),
        shapeId = table.Column<int>(type: "INTEGER", nullable: false),
        groupId = table.Column<int>(type: "INTEGER", nullable: false),
        groupSyncId = table.Column<string>(type: "TEXT", nullable: true),
        name = table.Column<string>(type: "TEXT", nullable: true),
        seats = table.Column<int>(type: "INTEGER", nullable: false),
        description = table.Column<string>(type: "TEXT", nullable: true),
        displayOrder = table.Column<int>(type: "INTEGER", nullable: false),
        IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
        IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
        IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
        IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
    },
    constraints: table =>
    {
        // A row is unique by the pair, so two rows may share an Id if their SyncId differs.
        table.PrimaryKey("PK_DineInTable", x => new { x.Id, x.SyncId });
        // No delete action is given here, so deleting a group does not remove its tables. When
        // groupSyncId is NULL, SQLite does not check this key.
        table.ForeignKey(
            name: "FK_DineInTable_DineInTableGroup_groupId_groupSyncId",
            columns: x => new { x.groupId, x.groupSyncId },
            principalTable: "DineInTableGroup",
            principalColumns: new[] { "Id", "SyncId" });
        // Cascade means deleting a Shape row also deletes every dine-in table that uses it.
        table.ForeignKey(
            name: "FK_DineInTable_Shape_shapeId",
            column: x => x.shapeId,
            principalTable: "Shape",
            principalColumn: "Id",
            onDelete: ReferentialAction.Cascade);
    });
        }

    }
}
