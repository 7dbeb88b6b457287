using ZALVALIN.DataAccess.SQLite.Context;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace ZALVALIN.DataAccess.SQLite.Migrations.StoreDb;

public partial class InitCreate : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.CreateTable(
            name: "ItemModifier",
            constraints: table =>
            {
                table.PrimaryKey("PK_ItemModifier", x => new { x.Id, x.SyncId });
                table.ForeignKey("FK_ItemModifier_Item_itemId_itemSyncId",
                    x => new { x.itemId, x.itemSyncId }, "Item", new[] {"Id", "SyncId"});
            });
    }
}
