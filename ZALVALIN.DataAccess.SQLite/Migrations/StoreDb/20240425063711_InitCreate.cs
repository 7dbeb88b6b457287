/*
 * Builds the store's SQLite schema in a single Up pass. Each table is created after the tables its
 * foreign keys name, and the UpXxx helpers are called at the point where later statements start to
 * rely on them. Many tables carry a composite (Id, SyncId) key and are referenced through
 * Id/SyncId column pairs, while most others use one Id marked for SQLite AUTOINCREMENT and are
 * referenced by that Id alone. All foreign-key indexes come last, once every table exists. Types
 * follow the SQLite provider: int and bool go to INTEGER; string, decimal, DateTime and TimeSpan
 * go to TEXT.
 */
using System;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ZALVALIN.DataAccess.SQLite.Migrations.StoreDb
{
    // Up of InitCreate: the pieces' tables (UpXxx) and the tables, keys and indexes of StoreDbContext that no piece makes.
    public partial class InitCreate
    {
        /// <inheritdoc />
        public override IModel TargetModel => new StoreDbContextModelSnapshot().Model;

        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // CustomerInfo uses a single Id rather than the Id/SyncId pair, so
            // CustomerDeliveryAddress and OrderDeliveryInfo refer to it by Id alone. The
            // Sqlite:Autoincrement annotation makes the column INTEGER PRIMARY KEY AUTOINCREMENT,
            // so SQLite never reuses an Id: if rows 1 to 3 are inserted and row 3 is deleted, the
            // next insert still gets 4.
            migrationBuilder.CreateTable(
                name: "CustomerInfo",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    firstName = table.Column<string>(type: "TEXT", nullable: true),
                    lastName = table.Column<string>(type: "TEXT", nullable: true),
                    email = table.Column<string>(type: "TEXT", nullable: true),
                    phone = table.Column<string>(type: "TEXT", nullable: true),
                    notes = table.Column<string>(type: "TEXT", nullable: true),
                    createdOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    isActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CustomerInfo", x => x.Id);
                });

            // DineInTableGroup is the first table keyed by Id plus a required SyncId text. Id has
            // no Autoincrement annotation, and the same Id may appear twice as long as the SyncId
            // differs. IsOnceSynced, IsUpdated and IsSynced are nullable, so each can hold NULL, 0
            // or 1.
            migrationBuilder.CreateTable(
                name: "DineInTableGroup",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    name = table.Column<string>(type: "TEXT", nullable: true),
                    displayOrder = table.Column<int>(type: "INTEGER", nullable: false),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // With the composite key, Id 7 with SyncId "a" and Id 7 with SyncId "b" are
                    // two distinct rows, and a lookup or a foreign key must supply both values to
                    // name one of them.
                    table.PrimaryKey("PK_DineInTableGroup", x => new { x.Id, x.SyncId });
                });

            // Discount stores RateTypeId together with a RateType text and a Symbol copy, and no
            // foreign key ties RateTypeId to another table here. Rate is a decimal kept as TEXT,
            // which preserves its digits exactly. StartTime and EndTime are nullable TimeSpan
            // values, also in TEXT.
            migrationBuilder.CreateTable(
                name: "Discount",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    Code = table.Column<string>(type: "TEXT", nullable: true),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    DiscountTypeId = table.Column<int>(type: "INTEGER", nullable: false),
                    DiscountLevelId = table.Column<int>(type: "INTEGER", nullable: false),
                    RateTypeId = table.Column<int>(type: "INTEGER", nullable: false),
                    RateType = table.Column<string>(type: "TEXT", nullable: true),
                    Symbol = table.Column<string>(type: "TEXT", nullable: true),
                    Rate = table.Column<decimal>(type: "TEXT", nullable: false),
                    StartTime = table.Column<TimeSpan>(type: "TEXT", nullable: true),
                    EndTime = table.Column<TimeSpan>(type: "TEXT", nullable: true),
                    DisplayOrder = table.Column<int>(type: "INTEGER", nullable: false),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // DiscountAccessLevel, OrderDiscount and OrderItemDiscount all point at this
                    // key with DiscountId/DiscountSyncId pairs.
                    table.PrimaryKey("PK_Discount", x => new { x.Id, x.SyncId });
                });

            // Feature has the same column layout as DineInTableGroup, and DineInTableFeature
            // further down links its rows to dine-in tables.
            migrationBuilder.CreateTable(
                name: "Feature",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    name = table.Column<string>(type: "TEXT", nullable: true),
                    displayOrder = table.Column<int>(type: "INTEGER", nullable: false),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Feature", x => new { x.Id, x.SyncId });
                });

            // ItemGroupTypes differs from its neighbours: it has a single autoincrement Id, and
            // both isActive and displayOrder are nullable. ItemGroups.typeId references this Id
            // with cascade delete, so removing a type removes its groups.
            migrationBuilder.CreateTable(
                name: "ItemGroupTypes",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    name = table.Column<string>(type: "TEXT", nullable: true),
                    isActive = table.Column<bool>(type: "INTEGER", nullable: true),
                    displayOrder = table.Column<int>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ItemGroupTypes", x => x.Id);
                });

            // ItemVoidReason has the composite key but none of the IsOnceSynced/IsUpdated/IsSynced
            // flags, and its displayOrder is required. OrderItemWasteReason is later indexed on
            // ItemVoidReasonId and ItemVoidReasonSyncId columns.
            migrationBuilder.CreateTable(
                name: "ItemVoidReason",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    displayOrder = table.Column<int>(type: "INTEGER", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ItemVoidReason", x => new { x.Id, x.SyncId });
                });

            // PizzaSize is the principal for ToppingsSize, ToppingsDetail and OrderToppingsDetail,
            // each of which refers to it through a PizzaSizeId/PizzaSizeSyncId pair. Slices is a
            // required integer.
            migrationBuilder.CreateTable(
                name: "PizzaSize",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    Slices = table.Column<int>(type: "INTEGER", nullable: false),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    DisplayOrder = table.Column<int>(type: "INTEGER", nullable: false),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PizzaSize", x => new { x.Id, x.SyncId });
                });

            // ItemPrinter references Printer rows through printerId and printerSyncId. typeId is a
            // required integer with no foreign key. isDefault is nullable and carries no unique
            // rule, so the schema puts no limit on how many rows are marked default.
            migrationBuilder.CreateTable(
                name: "Printer",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    name = table.Column<string>(type: "TEXT", nullable: true),
                    isDefault = table.Column<bool>(type: "INTEGER", nullable: true),
                    iPAddress = table.Column<string>(type: "TEXT", nullable: true),
                    typeId = table.Column<int>(type: "INTEGER", nullable: false),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Printer", x => new { x.Id, x.SyncId });
                });

            // Shape has a single Id with no SyncId and no Autoincrement annotation. Without
            // AUTOINCREMENT, SQLite gives no guarantee against reusing an Id after the largest row
            // is deleted. The DineInTable shapeId index and the ShapeSide shapeId index refer back
            // to this single-column key.
            migrationBuilder.CreateTable(
                name: "Shape",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    name = table.Column<string>(type: "TEXT", nullable: true),
                    displayOrder = table.Column<int>(type: "INTEGER", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Shape", x => x.Id);
                });

            // Side matches Shape column for column, and ShapeSide is later indexed on its sideId
            // column.
            migrationBuilder.CreateTable(
                name: "Side",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    name = table.Column<string>(type: "TEXT", nullable: true),
                    displayOrder = table.Column<int>(type: "INTEGER", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Side", x => x.Id);
                });

            // Stations keeps a local and a server UDID and IP on each row. PosModuleId and StoreId
            // are required integers and StoreSyncId is nullable text, none of them with a foreign
            // key. StaffAccesses refers to this table through its LogInStation pair, and Order
            // through its Station and LockedOnStation pairs.
            migrationBuilder.CreateTable(
                name: "Stations",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    ModuleName = table.Column<string>(type: "TEXT", nullable: true),
                    UDID = table.Column<string>(type: "TEXT", nullable: true),
                    ServerUDID = table.Column<string>(type: "TEXT", nullable: true),
                    PosModuleId = table.Column<int>(type: "INTEGER", nullable: false),
                    IP = table.Column<string>(type: "TEXT", nullable: true),
                    serverIP = table.Column<string>(type: "TEXT", nullable: true),
                    StoreId = table.Column<int>(type: "INTEGER", nullable: false),
                    StoreSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    isServer = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Stations", x => new { x.Id, x.SyncId });
                });

            // Stores is the table StoreConfiguration names, with the (Id, SyncId) key that
            // EntityConfiguration adds. Category, Cuisine, Indrustry and Style are stored as free
            // text, not as foreign keys, and openTime and closeTime are required TimeSpan values
            // kept in TEXT.
            migrationBuilder.CreateTable(
                name: "Stores",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    name = table.Column<string>(type: "TEXT", nullable: true),
                    Address = table.Column<string>(type: "TEXT", nullable: true),
                    City = table.Column<string>(type: "TEXT", nullable: true),
                    State = table.Column<string>(type: "TEXT", nullable: true),
                    PostalCode = table.Column<string>(type: "TEXT", nullable: true),
                    EmailAddress = table.Column<string>(type: "TEXT", nullable: true),
                    Phone = table.Column<string>(type: "TEXT", nullable: true),
                    WebsiteAddress = table.Column<string>(type: "TEXT", nullable: true),
                    Category = table.Column<string>(type: "TEXT", nullable: true),
                    Cuisine = table.Column<string>(type: "TEXT", nullable: true),
                    Indrustry = table.Column<string>(type: "TEXT", nullable: true),
                    Style = table.Column<string>(type: "TEXT", nullable: true),
                    openTime = table.Column<TimeSpan>(type: "TEXT", nullable: false),
                    closeTime = table.Column<TimeSpan>(type: "TEXT", nullable: false),
                    about = table.Column<string>(type: "TEXT", nullable: true),
                    logo = table.Column<string>(type: "TEXT", nullable: true),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Stores", x => new { x.Id, x.SyncId });
                });

            // StoreTax keeps RateTypeId as nullable TEXT, while Discount keeps it as a required
            // INTEGER, so code moving a rate type between the two has to convert it. ItemTax and
            // OrderTax point at this table through taxId/taxSyncId and TaxId/TaxSyncId.
            migrationBuilder.CreateTable(
                name: "StoreTax",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    RateTypeId = table.Column<string>(type: "TEXT", nullable: true),
                    RateType = table.Column<string>(type: "TEXT", nullable: true),
                    Symbol = table.Column<string>(type: "TEXT", nullable: true),
                    Rate = table.Column<decimal>(type: "TEXT", nullable: false),
                    DisplayOrder = table.Column<int>(type: "INTEGER", nullable: false),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_StoreTax", x => new { x.Id, x.SyncId });
                });

            // SyncDetails holds only an autoincrement Id and a required AvailableWhen timestamp in
            // TEXT, and it has no foreign keys.
            migrationBuilder.CreateTable(
                name: "SyncDetails",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    AvailableWhen = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SyncDetails", x => x.Id);
                });

            // ToppingsGroup carries required IsMultiSelect and IsRequired flags and a Background
            // text, and Toppings refers to it through GroupId/GroupSyncId.
            migrationBuilder.CreateTable(
                name: "ToppingsGroup",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    IsMultiSelect = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsRequired = table.Column<bool>(type: "INTEGER", nullable: false),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    Background = table.Column<string>(type: "TEXT", nullable: true),
                    DisplayOrder = table.Column<int>(type: "INTEGER", nullable: false),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ToppingsGroup", x => new { x.Id, x.SyncId });
                });

            // CustomerDeliveryAddress refers to CustomerInfo through a nullable CustomerId, so an
            // address can exist with no customer. deliveryCharges and driverCompensation are
            // required decimals, while latitude and longitude are kept as text.
            migrationBuilder.CreateTable(
                name: "CustomerDeliveryAddress",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    latitude = table.Column<string>(type: "TEXT", nullable: true),
                    longitude = table.Column<string>(type: "TEXT", nullable: true),
                    address = table.Column<string>(type: "TEXT", nullable: true),
                    remarks = table.Column<string>(type: "TEXT", nullable: true),
                    deliveryCharges = table.Column<decimal>(type: "TEXT", nullable: false),
                    driverCompensation = table.Column<decimal>(type: "TEXT", nullable: false),
                    CustomerId = table.Column<int>(type: "INTEGER", nullable: true),
                    createdOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    isActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CustomerDeliveryAddress", x => x.Id);
                    // No onDelete is given, so the action is NO ACTION: while foreign keys are
                    // enforced, deleting a CustomerInfo row fails if any address still points at
                    // it.
                    table.ForeignKey(
                        name: "FK_CustomerDeliveryAddress_CustomerInfo_CustomerId",
                        column: x => x.CustomerId,
                        principalTable: "CustomerInfo",
                        principalColumn: "Id");
                });

            // DiscountAccessLevel has its own autoincrement Id and no SyncId, yet it keeps the
            // sync flags, and it points at Discount with a DiscountId/DiscountSyncId pair.
            migrationBuilder.CreateTable(
                name: "DiscountAccessLevel",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    DiscountId = table.Column<int>(type: "INTEGER", nullable: false),
                    DiscountSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    LevelId = table.Column<int>(type: "INTEGER", nullable: false),
                    Level = table.Column<string>(type: "TEXT", nullable: true),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DiscountAccessLevel", x => x.Id);
                    // DiscountSyncId is nullable, and a composite foreign key with any NULL column
                    // is not checked. A row with DiscountId 3 and DiscountSyncId NULL is therefore
                    // accepted even if no Discount 3 exists. The same holds for the other
                    // Id/SyncId foreign keys below whose SyncId column is nullable.
                    table.ForeignKey(
                        name: "FK_DiscountAccessLevel_Discount_DiscountId_DiscountSyncId",
                        columns: x => new { x.DiscountId, x.DiscountSyncId },
                        principalTable: "Discount",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // ItemGroups combines the composite key with a cascading foreign key on typeId. Its
            // displayOrder is nullable, unlike the required displayOrder of DineInTableGroup and
            // Feature, and normalizedName is a separate column kept next to name.
            migrationBuilder.CreateTable(
                name: "ItemGroups",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    name = table.Column<string>(type: "TEXT", nullable: true),
                    normalizedName = table.Column<string>(type: "TEXT", nullable: true),
                    displayOrder = table.Column<int>(type: "INTEGER", nullable: true),
                    ImagePath = table.Column<string>(type: "TEXT", nullable: true),
                    itemsBackground = table.Column<string>(type: "TEXT", nullable: true),
                    typeId = table.Column<int>(type: "INTEGER", nullable: false),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ItemGroups", x => new { x.Id, x.SyncId });
                    // Deleting an ItemGroups type cascades to its groups. That group delete is
                    // then refused under NO ACTION if an Item row still references the group with
                    // a non-NULL groupSyncId.
                    table.ForeignKey(
                        name: "FK_ItemGroups_ItemGroupTypes_typeId",
                        column: x => x.typeId,
                        principalTable: "ItemGroupTypes",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // ToppingsSize belongs to a PizzaSize. ToppingsDetail and OrderToppingsDetail refer to
            // it with nullable ToppingsSizeId/ToppingsSizeSyncId pairs.
            migrationBuilder.CreateTable(
                name: "ToppingsSize",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    DisplayOrder = table.Column<int>(type: "INTEGER", nullable: false),
                    PizzaSizeId = table.Column<int>(type: "INTEGER", nullable: false),
                    PizzaSizeSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ToppingsSize", x => new { x.Id, x.SyncId });
                    table.ForeignKey(
                        name: "FK_ToppingsSize_PizzaSize_PizzaSizeId_PizzaSizeSyncId",
                        columns: x => new { x.PizzaSizeId, x.PizzaSizeSyncId },
                        principalTable: "PizzaSize",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // This call sits before DineInTableFeature and Order, whose foreign keys name
            // DineInTable, and well before the IX_DineInTable indexes at the end.
            UpDineInTable(migrationBuilder);
            // The IX_ShapeSide indexes near the end name a ShapeSide table with shapeId and sideId
            // columns, and that table must exist by the time they run.
            UpShapeSide(migrationBuilder);

            // StaffAccesses is referenced by many tables below: cash drawers, bank, cash-in,
            // clock-in and shift logs, sync dismissals, and several order tables. Login state
            // (IsLogin, LogInOn and the LogInStation pair) lives on the staff row itself.
            // LevelId/Level and DesignationId/Designation each pair an id with a text copy, and
            // neither has a foreign key.
            migrationBuilder.CreateTable(
                name: "StaffAccesses",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    FirstName = table.Column<string>(type: "TEXT", nullable: true),
                    LastName = table.Column<string>(type: "TEXT", nullable: true),
                    passCode = table.Column<string>(type: "TEXT", nullable: true),
                    ClockDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    InTime = table.Column<TimeSpan>(type: "TEXT", nullable: true),
                    OutTime = table.Column<TimeSpan>(type: "TEXT", nullable: true),
                    IsCashier = table.Column<bool>(type: "INTEGER", nullable: true),
                    CanUseStaffBank = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsDriver = table.Column<bool>(type: "INTEGER", nullable: true),
                    isHost = table.Column<bool>(type: "INTEGER", nullable: true),
                    LevelId = table.Column<int>(type: "INTEGER", nullable: false),
                    Level = table.Column<string>(type: "TEXT", nullable: true),
                    DesignationId = table.Column<int>(type: "INTEGER", nullable: false),
                    Designation = table.Column<string>(type: "TEXT", nullable: true),
                    IsClockInRequired = table.Column<bool>(type: "INTEGER", nullable: true),
                    profilePic = table.Column<string>(type: "TEXT", nullable: true),
                    IsLogin = table.Column<bool>(type: "INTEGER", nullable: false),
                    LogInOn = table.Column<DateTime>(type: "TEXT", nullable: true),
                    LogInStationId = table.Column<int>(type: "INTEGER", nullable: true),
                    LogInStationSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_StaffAccesses", x => new { x.Id, x.SyncId });
                    // LogInStationId and LogInStationSyncId are both nullable, so a staff row with
                    // no station recorded passes this constraint.
                    table.ForeignKey(
                        name: "FK_StaffAccesses_Stations_LogInStationId_LogInStationSyncId",
                        columns: x => new { x.LogInStationId, x.LogInStationSyncId },
                        principalTable: "Stations",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // Toppings belongs to a ToppingsGroup. SizeTypeId is a nullable integer with no
            // foreign key, and IsNoTopping is a required flag stored beside the name.
            migrationBuilder.CreateTable(
                name: "Toppings",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    GroupId = table.Column<int>(type: "INTEGER", nullable: false),
                    GroupSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    SizeTypeId = table.Column<int>(type: "INTEGER", nullable: true),
                    IsNoTopping = table.Column<bool>(type: "INTEGER", nullable: false),
                    DisplayOrder = table.Column<int>(type: "INTEGER", nullable: false),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Toppings", x => new { x.Id, x.SyncId });
                    // GroupId is required but GroupSyncId is nullable, so the check against
                    // ToppingsGroup only runs once GroupSyncId is filled in.
                    table.ForeignKey(
                        name: "FK_Toppings_ToppingsGroup_GroupId_GroupSyncId",
                        columns: x => new { x.GroupId, x.GroupSyncId },
                        principalTable: "ToppingsGroup",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // Item is referenced by Combo, the measurement tables, ItemPrice, ItemPriceSchedule,
            // ItemPrinter, ItemTax, OrderItem, OrderItemTax and OrderToppingsDetail through its
            // (Id, SyncId). typeId/typeName and measurementTypeId/measurementTypeName each pair an
            // id with a text copy and have no foreign key. groupId is required while groupSyncId
            // is nullable.
            migrationBuilder.CreateTable(
                name: "Item",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    groupId = table.Column<int>(type: "INTEGER", nullable: false),
                    groupSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    name = table.Column<string>(type: "TEXT", nullable: true),
                    isTaxable = table.Column<bool>(type: "INTEGER", nullable: true),
                    displayOrder = table.Column<int>(type: "INTEGER", nullable: true),
                    typeId = table.Column<int>(type: "INTEGER", nullable: false),
                    typeName = table.Column<string>(type: "TEXT", nullable: true),
                    isPacked = table.Column<bool>(type: "INTEGER", nullable: true),
                    measurementTypeId = table.Column<int>(type: "INTEGER", nullable: false),
                    measurementTypeName = table.Column<string>(type: "TEXT", nullable: true),
                    cookingTime = table.Column<TimeSpan>(type: "TEXT", nullable: true),
                    packingServingTime = table.Column<TimeSpan>(type: "TEXT", nullable: true),
                    recipeIngrediants = table.Column<string>(type: "TEXT", nullable: true),
                    additionalInfo = table.Column<string>(type: "TEXT", nullable: true),
                    itemCode = table.Column<string>(type: "TEXT", nullable: true),
                    isDiscounted = table.Column<bool>(type: "INTEGER", nullable: true),
                    ImagePath = table.Column<string>(type: "TEXT", nullable: true),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Item", x => new { x.Id, x.SyncId });
                    // No onDelete is given, so under NO ACTION an ItemGroups row can't be deleted
                    // while an Item row references it with both columns set.
                    table.ForeignKey(
                        name: "FK_Item_ItemGroups_groupId_groupSyncId",
                        columns: x => new { x.groupId, x.groupSyncId },
                        principalTable: "ItemGroups",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // DineInTableFeature links DineInTable and Feature and has its own autoincrement Id.
            // Both foreign-key pairs are indexed but not unique, so the same table and feature
            // link can be stored more than once.
            migrationBuilder.CreateTable(
                name: "DineInTableFeature",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    tableId = table.Column<int>(type: "INTEGER", nullable: false),
                    tableSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    featureId = table.Column<int>(type: "INTEGER", nullable: false),
                    featureSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DineInTableFeature", x => x.Id);
                    // tableSyncId is nullable, so a link row whose tableSyncId is NULL is not
                    // checked against DineInTable.
                    table.ForeignKey(
                        name: "FK_DineInTableFeature_DineInTable_tableId_tableSyncId",
                        columns: x => new { x.tableId, x.tableSyncId },
                        principalTable: "DineInTable",
                        principalColumns: new[] { "Id", "SyncId" });
                    // Feature is referenced through its own Id/SyncId pair, and a NULL
                    // featureSyncId skips this check in the same way.
                    table.ForeignKey(
                        name: "FK_DineInTableFeature_Feature_featureId_featureSyncId",
                        columns: x => new { x.featureId, x.featureSyncId },
                        principalTable: "Feature",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // The IX_DineInTableShapeSide indexes near the end name a DineInTableShapeSide table
            // with tableId/tableSyncId and shapeSideId/shapeSideSyncId columns, and that table
            // must exist before they run.
            UpDineInTableShapeSide(migrationBuilder);

            // CashDrawers ties each drawer to a StaffAccesses row through AccessId/AccessSyncId.
            // StaffCashInLogs later refers to a drawer through cashDrawerId/cashDrawerSyncId.
            migrationBuilder.CreateTable(
                name: "CashDrawers",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    name = table.Column<string>(type: "TEXT", nullable: true),
                    AccessId = table.Column<int>(type: "INTEGER", nullable: false),
                    AccessSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CashDrawers", x => new { x.Id, x.SyncId });
                    table.ForeignKey(
                        name: "FK_CashDrawers_StaffAccesses_AccessId_AccessSyncId",
                        columns: x => new { x.AccessId, x.AccessSyncId },
                        principalTable: "StaffAccesses",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // Order has a single autoincrement Id, so the order tables below point at it with a
            // plain OrderId, while its own references to staff, stations and the dine-in table use
            // Id/SyncId pairs. Sync state is kept on the order row (IsSynced, SyncDate,
            // SyncTryCount, SyncError, IsManualSync) rather than in the IsOnceSynced/IsUpdated
            // flags other tables use. The totals, gratuity and RoundOff are decimals in TEXT.
            // OrderType, OrderStatus, GratuityRateType and LockTypeId are plain integers with no
            // table behind them here.
            migrationBuilder.CreateTable(
                name: "Order",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    OrderType = table.Column<int>(type: "INTEGER", nullable: false),
                    OrderNo = table.Column<string>(type: "TEXT", nullable: true),
                    OrderDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    OrderStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    Guests = table.Column<string>(type: "TEXT", nullable: true),
                    TableNo = table.Column<string>(type: "TEXT", nullable: true),
                    TableId = table.Column<int>(type: "INTEGER", nullable: true),
                    TableSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    StaffAccessId = table.Column<int>(type: "INTEGER", nullable: false),
                    StaffAccessSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    SubTotal = table.Column<decimal>(type: "TEXT", nullable: false),
                    Discount = table.Column<decimal>(type: "TEXT", nullable: false),
                    Tax = table.Column<decimal>(type: "TEXT", nullable: false),
                    Total = table.Column<decimal>(type: "TEXT", nullable: false),
                    CreatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    TotalRecieved = table.Column<decimal>(type: "TEXT", nullable: true),
                    SettledOn = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Gratuity = table.Column<decimal>(type: "TEXT", nullable: true),
                    GratuityRate = table.Column<decimal>(type: "TEXT", nullable: true),
                    GratuityRateType = table.Column<int>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: false),
                    SyncDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    SyncTryCount = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncError = table.Column<string>(type: "TEXT", nullable: true),
                    IsManualSync = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsCustInfoSkiped = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsWalkIn = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsPrinted = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsPrintCancelled = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsRePrinted = table.Column<bool>(type: "INTEGER", nullable: false),
                    RePrintCount = table.Column<int>(type: "INTEGER", nullable: false),
                    IsPrintable = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsOnline = table.Column<bool>(type: "INTEGER", nullable: false),
                    RoundOff = table.Column<decimal>(type: "TEXT", nullable: true),
                    SettledBy = table.Column<int>(type: "INTEGER", nullable: true),
                    SettledBySync = table.Column<string>(type: "TEXT", nullable: true),
                    BalanceReturn = table.Column<decimal>(type: "TEXT", nullable: true),
                    StationId = table.Column<int>(type: "INTEGER", nullable: true),
                    StationSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    IsLocked = table.Column<bool>(type: "INTEGER", nullable: false),
                    LockTypeId = table.Column<int>(type: "INTEGER", nullable: true),
                    LockedByStaffId = table.Column<int>(type: "INTEGER", nullable: true),
                    LockedByStaffSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    LockedOn = table.Column<DateTime>(type: "TEXT", nullable: true),
                    LockedOnStationId = table.Column<int>(type: "INTEGER", nullable: true),
                    LockedOnStationSyncId = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Order", x => x.Id);
                    // TableId and TableSyncId are both nullable, so an order with no table passes
                    // this check.
                    table.ForeignKey(
                        name: "FK_Order_DineInTable_TableId_TableSyncId",
                        columns: x => new { x.TableId, x.TableSyncId },
                        principalTable: "DineInTable",
                        principalColumns: new[] { "Id", "SyncId" });
                    // LockedByStaffId, LockedOn and LockedOnStationId are all nullable. Whenever
                    // the staff or station pair holds a NULL, its foreign key is not checked.
                    table.ForeignKey(
                        name: "FK_Order_StaffAccesses_LockedByStaffId_LockedByStaffSyncId",
                        columns: x => new { x.LockedByStaffId, x.LockedByStaffSyncId },
                        principalTable: "StaffAccesses",
                        principalColumns: new[] { "Id", "SyncId" });
                    // The SettledBy pair's sync column is named SettledBySync, without the usual
                    // Id suffix, and code or indexes must use that spelling as it stands.
                    table.ForeignKey(
                        name: "FK_Order_StaffAccesses_SettledBy_SettledBySync",
                        columns: x => new { x.SettledBy, x.SettledBySync },
                        principalTable: "StaffAccesses",
                        principalColumns: new[] { "Id", "SyncId" });
                    // StaffAccessId is required but StaffAccessSyncId is nullable, so this check
                    // runs only once the SyncId is filled in.
                    table.ForeignKey(
                        name: "FK_Order_StaffAccesses_StaffAccessId_StaffAccessSyncId",
                        columns: x => new { x.StaffAccessId, x.StaffAccessSyncId },
                        principalTable: "StaffAccesses",
                        principalColumns: new[] { "Id", "SyncId" });
                    // Order holds two separate station references, LockedOnStation and Station,
                    // each with its own constraint and its own index at the end.
                    table.ForeignKey(
                        name: "FK_Order_Stations_LockedOnStationId_LockedOnStationSyncId",
                        columns: x => new { x.LockedOnStationId, x.LockedOnStationSyncId },
                        principalTable: "Stations",
                        principalColumns: new[] { "Id", "SyncId" });
                    table.ForeignKey(
                        name: "FK_Order_Stations_StationId_StationSyncId",
                        columns: x => new { x.StationId, x.StationSyncId },
                        principalTable: "Stations",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // StaffBankLogs records Amount, CashInHand and ShortAmount as required decimals.
            // providedBy is a plain integer with no foreign key, so only the AccessId/AccessSyncId
            // pair is tied to StaffAccesses.
            migrationBuilder.CreateTable(
                name: "StaffBankLogs",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    InDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    InTime = table.Column<TimeSpan>(type: "TEXT", nullable: true),
                    OutTime = table.Column<TimeSpan>(type: "TEXT", nullable: true),
                    Amount = table.Column<decimal>(type: "TEXT", nullable: false),
                    CashInHand = table.Column<decimal>(type: "TEXT", nullable: false),
                    providedBy = table.Column<int>(type: "INTEGER", nullable: false),
                    ShortAmount = table.Column<decimal>(type: "TEXT", nullable: false),
                    ShortReason = table.Column<string>(type: "TEXT", nullable: true),
                    AccessId = table.Column<int>(type: "INTEGER", nullable: false),
                    AccessSyncId = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_StaffBankLogs", x => x.Id);
                    table.ForeignKey(
                        name: "FK_StaffBankLogs_StaffAccesses_AccessId_AccessSyncId",
                        columns: x => new { x.AccessId, x.AccessSyncId },
                        principalTable: "StaffAccesses",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // StaffClockInLogs has a required ClockDate and nullable InTime and OutTime per row.
            // StaffAccesses also carries ClockDate, InTime and OutTime columns on the staff row
            // itself.
            migrationBuilder.CreateTable(
                name: "StaffClockInLogs",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ClockDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    InTime = table.Column<TimeSpan>(type: "TEXT", nullable: true),
                    OutTime = table.Column<TimeSpan>(type: "TEXT", nullable: true),
                    AccessId = table.Column<int>(type: "INTEGER", nullable: false),
                    AccessSyncId = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_StaffClockInLogs", x => x.Id);
                    table.ForeignKey(
                        name: "FK_StaffClockInLogs_StaffAccesses_AccessId_AccessSyncId",
                        columns: x => new { x.AccessId, x.AccessSyncId },
                        principalTable: "StaffAccesses",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // StoreShiftLog has the same shape as the clock-in log, with a ShiftDate and nullable
            // OpenTime and CloseTime, and it is tied to a StaffAccesses row.
            migrationBuilder.CreateTable(
                name: "StoreShiftLog",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ShiftDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    OpenTime = table.Column<TimeSpan>(type: "TEXT", nullable: true),
                    CloseTime = table.Column<TimeSpan>(type: "TEXT", nullable: true),
                    AccessId = table.Column<int>(type: "INTEGER", nullable: false),
                    AccessSyncId = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_StoreShiftLog", x => x.Id);
                    table.ForeignKey(
                        name: "FK_StoreShiftLog_StaffAccesses_AccessId_AccessSyncId",
                        columns: x => new { x.AccessId, x.AccessSyncId },
                        principalTable: "StaffAccesses",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // SyncDismissDetails stores a DismissedWhen time and a required DismissForMinutes
            // count, linked to a StaffAccesses row.
            migrationBuilder.CreateTable(
                name: "SyncDismissDetails",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    DismissedWhen = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DismissForMinutes = table.Column<int>(type: "INTEGER", nullable: false),
                    StaffAccessId = table.Column<int>(type: "INTEGER", nullable: false),
                    StaffAccessSyncId = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SyncDismissDetails", x => x.Id);
                    table.ForeignKey(
                        name: "FK_SyncDismissDetails_StaffAccesses_StaffAccessId_StaffAccessSyncId",
                        columns: x => new { x.StaffAccessId, x.StaffAccessSyncId },
                        principalTable: "StaffAccesses",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // Each ToppingsDetail row joins a Toppings row and a PizzaSize row, and optionally a
            // ToppingsSize row, to a required UnitPrice. CrustAreaId is a nullable integer with no
            // foreign key.
            migrationBuilder.CreateTable(
                name: "ToppingsDetail",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    ToppingsId = table.Column<int>(type: "INTEGER", nullable: false),
                    ToppingsSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    PizzaSizeId = table.Column<int>(type: "INTEGER", nullable: false),
                    PizzaSizeSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    ToppingsSizeId = table.Column<int>(type: "INTEGER", nullable: true),
                    ToppingsSizeSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    CrustAreaId = table.Column<int>(type: "INTEGER", nullable: true),
                    UnitPrice = table.Column<decimal>(type: "TEXT", nullable: false),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ToppingsDetail", x => new { x.Id, x.SyncId });
                    table.ForeignKey(
                        name: "FK_ToppingsDetail_PizzaSize_PizzaSizeId_PizzaSizeSyncId",
                        columns: x => new { x.PizzaSizeId, x.PizzaSizeSyncId },
                        principalTable: "PizzaSize",
                        principalColumns: new[] { "Id", "SyncId" });
                    // ToppingsSizeId itself is nullable, unlike PizzaSizeId and ToppingsId, so a
                    // detail row need not name a topping size.
                    table.ForeignKey(
                        name: "FK_ToppingsDetail_ToppingsSize_ToppingsSizeId_ToppingsSizeSyncId",
                        columns: x => new { x.ToppingsSizeId, x.ToppingsSizeSyncId },
                        principalTable: "ToppingsSize",
                        principalColumns: new[] { "Id", "SyncId" });
                    table.ForeignKey(
                        name: "FK_ToppingsDetail_Toppings_ToppingsId_ToppingsSyncId",
                        columns: x => new { x.ToppingsId, x.ToppingsSyncId },
                        principalTable: "Toppings",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // Combo references an Item and holds quantity, the measurementType and measurementId
            // texts, and a required UnitPrice. It uses a lowercase isActive and has no sync flags.
            migrationBuilder.CreateTable(
                name: "Combo",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    itemId = table.Column<int>(type: "INTEGER", nullable: false),
                    itemSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    quantity = table.Column<int>(type: "INTEGER", nullable: true),
                    measurementType = table.Column<string>(type: "TEXT", nullable: true),
                    measurementId = table.Column<string>(type: "TEXT", nullable: true),
                    UnitPrice = table.Column<decimal>(type: "TEXT", nullable: false),
                    isActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Combo", x => new { x.Id, x.SyncId });
                    // itemSyncId is nullable, so a combo row with a NULL itemSyncId is not checked
                    // against Item.
                    table.ForeignKey(
                        name: "FK_Combo_Item_itemId_itemSyncId",
                        columns: x => new { x.itemId, x.itemSyncId },
                        principalTable: "Item",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // ItemMeasurementTypeNumber holds nullable number and unitPrice decimals per Item,
            // plus a free-text identifier.
            migrationBuilder.CreateTable(
                name: "ItemMeasurementTypeNumber",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    itemId = table.Column<int>(type: "INTEGER", nullable: false),
                    itemSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    number = table.Column<decimal>(type: "TEXT", nullable: true),
                    unitPrice = table.Column<decimal>(type: "TEXT", nullable: true),
                    identifier = table.Column<string>(type: "TEXT", nullable: true),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ItemMeasurementTypeNumber", x => new { x.Id, x.SyncId });
                    table.ForeignKey(
                        name: "FK_ItemMeasurementTypeNumber_Item_itemId_itemSyncId",
                        columns: x => new { x.itemId, x.itemSyncId },
                        principalTable: "Item",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // This CreateTable passes no constraints argument, so the table starts with no primary
            // key and no foreign key. UpItemMeasurementTypeScaleKeys runs right after it, and the
            // itemId/itemSyncId index is added near the end.
            migrationBuilder.CreateTable(
                name: "ItemMeasurementTypeScale",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    itemId = table.Column<int>(type: "INTEGER", nullable: false),
                    itemSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    scaleId = table.Column<string>(type: "TEXT", nullable: true),
                    scale = table.Column<string>(type: "TEXT", nullable: true),
                    unitPrice = table.Column<decimal>(type: "TEXT", nullable: true),
                    identifier = table.Column<string>(type: "TEXT", nullable: true),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                });

            // Kept directly after the ItemMeasurementTypeScale CreateTable so that its work on
            // that table happens before anything else touches it.
            UpItemMeasurementTypeScaleKeys(migrationBuilder);
            // These helper calls come after Item exists. The IX_ItemMeasurementTypeSize and
            // IX_ItemMeasurementTypeWeight indexes at the end name itemId/itemSyncId columns on
            // those tables.
            UpItemMeasurementTypeSize(migrationBuilder);
            UpItemMeasurementTypeWeight(migrationBuilder);
            // The IX_ItemModifier index at the end names itemId/itemSyncId, and this call stays
            // ahead of UpItemModifierChoice, whose index names modifierId/modifierSyncId.
            UpItemModifier(migrationBuilder);

            // ItemPrice holds a nullable unitPrice per Item. Only (Id, SyncId) is unique, so
            // several price rows may name the same item.
            migrationBuilder.CreateTable(
                name: "ItemPrice",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    itemId = table.Column<int>(type: "INTEGER", nullable: false),
                    itemSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    unitPrice = table.Column<decimal>(type: "TEXT", nullable: true),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ItemPrice", x => new { x.Id, x.SyncId });
                    table.ForeignKey(
                        name: "FK_ItemPrice_Item_itemId_itemSyncId",
                        columns: x => new { x.itemId, x.itemSyncId },
                        principalTable: "Item",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // ItemPriceSchedule narrows a price by optional SizeId, measurementTypeSyncId and
            // dayId and by a startTime and endTime window, with an optional priceNote. It has
            // IsActive but no sync flags. The schema puts no check on the window, so an end
            // earlier than the start is stored as given.
            migrationBuilder.CreateTable(
                name: "ItemPriceSchedule",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    itemId = table.Column<int>(type: "INTEGER", nullable: false),
                    itemSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    SizeId = table.Column<int>(type: "INTEGER", nullable: true),
                    measurementTypeSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    dayId = table.Column<int>(type: "INTEGER", nullable: true),
                    startTime = table.Column<TimeSpan>(type: "TEXT", nullable: true),
                    endTime = table.Column<TimeSpan>(type: "TEXT", nullable: true),
                    unitPrice = table.Column<decimal>(type: "TEXT", nullable: true),
                    priceNote = table.Column<string>(type: "TEXT", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ItemPriceSchedule", x => new { x.Id, x.SyncId });
                    table.ForeignKey(
                        name: "FK_ItemPriceSchedule_Item_itemId_itemSyncId",
                        columns: x => new { x.itemId, x.itemSyncId },
                        principalTable: "Item",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // ItemPrinter links an Item to a Printer and also copies printerName and iPAddress
            // into its own row. Nothing here updates those copies when the Printer row changes.
            migrationBuilder.CreateTable(
                name: "ItemPrinter",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    printerName = table.Column<string>(type: "TEXT", nullable: true),
                    iPAddress = table.Column<string>(type: "TEXT", nullable: true),
                    itemId = table.Column<int>(type: "INTEGER", nullable: false),
                    itemSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    printerId = table.Column<int>(type: "INTEGER", nullable: false),
                    printerSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ItemPrinter", x => new { x.Id, x.SyncId });
                    table.ForeignKey(
                        name: "FK_ItemPrinter_Item_itemId_itemSyncId",
                        columns: x => new { x.itemId, x.itemSyncId },
                        principalTable: "Item",
                        principalColumns: new[] { "Id", "SyncId" });
                    // The Printer pair, like the Item pair, has a nullable SyncId, so either check
                    // is skipped while its SyncId is NULL.
                    table.ForeignKey(
                        name: "FK_ItemPrinter_Printer_printerId_printerSyncId",
                        columns: x => new { x.printerId, x.printerSyncId },
                        principalTable: "Printer",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // ItemTax links an Item to a StoreTax and keeps copies of taxName, the rate type and
            // Symbol, plus a nullable rate. taxRateTypeId is a required integer here, while
            // StoreTax.RateTypeId is nullable text.
            migrationBuilder.CreateTable(
                name: "ItemTax",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    itemId = table.Column<int>(type: "INTEGER", nullable: false),
                    itemSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    taxId = table.Column<int>(type: "INTEGER", nullable: false),
                    taxSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    taxName = table.Column<string>(type: "TEXT", nullable: true),
                    taxRateTypeId = table.Column<int>(type: "INTEGER", nullable: false),
                    taxRateType = table.Column<string>(type: "TEXT", nullable: true),
                    Symbol = table.Column<string>(type: "TEXT", nullable: true),
                    rate = table.Column<decimal>(type: "TEXT", nullable: true),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ItemTax", x => new { x.Id, x.SyncId });
                    table.ForeignKey(
                        name: "FK_ItemTax_Item_itemId_itemSyncId",
                        columns: x => new { x.itemId, x.itemSyncId },
                        principalTable: "Item",
                        principalColumns: new[] { "Id", "SyncId" });
                    // taxId is required but taxSyncId is nullable, so the link to StoreTax is
                    // checked only when both are set.
                    table.ForeignKey(
                        name: "FK_ItemTax_StoreTax_taxId_taxSyncId",
                        columns: x => new { x.taxId, x.taxSyncId },
                        principalTable: "StoreTax",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // Called after Item and PizzaSize exist. The IX_Pizza indexes at the end name
            // itemId/itemSyncId and PizzaSizeId/PizzaSizeSyncId on a Pizza table.
            UpPizza(migrationBuilder);

            // StaffCashInLogs ties each entry both to a CashDrawers row and to a StaffAccesses
            // row, so it is created after CashDrawers.
            migrationBuilder.CreateTable(
                name: "StaffCashInLogs",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    InDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    InTime = table.Column<TimeSpan>(type: "TEXT", nullable: true),
                    OutTime = table.Column<TimeSpan>(type: "TEXT", nullable: true),
                    Amount = table.Column<decimal>(type: "TEXT", nullable: false),
                    CashInHand = table.Column<decimal>(type: "TEXT", nullable: false),
                    ShortAmount = table.Column<decimal>(type: "TEXT", nullable: false),
                    ShortReason = table.Column<string>(type: "TEXT", nullable: true),
                    cashDrawerId = table.Column<int>(type: "INTEGER", nullable: false),
                    cashDrawerSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    AccessId = table.Column<int>(type: "INTEGER", nullable: false),
                    AccessSyncId = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_StaffCashInLogs", x => x.Id);
                    // A NULL cashDrawerSyncId skips this check, even though cashDrawerId is
                    // required.
                    table.ForeignKey(
                        name: "FK_StaffCashInLogs_CashDrawers_cashDrawerId_cashDrawerSyncId",
                        columns: x => new { x.cashDrawerId, x.cashDrawerSyncId },
                        principalTable: "CashDrawers",
                        principalColumns: new[] { "Id", "SyncId" });
                    table.ForeignKey(
                        name: "FK_StaffCashInLogs_StaffAccesses_AccessId_AccessSyncId",
                        columns: x => new { x.AccessId, x.AccessSyncId },
                        principalTable: "StaffAccesses",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // OrderDeliveryInfo joins an order to a customer and a delivery address, all by single
            // Id and all nullable. Because OrderDeliveryInfoConfiguration makes it a one-to-one
            // dependent of Order, IX_OrderDeliveryInfo_OrderId is created unique near the end.
            migrationBuilder.CreateTable(
                name: "OrderDeliveryInfo",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    OrderId = table.Column<int>(type: "INTEGER", nullable: true),
                    CustomerId = table.Column<int>(type: "INTEGER", nullable: true),
                    DeliveryAddressId = table.Column<int>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OrderDeliveryInfo", x => x.Id);
                    // DeliveryAddressId and CustomerId take no onDelete, so under NO ACTION an
                    // address or customer still named by a delivery row can't be deleted.
                    table.ForeignKey(
                        name: "FK_OrderDeliveryInfo_CustomerDeliveryAddress_DeliveryAddressId",
                        column: x => x.DeliveryAddressId,
                        principalTable: "CustomerDeliveryAddress",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_OrderDeliveryInfo_CustomerInfo_CustomerId",
                        column: x => x.CustomerId,
                        principalTable: "CustomerInfo",
                        principalColumn: "Id");
                    // This cascade matches DeleteBehavior.Cascade in
                    // OrderDeliveryInfoConfiguration: deleting an Order deletes its delivery row.
                    table.ForeignKey(
                        name: "FK_OrderDeliveryInfo_Order_OrderId",
                        column: x => x.OrderId,
                        principalTable: "Order",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // OrderDiscount attaches a discount to an order through OrderId, while
            // OrderItemDiscount below uses OrderItemId. It records the Discount used, the staff
            // row that applied it, and the RateTypeId, Rate and Amount.
            migrationBuilder.CreateTable(
                name: "OrderDiscount",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    OrderId = table.Column<int>(type: "INTEGER", nullable: false),
                    DiscountId = table.Column<int>(type: "INTEGER", nullable: false),
                    DiscountSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    AccessId = table.Column<int>(type: "INTEGER", nullable: false),
                    AccessSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    RateTypeId = table.Column<int>(type: "INTEGER", nullable: false),
                    Rate = table.Column<decimal>(type: "TEXT", nullable: false),
                    Amount = table.Column<decimal>(type: "TEXT", nullable: false),
                    isActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    CreatedOn = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OrderDiscount", x => x.Id);
                    // DiscountSyncId is nullable, so the Discount reference is only checked when
                    // it is set.
                    table.ForeignKey(
                        name: "FK_OrderDiscount_Discount_DiscountId_DiscountSyncId",
                        columns: x => new { x.DiscountId, x.DiscountSyncId },
                        principalTable: "Discount",
                        principalColumns: new[] { "Id", "SyncId" });
                    // Every table below that carries a plain OrderId (OrderHistory, OrderItem,
                    // OrderItemTax, OrderPayment, OrderTax, OrderTransferLog and SyncLog) cascades
                    // from Order the same way this one does, so deleting an Order removes their
                    // rows too.
                    table.ForeignKey(
                        name: "FK_OrderDiscount_Order_OrderId",
                        column: x => x.OrderId,
                        principalTable: "Order",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_OrderDiscount_StaffAccesses_AccessId_AccessSyncId",
                        columns: x => new { x.AccessId, x.AccessSyncId },
                        principalTable: "StaffAccesses",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // Each OrderHistory row holds an OrderStatus integer, the StaffAccesses pair and a
            // CreatedOn time for one order.
            migrationBuilder.CreateTable(
                name: "OrderHistory",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    OrderId = table.Column<int>(type: "INTEGER", nullable: false),
                    StaffAccessId = table.Column<int>(type: "INTEGER", nullable: false),
                    StaffAccessSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    OrderStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    CreatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OrderHistory", x => x.Id);
                    table.ForeignKey(
                        name: "FK_OrderHistory_Order_OrderId",
                        column: x => x.OrderId,
                        principalTable: "Order",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_OrderHistory_StaffAccesses_StaffAccessId_StaffAccessSyncId",
                        columns: x => new { x.StaffAccessId, x.StaffAccessSyncId },
                        principalTable: "StaffAccesses",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // OrderItem is a line of an order. Quantity, QuantityOld, ModificationType, UnitPrice,
            // Discount, OrderDiscount, Price and InclusivePrice are all stored columns with no
            // formula in the schema, so the code writing a line sets each amount itself.
            // meaurementType keeps that spelling as its column name. SizeId/SizeSyncId has no
            // foreign key.
            migrationBuilder.CreateTable(
                name: "OrderItem",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    OrderId = table.Column<int>(type: "INTEGER", nullable: false),
                    itemId = table.Column<int>(type: "INTEGER", nullable: false),
                    itemSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    itemType = table.Column<int>(type: "INTEGER", nullable: false),
                    meaurementType = table.Column<int>(type: "INTEGER", nullable: false),
                    SizeId = table.Column<int>(type: "INTEGER", nullable: true),
                    SizeSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    Quantity = table.Column<int>(type: "INTEGER", nullable: false),
                    QuantityOld = table.Column<int>(type: "INTEGER", nullable: false),
                    ModificationType = table.Column<int>(type: "INTEGER", nullable: false),
                    Unit = table.Column<decimal>(type: "TEXT", nullable: true),
                    hasWaste = table.Column<bool>(type: "INTEGER", nullable: false),
                    UnitPrice = table.Column<decimal>(type: "TEXT", nullable: false),
                    Discount = table.Column<decimal>(type: "TEXT", nullable: false),
                    OrderDiscount = table.Column<decimal>(type: "TEXT", nullable: false),
                    Price = table.Column<decimal>(type: "TEXT", nullable: false),
                    InclusivePrice = table.Column<decimal>(type: "TEXT", nullable: false),
                    Comments = table.Column<string>(type: "TEXT", nullable: true),
                    Seats = table.Column<string>(type: "TEXT", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    CreatedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    AddedOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    IsPrintable = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsPrinted = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OrderItem", x => x.Id);
                    // itemSyncId is nullable, so a line with a NULL itemSyncId is not checked
                    // against Item.
                    table.ForeignKey(
                        name: "FK_OrderItem_Item_itemId_itemSyncId",
                        columns: x => new { x.itemId, x.itemSyncId },
                        principalTable: "Item",
                        principalColumns: new[] { "Id", "SyncId" });
                    // Deleting an Order cascades here, and OrderItemDiscount and
                    // OrderToppingsDetail cascade in turn from OrderItem. For example, deleting an
                    // order with 2 lines that each carry 1 item discount removes 2 OrderItem rows
                    // and 2 OrderItemDiscount rows.
                    table.ForeignKey(
                        name: "FK_OrderItem_Order_OrderId",
                        column: x => x.OrderId,
                        principalTable: "Order",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // OrderItemTax references Order and Item but not OrderItem, so its rows are tied to an
            // item within an order rather than to one specific line. TaxId/TaxSyncId has no
            // foreign key here.
            migrationBuilder.CreateTable(
                name: "OrderItemTax",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    OrderId = table.Column<int>(type: "INTEGER", nullable: false),
                    ItemId = table.Column<int>(type: "INTEGER", nullable: false),
                    ItemSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    TaxId = table.Column<int>(type: "INTEGER", nullable: false),
                    TaxSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    RateType = table.Column<int>(type: "INTEGER", nullable: false),
                    Rate = table.Column<decimal>(type: "TEXT", nullable: false),
                    isActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    CreatedOn = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OrderItemTax", x => x.Id);
                    table.ForeignKey(
                        name: "FK_OrderItemTax_Item_ItemId_ItemSyncId",
                        columns: x => new { x.ItemId, x.ItemSyncId },
                        principalTable: "Item",
                        principalColumns: new[] { "Id", "SyncId" });
                    table.ForeignKey(
                        name: "FK_OrderItemTax_Order_OrderId",
                        column: x => x.OrderId,
                        principalTable: "Order",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // OrderPayment keeps one row per payment with an integer paymentMode, an Amount and an
            // ActualSale, so an order paid in two modes has two rows.
            migrationBuilder.CreateTable(
                name: "OrderPayment",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    OrderId = table.Column<int>(type: "INTEGER", nullable: false),
                    paymentMode = table.Column<int>(type: "INTEGER", nullable: false),
                    Amount = table.Column<decimal>(type: "TEXT", nullable: false),
                    ActualSale = table.Column<decimal>(type: "TEXT", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OrderPayment", x => x.Id);
                    table.ForeignKey(
                        name: "FK_OrderPayment_Order_OrderId",
                        column: x => x.OrderId,
                        principalTable: "Order",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // OrderTax holds a Name copy and an Amount per tax for an order, and it cascades from
            // Order.
            migrationBuilder.CreateTable(
                name: "OrderTax",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    OrderId = table.Column<int>(type: "INTEGER", nullable: false),
                    TaxId = table.Column<int>(type: "INTEGER", nullable: false),
                    TaxSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    Amount = table.Column<decimal>(type: "TEXT", nullable: false),
                    isActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    CreatedOn = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OrderTax", x => x.Id);
                    table.ForeignKey(
                        name: "FK_OrderTax_Order_OrderId",
                        column: x => x.OrderId,
                        principalTable: "Order",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // TaxSyncId is nullable, so this StoreTax check is skipped while it is NULL.
                    table.ForeignKey(
                        name: "FK_OrderTax_StoreTax_TaxId_TaxSyncId",
                        columns: x => new { x.TaxId, x.TaxSyncId },
                        principalTable: "StoreTax",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // OrderTransferLog has two foreign keys into StaffAccesses, TransferBy and TransferTo,
            // each with its own index at the end and a nullable SyncId column.
            migrationBuilder.CreateTable(
                name: "OrderTransferLog",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    OrderId = table.Column<int>(type: "INTEGER", nullable: false),
                    TransferById = table.Column<int>(type: "INTEGER", nullable: false),
                    TransferBySyncId = table.Column<string>(type: "TEXT", nullable: true),
                    TransferToId = table.Column<int>(type: "INTEGER", nullable: false),
                    TransferToSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    TransferReason = table.Column<string>(type: "TEXT", nullable: true),
                    TransferOn = table.Column<DateTime>(type: "TEXT", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OrderTransferLog", x => x.Id);
                    table.ForeignKey(
                        name: "FK_OrderTransferLog_Order_OrderId",
                        column: x => x.OrderId,
                        principalTable: "Order",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_OrderTransferLog_StaffAccesses_TransferById_TransferBySyncId",
                        columns: x => new { x.TransferById, x.TransferBySyncId },
                        principalTable: "StaffAccesses",
                        principalColumns: new[] { "Id", "SyncId" });
                    table.ForeignKey(
                        name: "FK_OrderTransferLog_StaffAccesses_TransferToId_TransferToSyncId",
                        columns: x => new { x.TransferToId, x.TransferToSyncId },
                        principalTable: "StaffAccesses",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // Runs after Order and OrderItem exist. The OrderItemWasteReason index at the end
            // names an OrderUpdateLogId column, and UpOrderItemWasteReason is called after this
            // one.
            UpOrderUpdateLog(migrationBuilder);

            // SyncLog holds entries for an order with SyncDate and IsManualSync, the same fields
            // Order keeps on its own row, and it cascades from Order.
            migrationBuilder.CreateTable(
                name: "SyncLog",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    OrderId = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    IsManualSync = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SyncLog", x => x.Id);
                    table.ForeignKey(
                        name: "FK_SyncLog_Order_OrderId",
                        column: x => x.OrderId,
                        principalTable: "Order",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // PizzaToppings passes PizzaToppingsConstraints as its constraints callback instead of
            // an inline lambda, so its key and any foreign keys are declared there. The
            // IX_PizzaToppings indexes at the end cover itemId/itemSyncId and
            // ToppingsDetailId/ToppingsDetailSyncId.
            migrationBuilder.CreateTable(
                name: "PizzaToppings",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SyncId = table.Column<string>(type: "TEXT", nullable: false),
                    itemId = table.Column<int>(type: "INTEGER", nullable: false),
                    itemSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    ToppingsDetailId = table.Column<int>(type: "INTEGER", nullable: false),
                    ToppingsDetailSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    IsOnceSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsUpdated = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSynced = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: PizzaToppingsConstraints);

            // Called after UpItemModifier. The IX_ItemModifierChoice index at the end names
            // modifierId/modifierSyncId on ItemModifierChoice.
            UpItemModifierChoice(migrationBuilder);

            // OrderItemDiscount has the same columns as OrderDiscount except that it hangs off an
            // OrderItem through OrderItemId, so it is created after OrderItem.
            migrationBuilder.CreateTable(
                name: "OrderItemDiscount",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    DiscountId = table.Column<int>(type: "INTEGER", nullable: false),
                    DiscountSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    AccessId = table.Column<int>(type: "INTEGER", nullable: false),
                    AccessSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    OrderItemId = table.Column<int>(type: "INTEGER", nullable: false),
                    RateTypeId = table.Column<int>(type: "INTEGER", nullable: false),
                    Rate = table.Column<decimal>(type: "TEXT", nullable: false),
                    Amount = table.Column<decimal>(type: "TEXT", nullable: false),
                    isActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    CreatedOn = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OrderItemDiscount", x => x.Id);
                    table.ForeignKey(
                        name: "FK_OrderItemDiscount_Discount_DiscountId_DiscountSyncId",
                        columns: x => new { x.DiscountId, x.DiscountSyncId },
                        principalTable: "Discount",
                        principalColumns: new[] { "Id", "SyncId" });
                    // Cascade from OrderItem: deleting a line removes its item discounts,
                    // including when that line is itself removed by a cascade from Order.
                    table.ForeignKey(
                        name: "FK_OrderItemDiscount_OrderItem_OrderItemId",
                        column: x => x.OrderItemId,
                        principalTable: "OrderItem",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_OrderItemDiscount_StaffAccesses_AccessId_AccessSyncId",
                        columns: x => new { x.AccessId, x.AccessSyncId },
                        principalTable: "StaffAccesses",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // Needs OrderItem in place. The IX_OrderItemModifier indexes at the end name
            // OrderItemId, ItemId/ItemSyncId and ModifierId/ModifierSyncId columns.
            UpOrderItemModifier(migrationBuilder);

            // OrderToppingsDetail puts topping choices on an order line. It repeats ToppingsId,
            // PizzaSizeId, ToppingsSizeId, CrustAreaId and UnitPrice and adds IsDefault and
            // IsSelected. It has six foreign keys, one cascading from OrderItem and five composite
            // pairs to Item, PizzaSize, ToppingsDetail, ToppingsSize and Toppings, so it comes
            // after all of those tables.
            migrationBuilder.CreateTable(
                name: "OrderToppingsDetail",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    OrderItemId = table.Column<int>(type: "INTEGER", nullable: false),
                    ItemId = table.Column<int>(type: "INTEGER", nullable: false),
                    ItemSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    ToppingDetailId = table.Column<int>(type: "INTEGER", nullable: false),
                    ToppingDetailSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    ToppingsId = table.Column<int>(type: "INTEGER", nullable: false),
                    ToppingsSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    PizzaSizeId = table.Column<int>(type: "INTEGER", nullable: false),
                    PizzaSizeSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    ToppingsSizeId = table.Column<int>(type: "INTEGER", nullable: true),
                    ToppingsSizeSyncId = table.Column<string>(type: "TEXT", nullable: true),
                    CrustAreaId = table.Column<int>(type: "INTEGER", nullable: true),
                    UnitPrice = table.Column<decimal>(type: "TEXT", nullable: false),
                    IsDefault = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsSelected = table.Column<bool>(type: "INTEGER", nullable: false),
                    isActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    CreatedOn = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OrderToppingsDetail", x => x.Id);
                    table.ForeignKey(
                        name: "FK_OrderToppingsDetail_Item_ItemId_ItemSyncId",
                        columns: x => new { x.ItemId, x.ItemSyncId },
                        principalTable: "Item",
                        principalColumns: new[] { "Id", "SyncId" });
                    table.ForeignKey(
                        name: "FK_OrderToppingsDetail_OrderItem_OrderItemId",
                        column: x => x.OrderItemId,
                        principalTable: "OrderItem",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_OrderToppingsDetail_PizzaSize_PizzaSizeId_PizzaSizeSyncId",
                        columns: x => new { x.PizzaSizeId, x.PizzaSizeSyncId },
                        principalTable: "PizzaSize",
                        principalColumns: new[] { "Id", "SyncId" });
                    table.ForeignKey(
                        name: "FK_OrderToppingsDetail_ToppingsDetail_ToppingDetailId_ToppingDetailSyncId",
                        columns: x => new { x.ToppingDetailId, x.ToppingDetailSyncId },
                        principalTable: "ToppingsDetail",
                        principalColumns: new[] { "Id", "SyncId" });
                    table.ForeignKey(
                        name: "FK_OrderToppingsDetail_ToppingsSize_ToppingsSizeId_ToppingsSizeSyncId",
                        columns: x => new { x.ToppingsSizeId, x.ToppingsSizeSyncId },
                        principalTable: "ToppingsSize",
                        principalColumns: new[] { "Id", "SyncId" });
                    table.ForeignKey(
                        name: "FK_OrderToppingsDetail_Toppings_ToppingsId_ToppingsSyncId",
                        columns: x => new { x.ToppingsId, x.ToppingsSyncId },
                        principalTable: "Toppings",
                        principalColumns: new[] { "Id", "SyncId" });
                });

            // Comes after ItemVoidReason and after UpOrderUpdateLog. The OrderItemWasteReason
            // indexes at the end name ItemVoidReasonId/ItemVoidReasonSyncId and OrderUpdateLogId.
            UpOrderItemWasteReason(migrationBuilder);
            // Last helper call, after UpOrderItemModifier and UpItemModifierChoice. The
            // IX_OrderItemModifierChoice indexes name OrderItemModifierId and the ModifierChoice
            // and Modifier pairs.
            UpOrderItemModifierChoice(migrationBuilder);

            // Indexes start here, after every CreateTable and helper call, so each table they name
            // exists. SQLite never indexes child foreign-key columns by itself, so these indexes
            // let joins from the dependent side, and the checks run when a principal row is
            // deleted, avoid scanning the whole child table. Column order matters: an index on
            // (AccessId, AccessSyncId) serves lookups by AccessId alone or by both, but not by
            // AccessSyncId alone.
            migrationBuilder.CreateIndex(
                name: "IX_CashDrawers_AccessId_AccessSyncId",
                table: "CashDrawers",
                columns: new[] { "AccessId", "AccessSyncId" });

            // Finds the Combo rows of an Item pair, and the rows an Item delete has to check.
            migrationBuilder.CreateIndex(
                name: "IX_Combo_itemId_itemSyncId",
                table: "Combo",
                columns: new[] { "itemId", "itemSyncId" });

            // Single-column, matching CustomerInfo's single Id. Rows with CustomerId NULL are
            // stored in the index too, but they never match a customer.
            migrationBuilder.CreateIndex(
                name: "IX_CustomerDeliveryAddress_CustomerId",
                table: "CustomerDeliveryAddress",
                column: "CustomerId");

            // Covers DineInTable's groupId/groupSyncId pair, whose names match DineInTableGroup's
            // (Id, SyncId) key.
            migrationBuilder.CreateIndex(
                name: "IX_DineInTable_groupId_groupSyncId",
                table: "DineInTable",
                columns: new[] { "groupId", "groupSyncId" });

            // Only shapeId, with no sync column, in line with Shape's single-column key.
            migrationBuilder.CreateIndex(
                name: "IX_DineInTable_shapeId",
                table: "DineInTable",
                column: "shapeId");

            // One index for each DineInTableFeature foreign key, so the link can be walked from
            // the feature side as well as the table side.
            migrationBuilder.CreateIndex(
                name: "IX_DineInTableFeature_featureId_featureSyncId",
                table: "DineInTableFeature",
                columns: new[] { "featureId", "featureSyncId" });

            // Lists the feature links of one dine-in table by tableId and tableSyncId.
            migrationBuilder.CreateIndex(
                name: "IX_DineInTableFeature_tableId_tableSyncId",
                table: "DineInTableFeature",
                columns: new[] { "tableId", "tableSyncId" });

            // A pair of columns, unlike the single shapeId on DineInTable, so it serves lookups by
            // shapeSideId and shapeSideSyncId together.
            migrationBuilder.CreateIndex(
                name: "IX_DineInTableShapeSide_shapeSideId_shapeSideSyncId",
                table: "DineInTableShapeSide",
                columns: new[] { "shapeSideId", "shapeSideSyncId" });

            // Finds the shape-side rows that belong to one dine-in table.
            migrationBuilder.CreateIndex(
                name: "IX_DineInTableShapeSide_tableId_tableSyncId",
                table: "DineInTableShapeSide",
                columns: new[] { "tableId", "tableSyncId" });

            // Fetches the access levels of a Discount by its key pair and backs the check run when
            // that Discount is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_DiscountAccessLevel_DiscountId_DiscountSyncId",
                table: "DiscountAccessLevel",
                columns: new[] { "DiscountId", "DiscountSyncId" });

            // Lists the items of a group and serves the NO ACTION check that refuses deleting a
            // group still in use.
            migrationBuilder.CreateIndex(
                name: "IX_Item_groupId_groupSyncId",
                table: "Item",
                columns: new[] { "groupId", "groupSyncId" });

            // Used by the cascade from ItemGroupTypes: deleting a type finds the groups to delete
            // through this index instead of scanning ItemGroups.
            migrationBuilder.CreateIndex(
                name: "IX_ItemGroups_typeId",
                table: "ItemGroups",
                column: "typeId");

            // Finds the number options of an item by its pair.
            migrationBuilder.CreateIndex(
                name: "IX_ItemMeasurementTypeNumber_itemId_itemSyncId",
                table: "ItemMeasurementTypeNumber",
                columns: new[] { "itemId", "itemSyncId" });

            // Indexes ItemMeasurementTypeScale by item pair; an index needs no foreign-key
            // constraint to exist.
            migrationBuilder.CreateIndex(
                name: "IX_ItemMeasurementTypeScale_itemId_itemSyncId",
                table: "ItemMeasurementTypeScale",
                columns: new[] { "itemId", "itemSyncId" });

            // Size options of an item, looked up by item pair.
            migrationBuilder.CreateIndex(
                name: "IX_ItemMeasurementTypeSize_itemId_itemSyncId",
                table: "ItemMeasurementTypeSize",
                columns: new[] { "itemId", "itemSyncId" });

            // Weight options of an item, looked up by item pair.
            migrationBuilder.CreateIndex(
                name: "IX_ItemMeasurementTypeWeight_itemId_itemSyncId",
                table: "ItemMeasurementTypeWeight",
                columns: new[] { "itemId", "itemSyncId" });

            // Finds the modifiers of an item.
            migrationBuilder.CreateIndex(
                name: "IX_ItemModifier_itemId_itemSyncId",
                table: "ItemModifier",
                columns: new[] { "itemId", "itemSyncId" });

            // Finds the choices of a modifier by modifierId and modifierSyncId.
            migrationBuilder.CreateIndex(
                name: "IX_ItemModifierChoice_modifierId_modifierSyncId",
                table: "ItemModifierChoice",
                columns: new[] { "modifierId", "modifierSyncId" });

            // Not unique, so it speeds item lookups without stopping several price rows for one
            // item.
            migrationBuilder.CreateIndex(
                name: "IX_ItemPrice_itemId_itemSyncId",
                table: "ItemPrice",
                columns: new[] { "itemId", "itemSyncId" });

            // Finds an item's price schedules; the time window itself is not indexed.
            migrationBuilder.CreateIndex(
                name: "IX_ItemPriceSchedule_itemId_itemSyncId",
                table: "ItemPriceSchedule",
                columns: new[] { "itemId", "itemSyncId" });

            // Lists the printers linked to an item.
            migrationBuilder.CreateIndex(
                name: "IX_ItemPrinter_itemId_itemSyncId",
                table: "ItemPrinter",
                columns: new[] { "itemId", "itemSyncId" });

            // Lists the items linked to a printer, and backs the check on Printer deletes.
            migrationBuilder.CreateIndex(
                name: "IX_ItemPrinter_printerId_printerSyncId",
                table: "ItemPrinter",
                columns: new[] { "printerId", "printerSyncId" });

            // Lists the taxes of an item.
            migrationBuilder.CreateIndex(
                name: "IX_ItemTax_itemId_itemSyncId",
                table: "ItemTax",
                columns: new[] { "itemId", "itemSyncId" });

            // Lists the items using a StoreTax row, and backs the check on StoreTax deletes.
            migrationBuilder.CreateIndex(
                name: "IX_ItemTax_taxId_taxSyncId",
                table: "ItemTax",
                columns: new[] { "taxId", "taxSyncId" });

            // Finds the orders locked by a given staff row.
            migrationBuilder.CreateIndex(
                name: "IX_Order_LockedByStaffId_LockedByStaffSyncId",
                table: "Order",
                columns: new[] { "LockedByStaffId", "LockedByStaffSyncId" });

            // Finds the orders locked on a given station.
            migrationBuilder.CreateIndex(
                name: "IX_Order_LockedOnStationId_LockedOnStationSyncId",
                table: "Order",
                columns: new[] { "LockedOnStationId", "LockedOnStationSyncId" });

            // Finds the orders settled by a staff row, using the SettledBy and SettledBySync
            // columns as spelled.
            migrationBuilder.CreateIndex(
                name: "IX_Order_SettledBy_SettledBySync",
                table: "Order",
                columns: new[] { "SettledBy", "SettledBySync" });

            // Finds the orders of a staff row through the required StaffAccessId and the nullable
            // sync column.
            migrationBuilder.CreateIndex(
                name: "IX_Order_StaffAccessId_StaffAccessSyncId",
                table: "Order",
                columns: new[] { "StaffAccessId", "StaffAccessSyncId" });

            // Finds the orders placed at a station.
            migrationBuilder.CreateIndex(
                name: "IX_Order_StationId_StationSyncId",
                table: "Order",
                columns: new[] { "StationId", "StationSyncId" });

            // Finds the orders on a dine-in table.
            migrationBuilder.CreateIndex(
                name: "IX_Order_TableId_TableSyncId",
                table: "Order",
                columns: new[] { "TableId", "TableSyncId" });

            // Finds the deliveries for a customer.
            migrationBuilder.CreateIndex(
                name: "IX_OrderDeliveryInfo_CustomerId",
                table: "OrderDeliveryInfo",
                column: "CustomerId");

            // Finds the deliveries that use an address.
            migrationBuilder.CreateIndex(
                name: "IX_OrderDeliveryInfo_DeliveryAddressId",
                table: "OrderDeliveryInfo",
                column: "DeliveryAddressId");

            // unique: true allows at most one delivery row per order. SQLite treats NULLs as
            // distinct in a unique index, so several rows with OrderId NULL are still allowed.
            migrationBuilder.CreateIndex(
                name: "IX_OrderDeliveryInfo_OrderId",
                table: "OrderDeliveryInfo",
                column: "OrderId",
                unique: true);

            // Finds the order discounts applied by a staff row.
            migrationBuilder.CreateIndex(
                name: "IX_OrderDiscount_AccessId_AccessSyncId",
                table: "OrderDiscount",
                columns: new[] { "AccessId", "AccessSyncId" });

            // Finds the orders that used a Discount, and backs the check on Discount deletes.
            migrationBuilder.CreateIndex(
                name: "IX_OrderDiscount_DiscountId_DiscountSyncId",
                table: "OrderDiscount",
                columns: new[] { "DiscountId", "DiscountSyncId" });

            // Used by the cascade from Order and when reading an order's discounts.
            migrationBuilder.CreateIndex(
                name: "IX_OrderDiscount_OrderId",
                table: "OrderDiscount",
                column: "OrderId");

            // Serves the cascade from Order and reading an order's status history in one lookup.
            migrationBuilder.CreateIndex(
                name: "IX_OrderHistory_OrderId",
                table: "OrderHistory",
                column: "OrderId");

            // Finds the history entries written by a staff row.
            migrationBuilder.CreateIndex(
                name: "IX_OrderHistory_StaffAccessId_StaffAccessSyncId",
                table: "OrderHistory",
                columns: new[] { "StaffAccessId", "StaffAccessSyncId" });

            // Finds order lines for an item, for example to see whether an item was ever sold.
            migrationBuilder.CreateIndex(
                name: "IX_OrderItem_itemId_itemSyncId",
                table: "OrderItem",
                columns: new[] { "itemId", "itemSyncId" });

            // Used to load an order's lines and by the Order cascade.
            migrationBuilder.CreateIndex(
                name: "IX_OrderItem_OrderId",
                table: "OrderItem",
                column: "OrderId");

            // Finds the item discounts applied by a staff row.
            migrationBuilder.CreateIndex(
                name: "IX_OrderItemDiscount_AccessId_AccessSyncId",
                table: "OrderItemDiscount",
                columns: new[] { "AccessId", "AccessSyncId" });

            // Finds the item discounts that used a Discount.
            migrationBuilder.CreateIndex(
                name: "IX_OrderItemDiscount_DiscountId_DiscountSyncId",
                table: "OrderItemDiscount",
                columns: new[] { "DiscountId", "DiscountSyncId" });

            // Serves the cascade from OrderItem to its item discounts.
            migrationBuilder.CreateIndex(
                name: "IX_OrderItemDiscount_OrderItemId",
                table: "OrderItemDiscount",
                column: "OrderItemId");

            // Finds the order modifiers for an item pair.
            migrationBuilder.CreateIndex(
                name: "IX_OrderItemModifier_ItemId_ItemSyncId",
                table: "OrderItemModifier",
                columns: new[] { "ItemId", "ItemSyncId" });

            // Finds the order modifiers that used a modifier pair.
            migrationBuilder.CreateIndex(
                name: "IX_OrderItemModifier_ModifierId_ModifierSyncId",
                table: "OrderItemModifier",
                columns: new[] { "ModifierId", "ModifierSyncId" });

            // Loads the modifiers of an order line.
            migrationBuilder.CreateIndex(
                name: "IX_OrderItemModifier_OrderItemId",
                table: "OrderItemModifier",
                column: "OrderItemId");

            // Finds the order rows that picked a given modifier choice.
            migrationBuilder.CreateIndex(
                name: "IX_OrderItemModifierChoice_ModifierChoiceId_ModifierChoiceSyncId",
                table: "OrderItemModifierChoice",
                columns: new[] { "ModifierChoiceId", "ModifierChoiceSyncId" });

            // Finds the order choices under a given modifier pair.
            migrationBuilder.CreateIndex(
                name: "IX_OrderItemModifierChoice_ModifierId_ModifierSyncId",
                table: "OrderItemModifierChoice",
                columns: new[] { "ModifierId", "ModifierSyncId" });

            // Loads the choices recorded for an order modifier.
            migrationBuilder.CreateIndex(
                name: "IX_OrderItemModifierChoice_OrderItemModifierId",
                table: "OrderItemModifierChoice",
                column: "OrderItemModifierId");

            // Finds order taxes by item pair.
            migrationBuilder.CreateIndex(
                name: "IX_OrderItemTax_ItemId_ItemSyncId",
                table: "OrderItemTax",
                columns: new[] { "ItemId", "ItemSyncId" });

            // Serves the cascade from Order to its item taxes.
            migrationBuilder.CreateIndex(
                name: "IX_OrderItemTax_OrderId",
                table: "OrderItemTax",
                column: "OrderId");

            // Finds the waste entries that cite a void reason.
            migrationBuilder.CreateIndex(
                name: "IX_OrderItemWasteReason_ItemVoidReasonId_ItemVoidReasonSyncId",
                table: "OrderItemWasteReason",
                columns: new[] { "ItemVoidReasonId", "ItemVoidReasonSyncId" });

            // Finds the waste entries attached to an order update log row.
            migrationBuilder.CreateIndex(
                name: "IX_OrderItemWasteReason_OrderUpdateLogId",
                table: "OrderItemWasteReason",
                column: "OrderUpdateLogId");

            // Loads an order's payments and serves the Order cascade.
            migrationBuilder.CreateIndex(
                name: "IX_OrderPayment_OrderId",
                table: "OrderPayment",
                column: "OrderId");

            // Loads an order's tax rows and serves the Order cascade.
            migrationBuilder.CreateIndex(
                name: "IX_OrderTax_OrderId",
                table: "OrderTax",
                column: "OrderId");

            // Finds order taxes by StoreTax pair.
            migrationBuilder.CreateIndex(
                name: "IX_OrderTax_TaxId_TaxSyncId",
                table: "OrderTax",
                columns: new[] { "TaxId", "TaxSyncId" });

            // Finds order topping rows for an item.
            migrationBuilder.CreateIndex(
                name: "IX_OrderToppingsDetail_ItemId_ItemSyncId",
                table: "OrderToppingsDetail",
                columns: new[] { "ItemId", "ItemSyncId" });

            // Serves the cascade from OrderItem, so deleting a line finds its topping rows
            // directly.
            migrationBuilder.CreateIndex(
                name: "IX_OrderToppingsDetail_OrderItemId",
                table: "OrderToppingsDetail",
                column: "OrderItemId");

            // Finds order topping rows for a pizza size.
            migrationBuilder.CreateIndex(
                name: "IX_OrderToppingsDetail_PizzaSizeId_PizzaSizeSyncId",
                table: "OrderToppingsDetail",
                columns: new[] { "PizzaSizeId", "PizzaSizeSyncId" });

            // Finds the order topping rows copied from a ToppingsDetail row.
            migrationBuilder.CreateIndex(
                name: "IX_OrderToppingsDetail_ToppingDetailId_ToppingDetailSyncId",
                table: "OrderToppingsDetail",
                columns: new[] { "ToppingDetailId", "ToppingDetailSyncId" });

            // Finds order topping rows for a topping.
            migrationBuilder.CreateIndex(
                name: "IX_OrderToppingsDetail_ToppingsId_ToppingsSyncId",
                table: "OrderToppingsDetail",
                columns: new[] { "ToppingsId", "ToppingsSyncId" });

            // Finds order topping rows for a topping size.
            migrationBuilder.CreateIndex(
                name: "IX_OrderToppingsDetail_ToppingsSizeId_ToppingsSizeSyncId",
                table: "OrderToppingsDetail",
                columns: new[] { "ToppingsSizeId", "ToppingsSizeSyncId" });

            // Loads an order's transfer history and serves the Order cascade.
            migrationBuilder.CreateIndex(
                name: "IX_OrderTransferLog_OrderId",
                table: "OrderTransferLog",
                column: "OrderId");

            // Finds the transfers made by a staff row.
            migrationBuilder.CreateIndex(
                name: "IX_OrderTransferLog_TransferById_TransferBySyncId",
                table: "OrderTransferLog",
                columns: new[] { "TransferById", "TransferBySyncId" });

            // Finds the transfers received by a staff row.
            migrationBuilder.CreateIndex(
                name: "IX_OrderTransferLog_TransferToId_TransferToSyncId",
                table: "OrderTransferLog",
                columns: new[] { "TransferToId", "TransferToSyncId" });

            // Finds Pizza rows by item pair.
            migrationBuilder.CreateIndex(
                name: "IX_Pizza_itemId_itemSyncId",
                table: "Pizza",
                columns: new[] { "itemId", "itemSyncId" });

            // Finds Pizza rows by pizza size pair.
            migrationBuilder.CreateIndex(
                name: "IX_Pizza_PizzaSizeId_PizzaSizeSyncId",
                table: "Pizza",
                columns: new[] { "PizzaSizeId", "PizzaSizeSyncId" });

            // Finds the topping links of an item.
            migrationBuilder.CreateIndex(
                name: "IX_PizzaToppings_itemId_itemSyncId",
                table: "PizzaToppings",
                columns: new[] { "itemId", "itemSyncId" });

            // Finds the items linked to a ToppingsDetail row.
            migrationBuilder.CreateIndex(
                name: "IX_PizzaToppings_ToppingsDetailId_ToppingsDetailSyncId",
                table: "PizzaToppings",
                columns: new[] { "ToppingsDetailId", "ToppingsDetailSyncId" });

            // Single column, matching Shape's single-column key.
            migrationBuilder.CreateIndex(
                name: "IX_ShapeSide_shapeId",
                table: "ShapeSide",
                column: "shapeId");

            // Single column, matching Side's single-column key.
            migrationBuilder.CreateIndex(
                name: "IX_ShapeSide_sideId",
                table: "ShapeSide",
                column: "sideId");

            // Finds the staff logged in at a station.
            migrationBuilder.CreateIndex(
                name: "IX_StaffAccesses_LogInStationId_LogInStationSyncId",
                table: "StaffAccesses",
                columns: new[] { "LogInStationId", "LogInStationSyncId" });

            // Finds a staff row's bank entries.
            migrationBuilder.CreateIndex(
                name: "IX_StaffBankLogs_AccessId_AccessSyncId",
                table: "StaffBankLogs",
                columns: new[] { "AccessId", "AccessSyncId" });

            // Finds a staff row's cash-in entries.
            migrationBuilder.CreateIndex(
                name: "IX_StaffCashInLogs_AccessId_AccessSyncId",
                table: "StaffCashInLogs",
                columns: new[] { "AccessId", "AccessSyncId" });

            // Finds the cash-in entries of a drawer.
            migrationBuilder.CreateIndex(
                name: "IX_StaffCashInLogs_cashDrawerId_cashDrawerSyncId",
                table: "StaffCashInLogs",
                columns: new[] { "cashDrawerId", "cashDrawerSyncId" });

            // Finds a staff row's clock-in entries.
            migrationBuilder.CreateIndex(
                name: "IX_StaffClockInLogs_AccessId_AccessSyncId",
                table: "StaffClockInLogs",
                columns: new[] { "AccessId", "AccessSyncId" });

            // Finds the shifts recorded against a staff row.
            migrationBuilder.CreateIndex(
                name: "IX_StoreShiftLog_AccessId_AccessSyncId",
                table: "StoreShiftLog",
                columns: new[] { "AccessId", "AccessSyncId" });

            // Finds a staff row's sync dismissals.
            migrationBuilder.CreateIndex(
                name: "IX_SyncDismissDetails_StaffAccessId_StaffAccessSyncId",
                table: "SyncDismissDetails",
                columns: new[] { "StaffAccessId", "StaffAccessSyncId" });

            // Finds an order's sync log rows and serves the Order cascade.
            migrationBuilder.CreateIndex(
                name: "IX_SyncLog_OrderId",
                table: "SyncLog",
                column: "OrderId");

            // Lists the toppings of a group.
            migrationBuilder.CreateIndex(
                name: "IX_Toppings_GroupId_GroupSyncId",
                table: "Toppings",
                columns: new[] { "GroupId", "GroupSyncId" });

            // Finds topping prices for a pizza size.
            migrationBuilder.CreateIndex(
                name: "IX_ToppingsDetail_PizzaSizeId_PizzaSizeSyncId",
                table: "ToppingsDetail",
                columns: new[] { "PizzaSizeId", "PizzaSizeSyncId" });

            // Finds the detail rows of a topping.
            migrationBuilder.CreateIndex(
                name: "IX_ToppingsDetail_ToppingsId_ToppingsSyncId",
                table: "ToppingsDetail",
                columns: new[] { "ToppingsId", "ToppingsSyncId" });

            // Finds detail rows by topping size; rows with a NULL ToppingsSizeId never match a
            // size.
            migrationBuilder.CreateIndex(
                name: "IX_ToppingsDetail_ToppingsSizeId_ToppingsSizeSyncId",
                table: "ToppingsDetail",
                columns: new[] { "ToppingsSizeId", "ToppingsSizeSyncId" });

            // Finds the topping sizes defined for a pizza size.
            migrationBuilder.CreateIndex(
                name: "IX_ToppingsSize_PizzaSizeId_PizzaSizeSyncId",
                table: "ToppingsSize",
                columns: new[] { "PizzaSizeId", "PizzaSizeSyncId" });
        }
    }
}
