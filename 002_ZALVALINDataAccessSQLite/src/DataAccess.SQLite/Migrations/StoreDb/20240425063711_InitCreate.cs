using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using ZALVALIN.DataAccess.SQLite;

#nullable disable

namespace ZALVALIN.DataAccess.SQLite.Migrations.StoreDb
{
    [DbContext(typeof(StoreDbContext))]
    [Migration("20240425063711_InitCreate")]
    public partial class InitCreate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
migrationBuilder.CreateTable(
    name: "DineInTable",
    columns: table => new
    {
        Id = table.Column<int>(type: "INTEGER", nullable: false)
            .Annotation("Sqlite:Autoincrement", true),
        SyncId = table.Column<Guid>(type: "TEXT", nullable: false),
        shapeId = table.Column<int>(type: "INTEGER", nullable: false),
        groupId = table.Column<int>(type: "INTEGER", nullable: true),
        groupSyncId = table.Column<Guid>(type: "TEXT", nullable: true)
    },
    constraints: table =>
    {
        table.PrimaryKey("PK_DineInTable", x => new { x.Id, x.SyncId });
        table.ForeignKey(
            name: "FK_DineInTable_DineInTableGroup_groupId_groupSyncId",
            columns: x => new { x.groupId, x.groupSyncId },
            principalTable: "DineInTableGroup",
            principalColumns: new[] { "Id", "SyncId" });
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
