/*
 * Queues schema operations on a MigrationBuilder through two private helpers of the InitCreate
 * migration. UpDelivery changes the Quantity column of Delivery in two steps, first without a
 * default value and then with one. UpPizza creates the Pizza table, keyed by Id together with
 * SyncId and linked to Item and PizzaSize through composite foreign keys. Each helper only adds
 * operations to the builder, which applies them in the order they were added.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ZALVALIN.DataAccess.SQLite.Migrations.StoreDb
{
    /// <inheritdoc />
    public partial class InitCreate : Migration
    {
        // Delivery is no table of StoreDbContext, so Up does not call this part; Up calls UpPizza below.
        private void UpDelivery(MigrationBuilder migrationBuilder)
        {
            // Keeps Quantity as a non-null INTEGER, records its old max length of 8, and leaves no
            // default on the column.
            migrationBuilder.AlterColumn<int>(
                name: "Quantity",
                table: "Delivery",
                type: "INTEGER",
                nullable: false,
                oldClrType: typeof(int),
                oldType: "INTEGER",
                oldMaxLength: 8);

            // Runs after the step above on the same column. It sets a default of 1, so a row
            // inserted without a Quantity gets 1, and it drops the old column order annotation of
            // 3.
            migrationBuilder.AlterColumn<int>(
                name: "Quantity",
                table: "Delivery",
                type: "INTEGER",
                nullable: false,
                defaultValue: 1,
                oldClrType: typeof(int),
                oldType: "INTEGER",
                oldMaxLength: 8,
                oldDefaultValue: 1)
                .OldAnnotation("Relational:ColumnOrder", 3);
        }

        /// <summary>
        /// Adds one CreateTable operation whose foreign keys match Item and PizzaSize rows on both
        /// Id and SyncId.
        /// </summary>
        private void UpPizza(MigrationBuilder migrationBuilder)
        {
            // Booleans are declared as INTEGER and the decimal BasePrice as TEXT. The nullable
            // flags decide which columns may be left empty.
            migrationBuilder.CreateTable(
                name: "Pizza",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    itemId = table.Column<int>(type: "INTEGER", nullable: false),
                    PizzaSizeId = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    itemSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    PizzaSizeSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    BasePrice = table.Column<decimal>(type: "TEXT", nullable: false),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsCustomizable = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // The key is the pair Id and SyncId, so two rows may share an Id when their
                    // SyncId values differ.
                    table.PrimaryKey("PK_Pizza", x => new { x.Id, x.SyncId });
                    // Because itemSyncId is nullable, a row with a null itemSyncId is not checked
                    // against Item. NoAction means changes to Item rows are not cascaded to Pizza.
                    table.ForeignKey(
                        name: "FK_Pizza_Item_itemId_itemSyncId",
                        columns: x => new { x.itemId, x.itemSyncId },
                        principalTable: "Item",
                        principalColumns: new[] { "Id", "SyncId" },
                        principalSchema: null,
                        onUpdate: ReferentialAction.NoAction,
                        onDelete: ReferentialAction.NoAction);
                    // Follows the same rules as the Item link, here on PizzaSizeId with the
                    // nullable PizzaSizeSyncId.
                    table.ForeignKey(
                        name: "FK_Pizza_PizzaSize_PizzaSizeId_PizzaSizeSyncId",
                        columns: x => new { x.PizzaSizeId, x.PizzaSizeSyncId },
                        principalTable: "PizzaSize",
                        principalColumns: new[] { "Id", "SyncId" },
                        principalSchema: null,
                        onUpdate: ReferentialAction.NoAction,
                        onDelete: ReferentialAction.NoAction);
                });
        }
    }
}
