using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ZALVALIN.DataAccess.SQLite.Migrations.StoreDb
{
    public partial class InitCreate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "OrderItemModifierChoice",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ModifierId = table.Column<long>(type: "INTEGER", nullable: false),
                    ModifierSyncId = table.Column<long>(type: "INTEGER", nullable: false),
                    ModifierChoiceId = table.Column<long>(type: "INTEGER", nullable: false),
                    ModifierChoiceSyncId = table.Column<long>(type: "INTEGER", nullable: false),
                    Charge = table.Column<decimal>(type: "TEXT", nullable: false),
                    LastSyncLogId = table.Column<long>(type: "INTEGER", nullable: false),
                    IsDirty = table.Column<bool>(type: "INTEGER", nullable: true, defaultValue: true),
                    DirtyAction = table.Column<int>(type: "INTEGER", nullable: true, defaultValue: 2),
                    OrderItemModifierId = table.Column<long>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OrderItemModifierChoice", x => x.Id);
                    table.ForeignKey(
                        name: "FK_OrderItemModifierChoice_ItemModifier_ModifierId_ModifierSyncId",
                        columns: x => new { x.ModifierId, x.ModifierSyncId },
                        principalTable: "ItemModifier",
                        principalColumns: new[] { "Id", "SyncId" },
                        onUpdate: ReferentialAction.NoAction,
                        onDelete: ReferentialAction.NoAction);
                    table.ForeignKey(
                        name: "FK_OrderItemModifierChoice_ItemModifierChoice_ModifierChoiceId_ModifierChoiceSyncId",
                        columns: x => new { x.ModifierChoiceId, x.ModifierChoiceSyncId },
                        principalTable: "ItemModifierChoice",
                        principalColumns: new[] { "Id", "SyncId" },
                        onUpdate: ReferentialAction.NoAction,
                        onDelete: ReferentialAction.NoAction);
                    table.ForeignKey(
                        name: "FK_OrderItemModifierChoice_OrderItemModifier_OrderItemModifierId",
                        column: x => x.OrderItemModifierId,
                        principalTable: "OrderItemModifier",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });
        }
    }
}
