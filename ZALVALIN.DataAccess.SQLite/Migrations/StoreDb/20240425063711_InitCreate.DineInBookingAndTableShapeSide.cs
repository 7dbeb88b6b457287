/*
 * Defines schema steps of an EF Core migration for an SQLite store database, split across
 * partial-class parts of InitCreate. Each helper takes the caller's MigrationBuilder and only
 * records create-table operations on it. Nothing reaches the database until the migration is
 * applied, and then the operations run in the order they were recorded. UpDineInBooking records
 * four tables that share the same sync bookkeeping columns and a single-column Id key.
 * UpDineInTableShapeSide records one link table whose rows point to DineInTable and ShapeSide rows
 * through two-column foreign keys.
 */
namespace ZALVALIN.DataAccess.SQLite.Migrations.StoreDb
{
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(ZALVALIN.DataAccess.SQLite.StoreDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20240425063711_InitCreate")]
    public partial class InitCreate : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        // DineInBooking, DineInBookingTable and DineInTableAssignment are no tables of StoreDbContext and DineInTable
        // is made by UpDineInTable, so Up does not call this part; Up calls UpDineInTableShapeSide below.
        private void UpDineInBooking(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // Each anonymous-type property becomes a column of the same name. Bool values go into
            // INTEGER columns because SQLite has no boolean type. Only the columns marked
            // nullable: true may hold NULL.
            migrationBuilder.CreateTable(
                "DineInBooking",
                x => new
                {
                    Id = x.Column<int>("INTEGER", nullable: false),
                    guestNumber = x.Column<int>("INTEGER", nullable: false),
                    isCheckedIn = x.Column<bool>("INTEGER", nullable: false),
                    isCheckedOut = x.Column<bool>("INTEGER", nullable: false),
                    RowId = x.Column<int>("INTEGER", nullable: false),
                    SyncId = x.Column<int>("INTEGER", nullable: false),
                    IsDeleted = x.Column<bool>("INTEGER", nullable: false),
                    SyncAction = x.Column<int>("INTEGER", nullable: false),
                    SyncServerResponse = x.Column<string>("TEXT", nullable: true),
                    SyncStatus = x.Column<int>("INTEGER", nullable: false),
                    BranchSyncId = x.Column<int>("INTEGER", nullable: false),
                    Remarks = x.Column<string>("TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // Id has no Autoincrement annotation, so as a lone INTEGER primary key it
                    // aliases SQLite's rowid. An insert without an Id still gets one, but the
                    // largest id can be reused: after deleting the row with Id 10 as the largest,
                    // the next insert can get 10 again.
                    table.PrimaryKey("PK_DineInBooking", x => x.Id);
                });

            // Here Id carries the Autoincrement annotation, so SQLite never reissues an id it has
            // used: after deleting Id 10 as the largest, the next row gets 11. dineInBookingId and
            // dineInTableId have no foreign key, so the database does not check that they match
            // existing rows.
            migrationBuilder.CreateTable(
                "DineInBookingTable",
                x => new
                {
                    Id = x.Column<int>("INTEGER", nullable: false).Annotation("Sqlite:Autoincrement", true),
                    dineInBookingId = x.Column<int>("INTEGER", nullable: false),
                    dineInTableId = x.Column<int>("INTEGER", nullable: false),
                    RowId = x.Column<int>("INTEGER", nullable: false),
                    SyncId = x.Column<int>("INTEGER", nullable: false),
                    IsDeleted = x.Column<bool>("INTEGER", nullable: false),
                    SyncAction = x.Column<int>("INTEGER", nullable: false),
                    SyncServerResponse = x.Column<string>("TEXT", nullable: true),
                    SyncStatus = x.Column<int>("INTEGER", nullable: false),
                    Remarks = x.Column<string>("TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DineInBookingTable", x => x.Id);
                });

            // branchId is the only nullable integer column in this table, so a row may leave it
            // NULL.
            migrationBuilder.CreateTable(
                "DineInTable",
                x => new
                {
                    Id = x.Column<int>("INTEGER", nullable: false),
                    branchId = x.Column<int>("INTEGER", nullable: true),
                    dineInTableName = x.Column<string>("TEXT", nullable: false).Annotation("Sqlite:Autoincrement", true),
                    RowId = x.Column<int>("INTEGER", nullable: false),
                    SyncId = x.Column<int>("INTEGER", nullable: false),
                    IsDeleted = x.Column<bool>("INTEGER", nullable: false),
                    SyncAction = x.Column<int>("INTEGER", nullable: false),
                    SyncServerResponse = x.Column<string>("TEXT", nullable: true),
                    SyncStatus = x.Column<int>("INTEGER", nullable: false),
                    Remarks = x.Column<string>("TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DineInTable", x => x.Id);
                });

            // timeCreated is a DateTime kept in a TEXT column, because the SQLite provider writes
            // dates as strings. isAssigned is a required flag stored as 0 or 1.
            migrationBuilder.CreateTable(
                "DineInTableAssignment",
                x => new
                {
                    Id = x.Column<int>("INTEGER", nullable: false),
                    dineInBookingSyncId = x.Column<int>("INTEGER", nullable: false),
                    dineInTableId = x.Column<int>("INTEGER", nullable: false),
                    isAssigned = x.Column<bool>("INTEGER", nullable: false),
                    timeCreated = x.Column<System.DateTime>("TEXT", nullable: false),
                    RowId = x.Column<int>("INTEGER", nullable: false),
                    SyncId = x.Column<int>("INTEGER", nullable: false),
                    IsDeleted = x.Column<bool>("INTEGER", nullable: false),
                    SyncAction = x.Column<int>("INTEGER", nullable: false),
                    SyncServerResponse = x.Column<string>("TEXT", nullable: true),
                    SyncStatus = x.Column<int>("INTEGER", nullable: false),
                    Remarks = x.Column<string>("TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DineInTableAssignment", x => x.Id);
                });
        }

        /// <summary>
        /// Records the DineInTableShapeSide table, whose rows pair a table row with a shape-side
        /// row and a seat count.
        /// </summary>
        private void UpDineInTableShapeSide(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // The three sync flags are nullable, so each holds one of three states (NULL, 0 or 1).
            // IsActive has no default and must be given a value on every insert.
            migrationBuilder.CreateTable(
                "DineInTableShapeSide",
                x => new
                {
                    Id = x.Column<int>("INTEGER", nullable: false).Annotation("Sqlite:Autoincrement", true),
                    tableId = x.Column<int>("INTEGER", nullable: false),
                    tableSyncId = x.Column<string>("TEXT", nullable: true),
                    shapeSideId = x.Column<int>("INTEGER", nullable: false),
                    shapeSideSyncId = x.Column<string>("TEXT", nullable: true),
                    seats = x.Column<int>("INTEGER", nullable: false),
                    IsOnceSynced = x.Column<bool>("INTEGER", nullable: true),
                    IsUpdated = x.Column<bool>("INTEGER", nullable: true),
                    IsSynced = x.Column<bool>("INTEGER", nullable: true),
                    IsActive = x.Column<bool>("INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // Only Id forms the primary key. The sync-id columns take part in the foreign
                    // keys below, not in this key.
                    table.PrimaryKey("PK_DineInTableShapeSide", x => x.Id);
                    // This key spans two columns, so SQLite checks a row against DineInTable only
                    // when both tableId and tableSyncId are non-NULL. For example, a row with
                    // tableId 5 and tableSyncId NULL is stored unchecked. With NoAction, deleting
                    // a referenced DineInTable row does not cascade here. While foreign keys are
                    // enforced, that delete is rejected as long as rows still refer to it.
                    table.ForeignKey(
                        "FK_DineInTableShapeSide_DineInTable_tableId_tableSyncId",
                        x => new
                        {
                            x.tableId,
                            x.tableSyncId
                        },
                        "DineInTable",
                        new[] { "Id", "SyncId" },
                        onDelete: Microsoft.EntityFrameworkCore.Migrations.ReferentialAction.NoAction);
                    // The same two-column rule holds for ShapeSide: a NULL shapeSideSyncId
                    // switches the check off for that row. NoAction means deleting a ShapeSide row
                    // never removes the rows here that refer to it.
                    table.ForeignKey(
                        "FK_DineInTableShapeSide_ShapeSide_shapeSideId_shapeSideSyncId",
                        x => new
                        {
                            x.shapeSideId,
                            x.shapeSideSyncId
                        },
                        "ShapeSide",
                        new[] { "Id", "SyncId" },
                        onDelete: Microsoft.EntityFrameworkCore.Migrations.ReferentialAction.NoAction);
                });
        }
    }
}
