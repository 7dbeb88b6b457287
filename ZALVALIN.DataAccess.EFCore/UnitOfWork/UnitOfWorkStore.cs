/*
 * Gathers the store's data repositories behind one object built from a single StoreContext and an
 * AutoMapper mapper. The constructor hands the context to the base unit-of-work class and keeps
 * the mapper. Each property builds its repository on the first read, passing the inherited context
 * and the stored mapper, and keeps it in a private backing field. Later reads return that same
 * object, so one unit of work yields one repository per entity type, all built over the same
 * context. Most properties use GenericRepository<T>, and seven use dedicated repository classes
 * that have their own interfaces.
 */
using AutoMapper;
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.GenericRepository;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Web.Interfaces;

namespace ZALVALIN.DataAccess.EFCore.UnitOfWork;

/// <summary>
/// Gets its context handling from the base UnitOfWork class and implements IUnitOfWorkStore. Its
/// own members are just the constructor, the mapper field and get-only repository properties, so it
/// defines no method of its own that saves, commits or disposes anything.
/// </summary>
public class UnitOfWorkStore : Domain.Common.UnitOfWork, IUnitOfWorkStore
{
    /// <summary>
    /// Readonly, so the mapper fixed at construction is the one every repository receives, however
    /// late a property is first read. A repository built near the end of the object's life gets the
    /// same mapper as the first one.
    /// </summary>
    private readonly IMapper mapper;

    /// <summary>
    /// The context goes to the base constructor instead of being stored here, and the getters reach
    /// it through the inherited context member. Neither argument is null-checked in this class, so
    /// a null mapper is passed on unchanged to each repository built later.
    /// </summary>
    public UnitOfWorkStore(StoreContext context, IMapper mapper) : base(context)
    {
        this.mapper = mapper;
    }

    /// <summary>
    /// Starts null and is filled on the first read of the property below. A repository whose
    /// property is never read is never constructed, so a caller that touches only two repositories
    /// pays for two constructions, not for every entity listed here.
    /// </summary>
    private IGenericRepository<DefaultItemGroup> _defaultItemGroupRepository;
    public IGenericRepository<DefaultItemGroup> defaultItemGroupRepository
    {
        // The parenthesised assignment evaluates to the stored repository, so one expression both
        // caches and returns it. Trace: the first read finds null, builds
        // GenericRepository<DefaultItemGroup>(context, mapper), stores it and returns it. A second
        // read finds the field set and returns that same object without building another.
        get => _defaultItemGroupRepository ?? (_defaultItemGroupRepository = new GenericRepository<DefaultItemGroup>(context, mapper));
    }

    /// <summary>
    /// The generic backing fields carry no nullable mark, yet, like the marked fields further down,
    /// they hold null until first use. The getter, not the declaration, is what guarantees a
    /// non-null result.
    /// </summary>
    private IGenericRepository<ItemMeasurement> _itemMeasurementRepository;
    public IGenericRepository<ItemMeasurement> itemMeasurementRepository
    {
        // The measurement, type, scale, weight, size and sibling entities each get a separate
        // repository object. All of them are constructed over the same inherited context instance
        // rather than contexts of their own.
        get => _itemMeasurementRepository ?? (_itemMeasurementRepository = new GenericRepository<ItemMeasurement>(context, mapper));
    }

    private IGenericRepository<ItemMeasurementType> _itemMeasurementTypeRepository;
    public IGenericRepository<ItemMeasurementType> itemMeasurementTypeRepository
    {
        // Reading this property checks and fills only its own field. Getters never build one
        // another's repositories, so callers may read the properties here in any order, and the
        // order does not matter to this class.
        get => _itemMeasurementTypeRepository ?? (_itemMeasurementTypeRepository = new GenericRepository<ItemMeasurementType>(context, mapper));
    }

    private IGenericRepository<ItemMeasurementTypeScale> _itemMeasurementTypeScaleRepository;
    public IGenericRepository<ItemMeasurementTypeScale> itemMeasurementTypeScaleRepository
    {
        // Each backing field is typed by its own entity. Two entity types therefore cannot share
        // one cache slot, and copying a getter without changing its field name would not compile
        // unless the field types matched.
        get => _itemMeasurementTypeScaleRepository ?? (_itemMeasurementTypeScaleRepository = new GenericRepository<ItemMeasurementTypeScale>(context, mapper));
    }

    private IGenericRepository<ItemMeasurementTypeWeight> _itemMeasurementTypeWeightRepository;
    public IGenericRepository<ItemMeasurementTypeWeight> itemMeasurementTypeWeightRepository
    {
        // The null test and the assignment are both needed. Without the assignment, every read
        // would construct a new GenericRepository, and two reads in a row would return two
        // different objects.
        get => _itemMeasurementTypeWeightRepository ?? (_itemMeasurementTypeWeightRepository = new GenericRepository<ItemMeasurementTypeWeight>(context, mapper));
    }

    private IGenericRepository<ItemMeasurementTypeSize> _itemMeasurementTypeSizeRepository;
    public IGenericRepository<ItemMeasurementTypeSize> itemMeasurementTypeSizeRepository
    {
        // Follows the same first-read pattern as the measurement entries above. The size
        // repository stays unbuilt until something reads it, even when weight or scale
        // repositories have already been created.
        get => _itemMeasurementTypeSizeRepository ?? (_itemMeasurementTypeSizeRepository = new GenericRepository<ItemMeasurementTypeSize>(context, mapper));
    }

    private IGenericRepository<ItemMeasurementSibling> _itemMeasurementSiblingRepository;
    public IGenericRepository<ItemMeasurementSibling> itemMeasurementSiblingRepository
    {
        // Sibling measurements use their own generic repository. Reading it leaves every other
        // measurement field as it was.
        get => _itemMeasurementSiblingRepository ?? (_itemMeasurementSiblingRepository = new GenericRepository<ItemMeasurementSibling>(context, mapper));
    }

    /// <summary>
    /// Marked nullable because it starts empty. The getter still never returns null, because a null
    /// field is replaced by a newly constructed repository before the value is returned.
    /// </summary>
    private IUserRepository? _userRepository;
    public IUserRepository userRepository
    {
        // This property builds a dedicated UserRepository instead of the generic one and exposes
        // it only as IUserRepository, so callers see just that interface's members. The class is
        // named through its namespace path because this file has no using for the repositories
        // namespace.
        get => _userRepository ?? (_userRepository = new DataAccess.EFCore.Repositories.UserRepository(context, mapper));
    }

    private IStoreRepository? _storeRepository;
    public IStoreRepository storeRepository
    {
        // Uses the same first-read construction with the dedicated StoreRepository. The concrete
        // type is fixed on this line, so replacing the implementation means editing the getter.
        get => _storeRepository ?? (_storeRepository = new DataAccess.EFCore.Repositories.StoreRepository(context, mapper));
    }

    private IPOSModuleRepository? _posModuleRepository;
    public IPOSModuleRepository posModuleRepository
    {
        // POSModuleRepository receives the same inherited context and stored mapper as the generic
        // repositories, so it is constructed over the same context as them.
        get => _posModuleRepository ?? (_posModuleRepository = new DataAccess.EFCore.Repositories.POSModuleRepository(context, mapper));
    }

    private IStoreModuleRepository? _storeModuleRepository;
    public IStoreModuleRepository storeModuleRepository
    {
        // The store-module repository has a field separate from the POS-module one. Both can be
        // read within one unit of work, and neither replaces the other.
        get => _storeModuleRepository ?? (_storeModuleRepository = new DataAccess.EFCore.Repositories.StoreModuleRepository(context, mapper));
    }

    private IStaffRepository? _staffRepository;
    public IStaffRepository staffRepository
    {
        // Staff and staff clock-in logs use two dedicated repositories, each cached on first read.
        // Both take the same constructor pair, so a new dedicated repository written in this style
        // needs a constructor that accepts the context first and the mapper second.
        get => _staffRepository ?? (_staffRepository = new DataAccess.EFCore.Repositories.StaffRepository(context, mapper));
    }

    private IStaffClockInLogRepository? _staffClockInLogRepository;
    public IStaffClockInLogRepository staffClockInLogRepository
    {
        // Like the other dedicated repositories, it is held under its interface type. Code reading
        // this property cannot reach members of StaffClockInLogRepository that are not on
        // IStaffClockInLogRepository without a cast.
        get => _staffClockInLogRepository ?? (_staffClockInLogRepository = new DataAccess.EFCore.Repositories.StaffClockInLogRepository(context, mapper));
    }

    private IGenericRepository<ItemGroupType> _itemGroupTypeRepository;
    public IGenericRepository<ItemGroupType> itemGroupTypeRepository
    {
        // Item group types go through the generic repository, while store item groups just below
        // get a dedicated one. The choice is made per entity, and the property's declared type has
        // to accept whatever the getter builds.
        get => _itemGroupTypeRepository ?? (_itemGroupTypeRepository = new GenericRepository<ItemGroupType>(context, mapper));
    }

    private IStoreItemGroupRepository? _storeItemGroupRepository;
    public IStoreItemGroupRepository storeItemGroupRepository
    {
        // StoreItemGroupRepository is the last dedicated class in this file. Every property after
        // it builds GenericRepository<T>.
        get => _storeItemGroupRepository ?? (_storeItemGroupRepository = new DataAccess.EFCore.Repositories.StoreItemGroupRepository(context, mapper));
    }

    private IGenericRepository<StoreItem> _storeItemRepository;
    public IGenericRepository<StoreItem> storeItemRepository
    {
        // Store items use the generic repository. Measurement, tax, printer, price, modifier and
        // combo data for items each get their own repositories below and are not reached through
        // this one.
        get => _storeItemRepository ?? (_storeItemRepository = new GenericRepository<StoreItem>(context, mapper));
    }

    private IGenericRepository<StoreItemMeasurementTypeNumber> _storeItemMeasurementTypeNumberRepository;
    public IGenericRepository<StoreItemMeasurementTypeNumber> storeItemMeasurementTypeNumberRepository
    {
        // To add a repository, copy this shape: a private field, a get-only property, and a getter
        // that both tests and assigns the field while passing the context and the mapper.
        get => _storeItemMeasurementTypeNumberRepository ?? (_storeItemMeasurementTypeNumberRepository = new GenericRepository<StoreItemMeasurementTypeNumber>(context, mapper));
    }

    private IGenericRepository<StoreItemMeasurementTypeWeight> _storeItemMeasurementTypeWeightRepository;
    public IGenericRepository<StoreItemMeasurementTypeWeight> storeItemMeasurementTypeWeightRepository
    {
        // The weight, size and scale variants for store items are distinct types from the
        // ItemMeasurementType ones above, each with its own backing field and cached instance.
        get => _storeItemMeasurementTypeWeightRepository ?? (_storeItemMeasurementTypeWeightRepository = new GenericRepository<StoreItemMeasurementTypeWeight>(context, mapper));
    }

    private IGenericRepository<StoreItemMeasurementTypeSize> _storeItemMeasurementTypeSizeRepository;
    public IGenericRepository<StoreItemMeasurementTypeSize> storeItemMeasurementTypeSizeRepository
    {
        get => _storeItemMeasurementTypeSizeRepository ?? (_storeItemMeasurementTypeSizeRepository = new GenericRepository<StoreItemMeasurementTypeSize>(context, mapper));
    }

    private IGenericRepository<StoreItemMeasurementTypeScale> _storeItemMeasurementTypeScaleRepository;
    public IGenericRepository<StoreItemMeasurementTypeScale> storeItemMeasurementTypeScaleRepository
    {
        // Reading this property after the weight and size ones builds only the scale repository.
        // The weight and size repositories are already cached and are left alone.
        get => _storeItemMeasurementTypeScaleRepository ?? (_storeItemMeasurementTypeScaleRepository = new GenericRepository<StoreItemMeasurementTypeScale>(context, mapper));
    }

    private IGenericRepository<StoreItemTax> _storeItemTaxRepository;
    public IGenericRepository<StoreItemTax> storeItemTaxRepository
    {
        // Item taxes here and store-level taxes further down use different entity types, so they
        // are cached in separate fields and built independently.
        get => _storeItemTaxRepository ?? (_storeItemTaxRepository = new GenericRepository<StoreItemTax>(context, mapper));
    }

    private IGenericRepository<StoreItemPrinter> _storeItemPrinterRepository;
    public IGenericRepository<StoreItemPrinter> storeItemPrinterRepository
    {
        // Item printers and the store printers further down are separate types with separate
        // caches. Reading one does not populate the other.
        get => _storeItemPrinterRepository ?? (_storeItemPrinterRepository = new GenericRepository<StoreItemPrinter>(context, mapper));
    }

    private IGenericRepository<StoreItemPriceDetail> _storeItemPriceDetailRepository;
    public IGenericRepository<StoreItemPriceDetail> storeItemPriceDetailRepository
    {
        // Price details and price schedules are cached independently. Reading one leaves the other
        // field null until it is read in turn.
        get => _storeItemPriceDetailRepository ?? (_storeItemPriceDetailRepository = new GenericRepository<StoreItemPriceDetail>(context, mapper));
    }

    private IGenericRepository<StoreItemPriceSchedule> _storeItemPriceScheduleRepository;
    public IGenericRepository<StoreItemPriceSchedule> storeItemPriceScheduleRepository
    {
        get => _storeItemPriceScheduleRepository ?? (_storeItemPriceScheduleRepository = new GenericRepository<StoreItemPriceSchedule>(context, mapper));
    }

    private IGenericRepository<StoreItemModifier> _storeItemModifierRepository;
    public IGenericRepository<StoreItemModifier> storeItemModifierRepository
    {
        // Store-side modifiers and modifier choices are separate types from the order-side
        // OrderItemModifier and OrderItemModifierChoice further down, and each has its own field.
        get => _storeItemModifierRepository ?? (_storeItemModifierRepository = new GenericRepository<StoreItemModifier>(context, mapper));
    }

    private IGenericRepository<StoreItemModifierChoice> _storeItemModifierChoiceRepository;
    public IGenericRepository<StoreItemModifierChoice> storeItemModifierChoiceRepository
    {
        get => _storeItemModifierChoiceRepository ?? (_storeItemModifierChoiceRepository = new GenericRepository<StoreItemModifierChoice>(context, mapper));
    }

    private IGenericRepository<StoreItemComboMapping> _storeItemComboMappingRepository;
    public IGenericRepository<StoreItemComboMapping> storeItemComboMappingRepository
    {
        // There is no setter, so callers cannot inject a replacement. The object returned here
        // stays fixed for the lifetime of this UnitOfWorkStore.
        get => _storeItemComboMappingRepository ?? (_storeItemComboMappingRepository = new GenericRepository<StoreItemComboMapping>(context, mapper));
    }

    private IGenericRepository<StoreTax> _storeTaxRepository;
    public IGenericRepository<StoreTax> storeTaxRepository
    {
        get => _storeTaxRepository ?? (_storeTaxRepository = new GenericRepository<StoreTax>(context, mapper));
    }
    
    private IGenericRepository<StoreDiscount> _storeDiscountRepository;
    public IGenericRepository<StoreDiscount> storeDiscountRepository
    {
        // Store discounts and the discount access levels further down are two separate
        // repositories. Reading one does not build the other.
        get => _storeDiscountRepository ?? (_storeDiscountRepository = new GenericRepository<StoreDiscount>(context, mapper));
    }

    private IGenericRepository<DineInTableDefaultFeature> _dineInTableDefaultFeatureRepository;
    public IGenericRepository<DineInTableDefaultFeature> dineInTableDefaultFeatureRepository
    {
        // Default dine-in table features and store-specific table features are distinct entity
        // types. Changing one getter has no effect on the other.
        get => _dineInTableDefaultFeatureRepository ?? (_dineInTableDefaultFeatureRepository = new GenericRepository<DineInTableDefaultFeature>(context, mapper));
    }

    private IGenericRepository<StoreDineInTableFeature> _storeDineInTableFeatureRepository;
    public IGenericRepository<StoreDineInTableFeature> storeDineInTableFeatureRepository
    {
        get => _storeDineInTableFeatureRepository ?? (_storeDineInTableFeatureRepository = new GenericRepository<StoreDineInTableFeature>(context, mapper));
    }

    private IGenericRepository<StorePrinter> _storePrinterRepository;
    public IGenericRepository<StorePrinter> storePrinterRepository
    {
        // Like every generic entry, it gets the inherited context at first read. A repository
        // obtained before and after other properties are read is still the same instance.
        get => _storePrinterRepository ?? (_storePrinterRepository = new GenericRepository<StorePrinter>(context, mapper));
    }

    private IGenericRepository<StoreStaffAccess> _storeStaffAccessRepository;
    public IGenericRepository<StoreStaffAccess> storeStaffAccessRepository
    {
        // Staff access records use the generic repository rather than a dedicated staff class.
        // Reading this property does not build the staff repository above.
        get => _storeStaffAccessRepository ?? (_storeStaffAccessRepository = new GenericRepository<StoreStaffAccess>(context, mapper));
    }

    private IGenericRepository<StoreItemDefaultPizzaSize> _storeItemDefaultPizzaSizeRepository;
    public IGenericRepository<StoreItemDefaultPizzaSize> storeItemDefaultPizzaSizeRepository
    {
        // The pizza-related repositories here, and the default-ingredient one further down, are
        // built independently. Reading one of them never constructs its neighbours.
        get => _storeItemDefaultPizzaSizeRepository ?? (_storeItemDefaultPizzaSizeRepository = new GenericRepository<StoreItemDefaultPizzaSize>(context, mapper));
    }

    private IGenericRepository<StoreItemPizzaSize> _storeItemPizzaSizeRepository;
    public IGenericRepository<StoreItemPizzaSize> storeItemPizzaSizeRepository
    {
        get => _storeItemPizzaSizeRepository ?? (_storeItemPizzaSizeRepository = new GenericRepository<StoreItemPizzaSize>(context, mapper));
    }

    private IGenericRepository<StoreItemPizzaIngredientSize> _storeItemPizzaIngredientSizeRepository;
    public IGenericRepository<StoreItemPizzaIngredientSize> storeItemPizzaIngredientSizeRepository
    {
        // Ingredient sizes and ingredient groups are cached in separate fields. A caller that
        // needs both reads two properties and triggers two constructions the first time.
        get => _storeItemPizzaIngredientSizeRepository ?? (_storeItemPizzaIngredientSizeRepository = new GenericRepository<StoreItemPizzaIngredientSize>(context, mapper));
    }

    private IGenericRepository<StoreItemPizzaIngredientGroup> _storeItemPizzaIngredientGroupRepository;
    public IGenericRepository<StoreItemPizzaIngredientGroup> storeItemPizzaIngredientGroupRepository
    {
        get => _storeItemPizzaIngredientGroupRepository ?? (_storeItemPizzaIngredientGroupRepository = new GenericRepository<StoreItemPizzaIngredientGroup>(context, mapper));
    }

    private IGenericRepository<StoreItemPizzaIngredientGroupOption> _storeItemPizzaIngredientGroupOptionRepository;
    public IGenericRepository<StoreItemPizzaIngredientGroupOption> storeItemPizzaIngredientGroupOptionRepository
    {
        // Each level of group, option and option-size has its own entity type and field. Reading
        // the option property does not build the group or size repositories.
        get => _storeItemPizzaIngredientGroupOptionRepository ?? (_storeItemPizzaIngredientGroupOptionRepository = new GenericRepository<StoreItemPizzaIngredientGroupOption>(context, mapper));
    }

    private IGenericRepository<StoreItemPizzaIngredientGroupOptionSize> _storeItemPizzaIngredientGroupOptionSizeRepository;
    public IGenericRepository<StoreItemPizzaIngredientGroupOptionSize> storeItemPizzaIngredientGroupOptionSizeRepository
    {
        get => _storeItemPizzaIngredientGroupOptionSizeRepository ?? (_storeItemPizzaIngredientGroupOptionSizeRepository = new GenericRepository<StoreItemPizzaIngredientGroupOptionSize>(context, mapper));
    }

    private IGenericRepository<StoreItemPizzaIngredientGroupOptionSizeUnitPrice> _storeItemPizzaIngredientGroupOptionSizeUnitPriceRepository;
    public IGenericRepository<StoreItemPizzaIngredientGroupOptionSizeUnitPrice> storeItemPizzaIngredientGroupOptionSizeUnitPriceRepository
    {
        // Reading only this unit-price repository constructs only
        // GenericRepository<StoreItemPizzaIngredientGroupOptionSizeUnitPrice>. The group, option
        // and size fields above stay null.
        get => _storeItemPizzaIngredientGroupOptionSizeUnitPriceRepository ?? (_storeItemPizzaIngredientGroupOptionSizeUnitPriceRepository = new GenericRepository<StoreItemPizzaIngredientGroupOptionSizeUnitPrice>(context, mapper));
    }

    private IGenericRepository<StaffDesignation> _staffDesignationRepository;
    public IGenericRepository<StaffDesignation> staffDesignationRepository
    {
        // Staff designations sit among the pizza entries. The order in which properties are
        // declared has no effect on behaviour, since each getter stands alone.
        get => _staffDesignationRepository ?? (_staffDesignationRepository = new GenericRepository<StaffDesignation>(context, mapper));
    }

    private IGenericRepository<StoreItemDefaultPizzaIngredient> _storeItemDefaultPizzaIngredientRepository;
    public IGenericRepository<StoreItemDefaultPizzaIngredient> storeItemDefaultPizzaIngredientRepository
    {
        // Default pizza ingredients use the same pattern as the other pizza entries and are cached
        // in their own field.
        get => _storeItemDefaultPizzaIngredientRepository ?? (_storeItemDefaultPizzaIngredientRepository = new GenericRepository<StoreItemDefaultPizzaIngredient>(context, mapper));
    }

    private IGenericRepository<StoreDineInTableGroup> _storeDineInTableGroupRepository;
    public IGenericRepository<StoreDineInTableGroup> storeDineInTableGroupRepository
    {
        get => _storeDineInTableGroupRepository ?? (_storeDineInTableGroupRepository = new GenericRepository<StoreDineInTableGroup>(context, mapper));
    }

    private IGenericRepository<StoreDineInTable> _storeDineInTableRepository;
    public IGenericRepository<StoreDineInTable> storeDineInTableRepository
    {
        // Dine-in table groups, tables, feature mappings and sides each get a generic repository,
        // and every one is built over the same context instance.
        get => _storeDineInTableRepository ?? (_storeDineInTableRepository = new GenericRepository<StoreDineInTable>(context, mapper));
    }

    private IGenericRepository<StoreDineInTableFeatureMapping> _storeDineInTableFeatureMappingRepository;
    public IGenericRepository<StoreDineInTableFeatureMapping> storeDineInTableFeatureMappingRepository
    {
        get => _storeDineInTableFeatureMappingRepository ?? (_storeDineInTableFeatureMappingRepository = new GenericRepository<StoreDineInTableFeatureMapping>(context, mapper));
    }

    private IGenericRepository<StoreDineInTableSide> _storeDineInTableSideRepository;
    public IGenericRepository<StoreDineInTableSide> storeDineInTableSideRepository
    {
        // StoreDineInTableSide here and DineInTableSide further down are different types with
        // separate fields. Despite the similar names, they do not share one repository.
        get => _storeDineInTableSideRepository ?? (_storeDineInTableSideRepository = new GenericRepository<StoreDineInTableSide>(context, mapper));
    }

    private IGenericRepository<DineInTableShape> _dineInTableShapeRepository;
    public IGenericRepository<DineInTableShape> dineInTableShapeRepository
    {
        get => _dineInTableShapeRepository ?? (_dineInTableShapeRepository = new GenericRepository<DineInTableShape>(context, mapper));
    }

    private IGenericRepository<DineInTableSide> _dineInTableSideRepository;
    public IGenericRepository<DineInTableSide> dineInTableSideRepository
    {
        // Table shapes, sides and shape-side links are three independent caches. Reading the link
        // repository builds neither the shape nor the side repository.
        get => _dineInTableSideRepository ?? (_dineInTableSideRepository = new GenericRepository<DineInTableSide>(context, mapper));
    }

    private IGenericRepository<DineInTableShapeSide> _dineInTableShapeSideRepository;
    public IGenericRepository<DineInTableShapeSide> dineInTableShapeSideRepository
    {
        get => _dineInTableShapeSideRepository ?? (_dineInTableShapeSideRepository = new GenericRepository<DineInTableShapeSide>(context, mapper));
    }

    private IGenericRepository<StoreCashDrawer> _storeCashDrawerRepository;
    public IGenericRepository<StoreCashDrawer> storeCashDrawerRepository
    {
        // Cash drawers, staff bank logs and staff cash-in logs are independent repositories. All
        // three wrap the same inherited context.
        get => _storeCashDrawerRepository ?? (_storeCashDrawerRepository = new GenericRepository<StoreCashDrawer>(context, mapper));
    }

    private IGenericRepository<StoreStaffBankLog> _storeStaffBankLogRepository;
    public IGenericRepository<StoreStaffBankLog> storeStaffBankLogRepository
    {
        get => _storeStaffBankLogRepository ?? (_storeStaffBankLogRepository = new GenericRepository<StoreStaffBankLog>(context, mapper));
    }

    private IGenericRepository<StoreStaffCashInLog> _storeStaffCashInLogRepository;
    public IGenericRepository<StoreStaffCashInLog> storeStaffCashInLogRepository
    {
        get => _storeStaffCashInLogRepository ?? (_storeStaffCashInLogRepository = new GenericRepository<StoreStaffCashInLog>(context, mapper));
    }

    private IGenericRepository<RateType> _rateTypeRepository;
    public IGenericRepository<RateType> rateTypeRepository
    {
        // Rate types are cached like the other lookup entities. The first read constructs the
        // repository, and later reads reuse it.
        get => _rateTypeRepository ?? (_rateTypeRepository = new GenericRepository<RateType>(context, mapper));
    }

    private IGenericRepository<StoreDiscountAccessLevel> _storeDiscountAccessLevelRepository;
    public IGenericRepository<StoreDiscountAccessLevel> storeDiscountAccessLevelRepository
    {
        get => _storeDiscountAccessLevelRepository ?? (_storeDiscountAccessLevelRepository = new GenericRepository<StoreDiscountAccessLevel>(context, mapper));
    }

    private IGenericRepository<StoreInventoryVendor> _storeInventoryVendorRepository;
    public IGenericRepository<StoreInventoryVendor> storeInventoryVendorRepository
    {
        // Inventory vendors, groups, items, locations and measurements each have one cached
        // repository, and none is built until its property is read.
        get => _storeInventoryVendorRepository ?? (_storeInventoryVendorRepository = new GenericRepository<StoreInventoryVendor>(context, mapper));
    }

    private IGenericRepository<StoreInventoryGroup> _storeInventoryGroupRepository;
    public IGenericRepository<StoreInventoryGroup> storeInventoryGroupRepository
    {
        get => _storeInventoryGroupRepository ?? (_storeInventoryGroupRepository = new GenericRepository<StoreInventoryGroup>(context, mapper));
    }

    private IGenericRepository<StoreInventoryItem> _storeInventoryItemRepository;
    public IGenericRepository<StoreInventoryItem> storeInventoryItemRepository
    {
        get => _storeInventoryItemRepository ?? (_storeInventoryItemRepository = new GenericRepository<StoreInventoryItem>(context, mapper));
    }

    private IGenericRepository<StoreInventoryLocation> _storeInventoryLocationRepository;
    public IGenericRepository<StoreInventoryLocation> storeInventoryLocationRepository
    {
        get => _storeInventoryLocationRepository ?? (_storeInventoryLocationRepository = new GenericRepository<StoreInventoryLocation>(context, mapper));
    }

    private IGenericRepository<StoreInventoryMeasurement> _storeInventoryMeasurementRepository;
    public IGenericRepository<StoreInventoryMeasurement> storeInventoryMeasurementRepository
    {
        get => _storeInventoryMeasurementRepository ?? (_storeInventoryMeasurementRepository = new GenericRepository<StoreInventoryMeasurement>(context, mapper));
    }

    private IGenericRepository<StoreInventoryPurchaseOrder> _storeInventoryPurchaseOrderRepository;
    public IGenericRepository<StoreInventoryPurchaseOrder> storeInventoryPurchaseOrderRepository
    {
        // Purchase orders, their items, received items and statuses are four separate
        // repositories. Obtaining a purchase order repository does not create the item, received
        // or status repositories.
        get => _storeInventoryPurchaseOrderRepository ?? (_storeInventoryPurchaseOrderRepository = new GenericRepository<StoreInventoryPurchaseOrder>(context, mapper));
    }

    private IGenericRepository<StoreInventoryPurchaseOrderItem> _storeInventoryPurchaseOrderItemRepository;
    public IGenericRepository<StoreInventoryPurchaseOrderItem> storeInventoryPurchaseOrderItemRepository
    {
        get => _storeInventoryPurchaseOrderItemRepository ?? (_storeInventoryPurchaseOrderItemRepository = new GenericRepository<StoreInventoryPurchaseOrderItem>(context, mapper));
    }

    private IGenericRepository<StoreInventoryPurchaseOrderItemReceived> _storeInventoryPurchaseOrderItemReceivedRepository;
    public IGenericRepository<StoreInventoryPurchaseOrderItemReceived> storeInventoryPurchaseOrderItemReceivedRepository
    {
        get => _storeInventoryPurchaseOrderItemReceivedRepository ?? (_storeInventoryPurchaseOrderItemReceivedRepository = new GenericRepository<StoreInventoryPurchaseOrderItemReceived>(context, mapper));
    }

    private IGenericRepository<StoreInventoryPurchaseOrderStatus> _storeInventoryPurchaseOrderStatusRepository;
    public IGenericRepository<StoreInventoryPurchaseOrderStatus> storeInventoryPurchaseOrderStatusRepository
    {
        get => _storeInventoryPurchaseOrderStatusRepository ?? (_storeInventoryPurchaseOrderStatusRepository = new GenericRepository<StoreInventoryPurchaseOrderStatus>(context, mapper));
    }

    private IGenericRepository<StoreItemRecipe> _storeItemRecipeRepository;
    public IGenericRepository<StoreItemRecipe> storeItemRecipeRepository
    {
        // Item recipes use the generic repository and are cached separately from store items and
        // inventory items.
        get => _storeItemRecipeRepository ?? (_storeItemRecipeRepository = new GenericRepository<StoreItemRecipe>(context, mapper));
    }

    private IGenericRepository<StoreModuleStation> _storeModuleStationRepository;
    public IGenericRepository<StoreModuleStation> storeModuleStationRepository
    {
        // Module stations are generic, while store modules above use a dedicated repository. The
        // two are unrelated objects in this class.
        get => _storeModuleStationRepository ?? (_storeModuleStationRepository = new GenericRepository<StoreModuleStation>(context, mapper));
    }

    private IGenericRepository<PrinterModel> _printerModelRepository;
    public IGenericRepository<PrinterModel> printerModelRepository
    {
        get => _printerModelRepository ?? (_printerModelRepository = new GenericRepository<PrinterModel>(context, mapper));
    }

    private IGenericRepository<PrinterFeature> _printerFeatureRepository;
    public IGenericRepository<PrinterFeature> printerFeatureRepository
    {
        // Printer models, features, model-feature links and types are four separate generic
        // repositories, each filled on its own first read.
        get => _printerFeatureRepository ?? (_printerFeatureRepository = new GenericRepository<PrinterFeature>(context, mapper));
    }

    private IGenericRepository<PrinterModelFeature> _printerModelFeatureRepository;
    public IGenericRepository<PrinterModelFeature> printerModelFeatureRepository
    {
        get => _printerModelFeatureRepository ?? (_printerModelFeatureRepository = new GenericRepository<PrinterModelFeature>(context, mapper));
    }

    private IGenericRepository<PrinterType> _printerTypeRepository;
    public IGenericRepository<PrinterType> printerTypeRepository
    {
        get => _printerTypeRepository ?? (_printerTypeRepository = new GenericRepository<PrinterType>(context, mapper));
    }

    private IGenericRepository<ItemVoidReason> _storeItemVoidReasonRepository;
    public IGenericRepository<ItemVoidReason> storeItemVoidReasonRepository
    {
        // The property name has a store prefix, but the type argument is ItemVoidReason. The type
        // parameter, not the name, decides which entity this repository handles.
        get => _storeItemVoidReasonRepository ?? (_storeItemVoidReasonRepository = new GenericRepository<ItemVoidReason>(context, mapper));
    }

    private IGenericRepository<StoreDeal> _storeDealRepository;
    public IGenericRepository<StoreDeal> storeDealRepository
    {
        // Eight deal-related repositories follow, from StoreDeal to StoreDealItem, and each is
        // built lazily into its own field.
        get => _storeDealRepository ?? (_storeDealRepository = new GenericRepository<StoreDeal>(context, mapper));
    }

    private IGenericRepository<StoreDealItemGroup> _storeDealItemGroupRepository;
    public IGenericRepository<StoreDealItemGroup> storeDealItemGroupRepository
    {
        get => _storeDealItemGroupRepository ?? (_storeDealItemGroupRepository = new GenericRepository<StoreDealItemGroup>(context, mapper));
    }

    private IGenericRepository<StoreDealItemType> _storeDealItemTypeRepository;
    public IGenericRepository<StoreDealItemType> storeDealItemTypeRepository
    {
        get => _storeDealItemTypeRepository ?? (_storeDealItemTypeRepository = new GenericRepository<StoreDealItemType>(context, mapper));
    }

    private IGenericRepository<StoreDealItemGroupRuleType> _storeDealItemGroupRuleTypeRepository;
    public IGenericRepository<StoreDealItemGroupRuleType> storeDealItemGroupRuleTypeRepository
    {
        get => _storeDealItemGroupRuleTypeRepository ?? (_storeDealItemGroupRuleTypeRepository = new GenericRepository<StoreDealItemGroupRuleType>(context, mapper));
    }

    private IGenericRepository<StoreDealItemGroupRule> _storeDealItemGroupRuleRepository;
    public IGenericRepository<StoreDealItemGroupRule> storeDealItemGroupRuleRepository
    {
        // Rules, rule types, rule fields and rule field types are cached separately. Reading the
        // rule repository creates neither the rule-type nor the field repositories.
        get => _storeDealItemGroupRuleRepository ?? (_storeDealItemGroupRuleRepository = new GenericRepository<StoreDealItemGroupRule>(context, mapper));
    }

    private IGenericRepository<StoreDealItemGroupRuleFieldType> _storeDealItemGroupRuleFieldTypeRepository;
    public IGenericRepository<StoreDealItemGroupRuleFieldType> storeDealItemGroupRuleFieldTypeRepository
    {
        get => _storeDealItemGroupRuleFieldTypeRepository ?? (_storeDealItemGroupRuleFieldTypeRepository = new GenericRepository<StoreDealItemGroupRuleFieldType>(context, mapper));
    }

    private IGenericRepository<StoreDealItemGroupRuleField> _storeDealItemGroupRuleFieldRepository;
    public IGenericRepository<StoreDealItemGroupRuleField> storeDealItemGroupRuleFieldRepository
    {
        get => _storeDealItemGroupRuleFieldRepository ?? (_storeDealItemGroupRuleFieldRepository = new GenericRepository<StoreDealItemGroupRuleField>(context, mapper));
    }

    private IGenericRepository<StoreDealItem> _storeDealItemRepository;
    public IGenericRepository<StoreDealItem> storeDealItemRepository
    {
        get => _storeDealItemRepository ?? (_storeDealItemRepository = new GenericRepository<StoreDealItem>(context, mapper));
    }

    private IGenericRepository<Order> _storeOrderRepository;
    public IGenericRepository<Order> storeOrderRepository
    {
        // This property and the order repositories below keep a store prefix in their names, while
        // their types are Order, OrderItem and so on. Read the type argument to know the entity.
        get => _storeOrderRepository ?? (_storeOrderRepository = new GenericRepository<Order>(context, mapper));
    }

    private IGenericRepository<SyncLog> _storeSyncLogRepository;
    public IGenericRepository<SyncLog> storeSyncLogRepository
    {
        // Sync logs are generic. They are distinct from the SyncDetails and SyncRecordDetails
        // repositories at the end of the class, each with its own field.
        get => _storeSyncLogRepository ?? (_storeSyncLogRepository = new GenericRepository<SyncLog>(context, mapper));
    }

    private IGenericRepository<CustomerInfo> _storeCustomerInfoRepository;
    public IGenericRepository<CustomerInfo> storeCustomerInfoRepository
    {
        get => _storeCustomerInfoRepository ?? (_storeCustomerInfoRepository = new GenericRepository<CustomerInfo>(context, mapper));
    }

    private IGenericRepository<CustomerDeliveryAddress> _storeCustomerDeliveryAddressRepository;
    public IGenericRepository<CustomerDeliveryAddress> storeCustomerDeliveryAddressRepository
    {
        // Customer info and delivery addresses are separate repositories. Reading the address
        // property does not build the customer info repository.
        get => _storeCustomerDeliveryAddressRepository ?? (_storeCustomerDeliveryAddressRepository = new GenericRepository<CustomerDeliveryAddress>(context, mapper));
    }

    private IGenericRepository<OrderDeliveryInfo> _storeOrderDeliveryInfoRepository;
    public IGenericRepository<OrderDeliveryInfo> storeOrderDeliveryInfoRepository
    {
        get => _storeOrderDeliveryInfoRepository ?? (_storeOrderDeliveryInfoRepository = new GenericRepository<OrderDeliveryInfo>(context, mapper));
    }

    private IGenericRepository<OrderHistory> _storeOrderHistoryRepository;
    public IGenericRepository<OrderHistory> storeOrderHistoryRepository
    {
        get => _storeOrderHistoryRepository ?? (_storeOrderHistoryRepository = new GenericRepository<OrderHistory>(context, mapper));
    }

    private IGenericRepository<OrderItem> _storeOrderItemRepository;
    public IGenericRepository<OrderItem> storeOrderItemRepository
    {
        // Order items, their modifiers, modifier choices and taxes each have their own cache, so a
        // caller that needs all four reads four properties.
        get => _storeOrderItemRepository ?? (_storeOrderItemRepository = new GenericRepository<OrderItem>(context, mapper));
    }

    private IGenericRepository<OrderItemModifier> _storeOrderItemModifierRepository;
    public IGenericRepository<OrderItemModifier> storeOrderItemModifierRepository
    {
        get => _storeOrderItemModifierRepository ?? (_storeOrderItemModifierRepository = new GenericRepository<OrderItemModifier>(context, mapper));
    }

    private IGenericRepository<OrderItemModifierChoice> _storeOrderItemModifierChoiceRepository;
    public IGenericRepository<OrderItemModifierChoice> storeOrderItemModifierChoiceRepository
    {
        get => _storeOrderItemModifierChoiceRepository ?? (_storeOrderItemModifierChoiceRepository = new GenericRepository<OrderItemModifierChoice>(context, mapper));
    }

    private IGenericRepository<OrderItemTax> _storeOrderItemTaxRepository;
    public IGenericRepository<OrderItemTax> storeOrderItemTaxRepository
    {
        // Item-level and order-level taxes use OrderItemTax and OrderTax, two different types
        // cached separately. The same split applies to OrderItemDiscount and OrderDiscount below.
        get => _storeOrderItemTaxRepository ?? (_storeOrderItemTaxRepository = new GenericRepository<OrderItemTax>(context, mapper));
    }

    private IGenericRepository<OrderUpdateLog> _storeOrderUpdateLogRepository;
    public IGenericRepository<OrderUpdateLog> storeOrderUpdateLogRepository
    {
        get => _storeOrderUpdateLogRepository ?? (_storeOrderUpdateLogRepository = new GenericRepository<OrderUpdateLog>(context, mapper));
    }

    private IGenericRepository<OrderItemWasteReason> _storeOrderItemWasteReasonRepository;
    public IGenericRepository<OrderItemWasteReason> storeOrderItemWasteReasonRepository
    {
        get => _storeOrderItemWasteReasonRepository ?? (_storeOrderItemWasteReasonRepository = new GenericRepository<OrderItemWasteReason>(context, mapper));
    }

    private IGenericRepository<OrderPayment> _storeOrderPaymentRepository;
    public IGenericRepository<OrderPayment> storeOrderPaymentRepository
    {
        // Payments follow the same pattern: the first read builds GenericRepository<OrderPayment>
        // over the shared context, and later reads reuse it.
        get => _storeOrderPaymentRepository ?? (_storeOrderPaymentRepository = new GenericRepository<OrderPayment>(context, mapper));
    }

    private IGenericRepository<OrderTax> _storeOrderTaxRepository;
    public IGenericRepository<OrderTax> storeOrderTaxRepository
    {
        get => _storeOrderTaxRepository ?? (_storeOrderTaxRepository = new GenericRepository<OrderTax>(context, mapper));
    }

    private IGenericRepository<OrderTransferLog> _storeOrderTransferLogRepository;
    public IGenericRepository<OrderTransferLog> storeOrderTransferLogRepository
    {
        get => _storeOrderTransferLogRepository ?? (_storeOrderTransferLogRepository = new GenericRepository<OrderTransferLog>(context, mapper));
    }

    private IGenericRepository<OrderDiscount> _storeOrderDiscountRepository;
    public IGenericRepository<OrderDiscount> storeOrderDiscountRepository
    {
        get => _storeOrderDiscountRepository ?? (_storeOrderDiscountRepository = new GenericRepository<OrderDiscount>(context, mapper));
    }

    private IGenericRepository<OrderItemDiscount> _storeOrderItemDiscountRepository;
    public IGenericRepository<OrderItemDiscount> storeOrderItemDiscountRepository
    {
        get => _storeOrderItemDiscountRepository ?? (_storeOrderItemDiscountRepository = new GenericRepository<OrderItemDiscount>(context, mapper));
    }

    private IGenericRepository<OrderItemToppingsDetail> _storeOrderItemToppingsDetailRepository;
    public IGenericRepository<OrderItemToppingsDetail> storeOrderItemToppingsDetailRepository
    {
        // Topping details for order items get their own generic repository, separate from the
        // order item modifier repositories above.
        get => _storeOrderItemToppingsDetailRepository ?? (_storeOrderItemToppingsDetailRepository = new GenericRepository<OrderItemToppingsDetail>(context, mapper));
    }

    private IGenericRepository<Role> _roleRepository;
    public IGenericRepository<Role> roleRepository
    {
        // Roles use the generic repository. Like the other caches, it belongs to this instance, so
        // a second UnitOfWorkStore builds its own role repository.
        get => _roleRepository ?? (_roleRepository = new GenericRepository<Role>(context, mapper));
    }

    private IGenericRepository<SyncDetails> _syncDetailsRepository;
    public IGenericRepository<SyncDetails> syncDetailsRepository
    {
        get => _syncDetailsRepository ?? (_syncDetailsRepository = new GenericRepository<SyncDetails>(context, mapper));
    }

    private IGenericRepository<SyncRecordDetails> _syncRecordDetailsRepository;
    public IGenericRepository<SyncRecordDetails> syncRecordDetailsRepository
    {
        // This is the last repository in the class. Like every entry, it is created from the
        // inherited context and the stored mapper on first read, and then returned unchanged for
        // as long as this object lives.
        get => _syncRecordDetailsRepository ?? (_syncRecordDetailsRepository = new GenericRepository<SyncRecordDetails>(context, mapper));
    }
}
