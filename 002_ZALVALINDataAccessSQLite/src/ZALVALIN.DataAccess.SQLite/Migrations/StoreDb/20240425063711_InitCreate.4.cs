using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ZALVALIN.DataAccess.SQLite.Migrations.StoreDb
{
    /// <inheritdoc />
    public partial class InitCreate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AlterColumn<int>(
                name: "Quantity",
                table: "Delivery",
                type: "INTEGER",
                nullable: false,
                oldClrType: typeof(int),
                oldType: "INTEGER",
                oldMaxLength: 8);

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

            migrationBuilder.CreateTable(
                name: "Pizza",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", maxLength: 32, nullable: false),
                    itemId = table.Column<long>(type: "INTEGER", maxLength: 32, nullable: false),
                    PizzaSizeId = table.Column<long>(type: "INTEGER", maxLength: 32, nullable: false),
                    SyncId = table.Column<long>(type: "INTEGER", maxLength: 32, nullable: false, defaultValue: 0L),
                    ModifiedDate = table.Column<string>(type: "TEXT", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    Comment = table.Column<string>(type: "TEXT", maxLength: 120, nullable: false, defaultValue: ""),
                    itemSyncId = table.Column<long>(type: "INTEGER", nullable: false, defaultValue: 0L),
                    PizzaSizeSyncId = table.Column<long>(type: "INTEGER", nullable: false, defaultValue: 0L),
                    PizzaPrice = table.Column<decimal>(type: "TEXT", maxLength: 16, nullable: false),
                    PromoName = table.Column<string>(type: "TEXT", maxLength: 32, nullable: false, defaultValue: ""),
                    Price = table.Column<decimal>(type: "TEXT", maxLength: 16, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Pizza", x => new { x.Id, x.SyncId });
                    table.ForeignKey(
                        name: "FK_Pizza_Item_itemId_itemSyncId",
                        columns: x => new { x.itemId, x.itemSyncId },
                        principalTable: "Item",
                        principalColumns: new[] { "Id", "SyncId" },
                        principalSchema: null,
                        onUpdate: ReferentialAction.NoAction,
                        onDelete: ReferentialAction.NoAction);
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
