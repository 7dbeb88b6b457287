/*
 * Builds the OrderItemModifierChoice table within the InitCreate migration's upward step. Each row
 * records which modifier and choice were picked, by both integer id and text sync id, with the
 * unit price and chargeable flag stored on the row. Constraints then tie each row to its catalog
 * modifier and choice through composite keys, and to its owning order item modifier, which is the
 * only link that cascades deletes.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ZALVALIN.DataAccess.SQLite.Migrations.StoreDb
{
    public partial class InitCreate : Migration
    {
        /// <inheritdoc />
        private void UpOrderItemModifierChoice(MigrationBuilder migrationBuilder)
        {
            // Decimal and DateTime columns are stored as SQLite TEXT, since SQLite has no native
            // decimal or date type.
            migrationBuilder.CreateTable(
                name: "OrderItemModifierChoice",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ModifierId = table.Column<int>(type: "INTEGER", nullable: false),
                    ModifierSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    ModifierChoiceId = table.Column<int>(type: "INTEGER", nullable: false),
                    ModifierChoiceSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    UnitPrice = table.Column<decimal>(type: "TEXT", nullable: false),
                    IsChargeable = table.Column<bool>(type: "INTEGER", nullable: false),
                    isActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    CreatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    OrderItemModifierId = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // The Sqlite:Autoincrement annotation on Id means SQLite never reuses the ids
                    // of deleted rows.
                    table.PrimaryKey("PK_OrderItemModifierChoice", x => x.Id);
                    // The key pairs Id with SyncId, and ModifierSyncId may be null; SQLite skips
                    // the check for any row where it is null. NoAction blocks deleting or rekeying
                    // a referenced modifier while order rows still point at it.
                    table.ForeignKey(
                        name: "FK_OrderItemModifierChoice_ItemModifier_ModifierId_ModifierSyncId",
                        columns: x => new { x.ModifierId, x.ModifierSyncId },
                        principalTable: "ItemModifier",
                        principalColumns: new[] { "Id", "SyncId" },
                        onUpdate: ReferentialAction.NoAction,
                        onDelete: ReferentialAction.NoAction);
                    // The same composite, null-skipping rule applies to the chosen item modifier
                    // choice.
                    table.ForeignKey(
                        name: "FK_OrderItemModifierChoice_ItemModifierChoice_ModifierChoiceId_ModifierChoiceSyncId",
                        columns: x => new { x.ModifierChoiceId, x.ModifierChoiceSyncId },
                        principalTable: "ItemModifierChoice",
                        principalColumns: new[] { "Id", "SyncId" },
                        onUpdate: ReferentialAction.NoAction,
                        onDelete: ReferentialAction.NoAction);
                    // Deleting an order item modifier also removes its choice rows.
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
