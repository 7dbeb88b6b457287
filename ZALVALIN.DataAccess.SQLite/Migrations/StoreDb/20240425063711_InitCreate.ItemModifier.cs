/*
 * Defines the SQLite schema for the ItemModifier table as one private step of the partial
 * InitCreate migration, so it takes effect only when other code in that class calls it with the
 * migration's builder.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace ZALVALIN.DataAccess.SQLite.Migrations.StoreDb;

public partial class InitCreate : Migration
{
    /// <inheritdoc />
    private void UpItemModifier(MigrationBuilder migrationBuilder)
    {
        // Boolean columns use the INTEGER storage type because SQLite has no separate boolean
        // type.
        migrationBuilder.CreateTable(
            name: "ItemModifier",
            columns: table => new
            {
                Id = table.Column<int>(type: "INTEGER", nullable: false),
                SyncId = table.Column<string>(type: "TEXT", nullable: false),
                itemId = table.Column<int>(type: "INTEGER", nullable: false),
                itemSyncId = table.Column<string>(type: "TEXT", nullable: true),
                name = table.Column<string>(type: "TEXT", nullable: true),
                modifierTypeId = table.Column<int>(type: "INTEGER", nullable: false),
                modifierTypeName = table.Column<string>(type: "TEXT", nullable: true),
                minSelectionRequired = table.Column<int>(type: "INTEGER", nullable: false),
                maxSelectionRequired = table.Column<int>(type: "INTEGER", nullable: false),
                displayOrder = table.Column<int>(type: "INTEGER", nullable: true),
                IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
            },
            constraints: table =>
            {
                // The key combines Id and SyncId, so one Id can repeat across rows as long as each
                // pairs with a different SyncId.
                table.PrimaryKey("PK_ItemModifier", x => new { x.Id, x.SyncId });
                // The link matches Item's composite Id and SyncId key; since itemSyncId is
                // nullable, SQLite skips the check for rows where it is NULL, and no delete action
                // is set.
                table.ForeignKey("FK_ItemModifier_Item_itemId_itemSyncId",
                    x => new { x.itemId, x.itemSyncId }, "Item", new[] {"Id", "SyncId"});
            });
    }
}
