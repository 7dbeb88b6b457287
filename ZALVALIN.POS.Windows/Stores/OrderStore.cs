/*
 * Holds one point-of-sale order while it is being edited: the order object, its line items, the
 * item being built, and the computed tax lines. Replacing any of these through its property raises
 * a matching event. An item is built with SetCurrentItem, SetCurrentItemSize and
 * AddTaxesToCurrentItem, then AddItem either merges it into an equal line by raising that line's
 * quantity or inserts it at the top. Each item or discount change recomputes in a fixed order:
 * item price, CalculateSubTotal, UpdateOrderDiscount, then CalculateTax, which sets Order.Amount
 * through CalculateTotal. On an order already saved (Order.id > 0), persisted lines are flagged
 * with a modification type rather than removed, and totals skip lines marked Deleted. Payment
 * methods track tendered amounts, round-off and change against Order.Amount plus gratuity.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Enums;
using ZALVALIN.Domain.Desktop.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ZALVALIN.Domain.Desktop.Models.DTO;

namespace ZALVALIN.POS.Windows.Stores
{
    /// <summary>
    /// Abstract base whose only virtual member is SetOrderOnView. Every method reads and writes the
    /// shared fields below directly, so the store holds state for a single order at a time.
    /// </summary>
    public abstract class OrderStore
    {
        private readonly IAppStateManager appStateManager;
        /// <summary>
        /// Supplies the collection conversion, discount arithmetic and rounding that every price,
        /// discount and payment calculation in this class goes through.
        /// </summary>
        private readonly IHelperService helperService;

        /// <summary>
        /// Backing fields for the notifying properties below; writing a field directly skips the
        /// change event that the property setter raises.
        /// </summary>
        private IOrder _Order;
        private enumOrderType _OrderType;
        private ObservableCollection<OrderItem> _OrderItems;
        private OrderItem _CurrentItem;
        private ObservableCollection<OrderTax> _OrderTaxes;

        public OrderStore(IAppStateManager appStateManager, IHelperService helperService)
        {
            this.appStateManager = appStateManager;
            this.helperService = helperService;
        }


        /// <summary>
        /// Order-level counter that ClearOrderState resets to zero; it is separate from the
        /// identifier carried by each OrderItem.
        /// </summary>
        public int identifier { get; set; }
        /// <summary>
        /// Raised after the Order reference is replaced, including when ClearOrderState sets it to
        /// null; changing a property on the order object itself does not raise it.
        /// </summary>
        public event Action OrderObjectChanged;
        private void OnOrderObjectChanged()
        {
            OrderObjectChanged?.Invoke();
        }

        public IOrder Order
        {
            get
            {
                return _Order;
            }
            set
            {
                // The new order is stored before listeners run, so a handler reading Order already
                // sees the new value.
                _Order = value;
                OnOrderObjectChanged();
            }
        }

        public event Action OrderTypeChangedEvent;
        private void OnOrderTypeChanged()
        {
            OrderTypeChangedEvent?.Invoke();
        }
        /// <summary>
        /// Setting this raises OrderTypeChangedEvent even when the value does not change.
        /// </summary>
        public enumOrderType OrderType
        {
            get
            {
                return _OrderType;
            }
            set
            {
                _OrderType = value;
                OnOrderTypeChanged();
            }
        }
        /// <summary>
        /// OrderName and OrderNo are plain values that raise no event; SetOrderOnView fills both,
        /// while ClearOrderState empties only OrderNo.
        /// </summary>
        public String OrderName { get; set; }
        public string OrderNo { get; set; }
        public event Action OrderItemsChangedEvent;
        private void OnOrderItemsChanged()
        {
            OrderItemsChangedEvent?.Invoke();
        }
        /// <summary>
        /// Only assigning a new collection raises OrderItemsChangedEvent; Insert and RemoveAt on
        /// the existing collection raise its own CollectionChanged notification instead.
        /// </summary>
        public ObservableCollection<OrderItem> OrderItems
        {
            get
            {
                return _OrderItems;
            }
            set
            {
                _OrderItems = value;
                OnOrderItemsChanged();
            }
        }
        public event Action CurrentItemChangedEvent;
        private void OnCurrentItemChanged()
        {
            CurrentItemChangedEvent?.Invoke();
        }
        /// <summary>
        /// The item being assembled before AddItem; after AddItem inserts it, this still points at
        /// the same object that now sits in OrderItems.
        /// </summary>
        public OrderItem CurrentItem
        {
            get
            {
                return _CurrentItem;
            }
            set
            {
                _CurrentItem = value;
                OnCurrentItemChanged();
            }
        }
        public Int32 scrollTop { get; set; }
        public event Action OrderTaxesChangedEvent;
        private void OnOrderTaxesChanged()
        {
            OrderTaxesChangedEvent?.Invoke();
        }
        /// <summary>
        /// CalculateTax rebuilds this as a new collection on every run, and it is null whenever the
        /// order has no items.
        /// </summary>
        public ObservableCollection<OrderTax> OrderTaxes
        {
            get
            {
                return _OrderTaxes;
            }
            set
            {
                _OrderTaxes = value;
                OnOrderTaxesChanged();
            }
        }

        /// <summary>
        /// No property backs this event; the discount methods and SetOrderOnView raise it after
        /// they change a discount.
        /// </summary>
        public event Action OrderDiscountChangedEvent;
        private void OnOrderDiscountChanged()
        {
            OrderDiscountChangedEvent?.Invoke();
        }

        public SelectedDiscount selectedDiscount { get; set; }

        /// <summary>
        /// Reuses the current OrderItem when it already holds the same menu item Id, and otherwise
        /// creates a new one with the next free identifier. In both cases it overwrites the basic
        /// fields, sets quantity to 1, sets unit and line price to unitPrice and attaches a new
        /// Discount. It always returns true.
        /// </summary>
        public bool SetCurrentItem(MenuItem item, decimal unitPrice = 0.00M)
        {            
            // When the Id matches, the existing object keeps its identifier, size, modifiers,
            // toppings and taxes; only the fields assigned below are reset.
            if(CurrentItem == null || CurrentItem.Id != item.Id)
            {
                CurrentItem = new OrderItem();
                CurrentItem.identifier = GetItemIdentifier();
            }
            
            CurrentItem.Id = item.Id;
            CurrentItem.SyncId = item.SyncId;
            CurrentItem.Name = item.Name;
            CurrentItem.itemType = item.itemType;
            CurrentItem.meaurementType = item.measurementType;
            CurrentItem.Quantity = 1;          
            CurrentItem.UnitPrice = unitPrice;
            CurrentItem.Price = unitPrice;
            CurrentItem.modificationType = ModificationType.Inserted;
            CurrentItem.IsDiscounted = item.IsDiscounted;
            // A new Discount object is attached rather than null, so GetExistingItem compares it
            // through the Id and SyncId branches and not through the both-null branch.
            CurrentItem.discount = new Discount();
            return true;
        }

        /// <summary>
        /// Fills size, measurement and price on the current item and returns false without changing
        /// anything when there is no current item. The line price is set back to the size's unit
        /// price, replacing the value that SetCurrentItem set.
        /// </summary>
        public bool SetCurrentItemSize(int sizeId, string sizeSyncId, string measurementId, string sizeName, decimal unitPrice, decimal? unit, bool isCustomizable = false, List<MenuItemPizzaToppingGroup> listToppings = null)
        {
            if (CurrentItem != null)
            {
                CurrentItem.SizeId = sizeId;
                CurrentItem.SizeSyncId = sizeSyncId;
                CurrentItem.measurementId = measurementId;
                CurrentItem.SizeName = sizeName;
                CurrentItem.UnitPrice = unitPrice;
                CurrentItem.Price = unitPrice;
                CurrentItem.Unit = unit;
                CurrentItem.isCustomizable = isCustomizable;
                // When no toppings are passed, any toppings the item already has are kept.
                if(listToppings != null)
                {
                    // The ObservableCollection constructor copies the list's elements into a new
                    // collection, so later adds or removes on listToppings do not reach the item;
                    // the group objects themselves are shared.
                    CurrentItem.listPizzaTopping = new ObservableCollection<MenuItemPizzaToppingGroup>(listToppings);
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Appends to the current item's tax list instead of replacing it, so calling this twice
        /// adds the entries twice, and each entry counts again in CalculateTax. Nothing happens
        /// when there is no current item.
        /// </summary>
        public void AddTaxesToCurrentItem(List<OrderItemTax> listTax)
        {
            if (CurrentItem != null)
            {
                if(CurrentItem.listTax == null)
                {
                    CurrentItem.listTax = new List<OrderItemTax>();
                }
                CurrentItem.listTax.AddRange(listTax);
            }
        }

        /// <summary>
        /// Looks for an existing line that the current item can be merged into. A candidate must
        /// have the same Id and SizeId, no seats, no comments, and an equivalent discount.
        /// Equivalent means both null, both empty (Id 0 and blank SyncId), or both real with equal
        /// Id. Modifier groups and their choices are then compared by Id, the first candidate that
        /// matches fully is returned, and null is returned when none does.
        /// </summary>
        private OrderItem GetExistingItem()
        {  
            List<OrderItem> existing = null;
            // On a saved order, only lines still marked Inserted can be merged into, and real
            // discounts must also have equal SyncIds; lines with any other modification type are
            // never candidates.
            if (Order != null && Order.id > 0)
            {
                existing = OrderItems.Where(x => x.Id == CurrentItem.Id
                                              && x.SizeId == CurrentItem.SizeId 
                                              && string.IsNullOrWhiteSpace(x.Seats)
                                              && string.IsNullOrWhiteSpace(x.Comments)
                                              && ((x.discount == null && CurrentItem.discount == null)
                                                  || (x.discount != null && CurrentItem.discount != null
                                                  && x.discount.Id == 0 && CurrentItem.discount.Id == 0
                                                  && string.IsNullOrWhiteSpace(x.discount.SyncId) && string.IsNullOrWhiteSpace(CurrentItem.discount.SyncId))
                                                  || (x.discount != null && CurrentItem.discount != null
                                                  && x.discount.Id != 0 && CurrentItem.discount.Id != 0
                                                  && !string.IsNullOrWhiteSpace(x.discount.SyncId) && !string.IsNullOrWhiteSpace(CurrentItem.discount.SyncId)
                                                  && x.discount.Id == CurrentItem.discount.Id && x.discount.SyncId == CurrentItem.discount.SyncId))
                                              && x.modificationType == ModificationType.Inserted).ToList();
            }
            else
            {
                existing = OrderItems.Where(x => x.Id == CurrentItem.Id 
                                     && x.SizeId == CurrentItem.SizeId 
                                     && string.IsNullOrWhiteSpace(x.Seats)
                                     && string.IsNullOrWhiteSpace(x.Comments)
                                     && ((x.discount == null && CurrentItem.discount == null)
                                         || (x.discount != null && CurrentItem.discount != null
                                         && x.discount.Id == 0 && CurrentItem.discount.Id == 0
                                         && string.IsNullOrWhiteSpace(x.discount.SyncId) && string.IsNullOrWhiteSpace(CurrentItem.discount.SyncId))
                                         || (x.discount != null && CurrentItem.discount != null
                                         && x.discount.Id != 0 && CurrentItem.discount.Id != 0
                                         && !string.IsNullOrWhiteSpace(x.discount.SyncId) && !string.IsNullOrWhiteSpace(CurrentItem.discount.SyncId)
                                         && x.discount.Id == CurrentItem.discount.Id)))
                                     .ToList();
            }
            // The candidates below are tried in list order, and each starts with result reset to
            // false.
            if (existing != null && existing.Count > 0)
            {
                OrderItem existingItem = null;
                bool result = false;
                foreach (OrderItem res in existing)
                {
                    if (res != null)
                    {
                        existingItem = res;
                        result = false;

                        //both has null modifier
                        if ((res.listModifier == null || res.listModifier.Count == 0) && CurrentItem.listModifier == null)
                        {
                            result = true;
                        }

                        if (!result)
                        {
                            //compare modifier count
                            if (res.listModifier != null && CurrentItem.listModifier != null && res.listModifier.Count == CurrentItem.listModifier.Count)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }

                            //compare modifier ids
                            if (result)
                            {
                                // The join counts matching pairs, so the check below passes only
                                // when the pair count equals both list sizes. For example, groups
                                // {1,2} against {1,3} give one pair and fail, and {1,1} against
                                // {1,1} give four pairs and also fail.
                                var compareModifiers = from ei in res.listModifier
                                                       join ci in CurrentItem.listModifier
                                                       on ei.Id equals ci.Id
                                                       select ei.Id;

                                int count = compareModifiers.Count();
                                if (count == CurrentItem.listModifier.Count && count == res.listModifier.Count)
                                {
                                    result = true;
                                }
                                else
                                {
                                    result = false;
                                }
                            }

                            //modifier
                            if (result)
                            {
                                // Each modifier group must then have a choice list on both sides,
                                // with the same choice Ids by the same pair-count rule. A group
                                // with a null choice list on either side rules the candidate out.
                                foreach (MenuItemModifierGroup modifier in res.listModifier)
                                {
                                    var temp_modifier = CurrentItem.listModifier.Where(x => x.Id == modifier.Id).Single();

                                    //choice
                                    if (modifier.listChoice != null && temp_modifier.listChoice != null)
                                    {
                                        if (modifier.listChoice.Count == temp_modifier.listChoice.Count)
                                        {
                                            var compareChoices = from ec in modifier.listChoice
                                                                 join cc in temp_modifier.listChoice
                                                                 on ec.Id equals cc.Id
                                                                 select ec.Id;

                                            int count = compareChoices.Count();
                                            if (count == modifier.listChoice.Count && count == temp_modifier.listChoice.Count)
                                            {
                                                result = true;
                                            }
                                            else
                                            {
                                                result = false;
                                            }
                                        }
                                        else
                                        {
                                            result = false;
                                        }
                                    }
                                    else
                                    {
                                        result = false;
                                    }

                                    if (!result)
                                    {
                                        break;
                                    }
                                }

                            }//modifier
                        }


                        // Stops at the first candidate that matched on every check; existingItem
                        // then refers to that line.
                        if (result)
                        {
                            break;
                        }
                    }
                }

                // When the loop ends on a failed candidate, existingItem still refers to it, so it
                // is cleared here and only a full match is returned.
                if (!result)
                    existingItem = null;

                return existingItem;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns one more than the highest identifier in the list, or 1 when the list is null or
        /// empty. For example, identifiers 3, 7 and 5 give 8. Gaps left by removed lines are not
        /// reused.
        /// </summary>
        private int GetItemIdentifier()
        {
            int newIdentifier = 0;
            if (OrderItems != null && OrderItems.Count > 0)
            {
                newIdentifier = OrderItems.Max(x => x.identifier);
            }
            newIdentifier += 1;

            return newIdentifier ;
        }

        /// <summary>
        /// Reports whether a line with the current item's identifier is already in the list; an
        /// identifier of zero or less never counts as a duplicate.
        /// </summary>
        private bool CheckForDuplicateIdentifier()
        {
            bool existingIdentifier = false;
            if (OrderItems != null && OrderItems.Count > 0)
            {
                if(CurrentItem != null && CurrentItem.identifier > 0)
                {
                    existingIdentifier = OrderItems.Where(x => x.identifier == CurrentItem.identifier).Count() > 0;
                }
            }

            return existingIdentifier;
        }

        /// <summary>
        /// Adds the current item to the order and returns false when there is no order or when its
        /// identifier is already present. CurrentItem must be set before this is called, because it
        /// is read without a null check.
        /// </summary>
        public bool AddItem()
        {
            if (Order != null)
            {
                // A new collection is assigned through the property, so OrderItemsChangedEvent
                // fires before the first item goes in.
                if (OrderItems == null)
                {
                    OrderItems = new ObservableCollection<OrderItem>();
                }

                OrderItem existingItem = null;
                // Customizable pizzas always become their own line; every other item, including a
                // pizza that is not customizable, first looks for a line to merge with.
                if (CurrentItem.itemType != (int)enumItemType.Pizza || (CurrentItem.itemType == (int)enumItemType.Pizza && !CurrentItem.isCustomizable))
                {
                    existingItem = GetExistingItem();
                }

                if (existingItem != null)
                {
                    // On a merge, the matching line's quantity goes up by one and the current item
                    // is not inserted. This still returns true when that line is already at the
                    // 999 cap and nothing changes.
                    IncreaseQuantity(existingItem.identifier);
                    return true;
                }
                else
                {
                    if (!CheckForDuplicateIdentifier())
                    {
                        // UpdateItemPrice runs before insertion so the line enters the list with a
                        // price that includes its own discount.
                        CurrentItem.AddedOn = DateTime.Now;
                        UpdateItemPrice(CurrentItem);
                        // New lines go to index 0, so the newest item is first, which is why
                        // First() below refers to the line just inserted.
                        OrderItems.Insert(0, CurrentItem);
                        OrderItems.First().Quantity = 1;
                        // CalculateTax has to come last, because CalculateTotal inside it reads
                        // Order.SubTotal and Order.discount.Amount, which the two calls before it
                        // refresh.
                        CalculateSubTotal();
                        UpdateOrderDiscount();
                        CalculateTax();

                        // On a saved order, the new line is flagged as an inserted modification.
                        if (Order != null && Order.id > 0)
                        {
                            OrderItems.First().modificationType = ModificationType.Inserted;
                            OrderItems.First().IsModified = true;
                        }


                    }
                    else
                    {
                        return false;
                    }

                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Raises the quantity of every line with this identifier by one, up to a cap of 999, then
        /// recomputes that line and the order totals. An identifier of zero or less is ignored, and
        /// OrderItems must not be null.
        /// </summary>
        public void IncreaseQuantity(int identifier)
        {
            if (identifier > 0)
            {
                for (int i = 0; i < OrderItems.Count; i++)
                {
                    if (OrderItems[i].identifier == identifier)
                    {
                        if (OrderItems[i].Quantity < 999)
                        {
                            OrderItems[i].Quantity += 1;
                            // The item discount is recomputed before the price because the price
                            // subtracts discount.Amount, and that amount depends on the new
                            // quantity.
                            UpdateItemDiscount(OrderItems[i]);
                            UpdateItemPrice(OrderItems[i]);
                            CalculateSubTotal();
                            UpdateOrderDiscount();
                            CalculateTax();

                            // Only lines already persisted on a saved order (OrderItemId > 0) are
                            // marked as quantity changes; lines added in this session keep their
                            // Inserted flag.
                            if (Order != null && Order.id > 0 && OrderItems[i].OrderItemId > 0)
                            {
                                OrderItems[i].modificationType = ModificationType.QuantityModified;
                                OrderItems[i].IsModified = true;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Lowers the quantity by one but never below 1, then recomputes the same way
        /// IncreaseQuantity does. For example, a quantity of 3 becomes 2.
        /// </summary>
        public void DecreaseQuantity(int identifier)
        {
            if (identifier > 0)
            {
                for (int i = 0; i < OrderItems.Count; i++)
                {
                    if (OrderItems[i].identifier == identifier)
                    {
                        if (OrderItems[i].Quantity > 1)
                        {
                            // The quantity before the step down is saved here, and
                            // DeleteExistingItem and DeleteAllItem later restore it. This is the
                            // only place in the class that writes QuantityOld.
                            OrderItems[i].QuantityOld = OrderItems[i].Quantity;
                            OrderItems[i].Quantity -= 1;                            
                            UpdateItemDiscount(OrderItems[i]);
                            UpdateItemPrice(OrderItems[i]);
                            CalculateSubTotal();
                            UpdateOrderDiscount();
                            CalculateTax();

                            if (Order != null && Order.id > 0 && OrderItems[i].OrderItemId > 0)
                            {
                                OrderItems[i].modificationType = ModificationType.QuantityModified;
                                OrderItems[i].IsModified = true;
                            }
                        } 
                    }
                }
            }
        }

        public int ManagerAboveStaffAccessId { get; set; }
        public string ManagerAboveStaffAccessSyncId { get; set; }
        /// <summary>
        /// Physically removes the first line with this identifier, whatever its saved state, and
        /// recomputes totals. OrderItems must not be null.
        /// </summary>
        public void DeleteNewItem(int identifier)
        {
            if (identifier > 0)
            {
                for (int i = 0; i < OrderItems.Count; i++)
                {
                    if (OrderItems[i].identifier == identifier)
                    {
                        OrderItems.RemoveAt(i);
                        CalculateSubTotal();
                        UpdateOrderDiscount();
                        CalculateTax();
                        break;
                    }
                }

                // Once the last line is gone, the order-level discount is reset through
                // ClearOrderDiscount, which also recomputes totals and raises the discount event.
                if (OrderItems == null || OrderItems.Count == 0)
                {
                    ClearOrderDiscount();
                }
            }
        }
        /// <summary>
        /// Used on a saved order: it keeps a persisted line in the list but marks it Deleted, so
        /// every total below skips it. Lines with OrderItemId 0 are left untouched here;
        /// DeleteNewItem removes those instead.
        /// </summary>
        public void DeleteExistingItem(int identifier) 
        {
            if (identifier > 0)
            {
                if (Order != null && Order.id > 0 && OrderItems != null && OrderItems.Count > 0)
                {
                    for (int i = 0; i < OrderItems.Count; i++)
                    {
                        if (OrderItems[i].identifier == identifier && OrderItems[i].OrderItemId > 0)
                        {
                            OrderItems[i].modificationType = ModificationType.Deleted;
                            OrderItems[i].IsModified = true;
                            // Quantity is set back to QuantityOld, the value DecreaseQuantity
                            // recorded before its last step down.
                            OrderItems[i].Quantity = OrderItems[i].QuantityOld;
                            CalculateSubTotal();
                            UpdateOrderDiscount();
                            CalculateTax();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks every persisted line of a saved order as Deleted, the same way DeleteExistingItem
        /// does. Unlike that method, it does not recompute subtotal, discount or tax, so totals
        /// keep their previous values.
        /// </summary>
        public void DeleteAllItem()
        {                       
            if (Order != null && Order.id > 0 && OrderItems != null && OrderItems.Count > 0)
            {
                for (int i = 0; i < OrderItems.Count; i++)
                {
                    if (OrderItems[i] != null && OrderItems[i].OrderItemId > 0)
                    {
                        OrderItems[i].modificationType = ModificationType.Deleted;
                        OrderItems[i].IsModified = true;
                        OrderItems[i].Quantity = OrderItems[i].QuantityOld;
                    }
                }
            }            
        }

        /// <summary>
        /// Records a waste or void entry on the order for one persisted line of a saved order and
        /// flags that line with hasWaste. The quantity comes from the caller as given.
        /// </summary>
        public void AddWasteItem(int identifier, int voidReasonId, string voidReasonSyncId, string comments, int quantity, bool isWaste)
        {
            if (identifier > 0)
            {
                if (Order != null && Order.id > 0 && OrderItems != null && OrderItems.Count > 0)
                {
                    OrderItem currentItem = OrderItems.Where(x => x.identifier == identifier).SingleOrDefault();
                    if (currentItem != null && currentItem.OrderItemId > 0)
                    {
                        OrderItems.Where(x => x.identifier == identifier).Single().hasWaste = true;

                        if (Order.listWasteItem == null)
                        {
                            Order.listWasteItem = new List<WasteItem>();
                        }

                        WasteItem wasteItem = new WasteItem();
                        wasteItem.OrderItemId = currentItem.OrderItemId;
                        wasteItem.Quantity = quantity;
                        wasteItem.ReasonId = voidReasonId;
                        wasteItem.ReasonSyncId = voidReasonSyncId;
                        wasteItem.Comments = comments;
                        wasteItem.isWaste = isWaste;
                        Order.listWasteItem.Add(wasteItem);
                    }
                }
            }
        }
        /// <summary>
        /// Adds one waste entry per persisted line, each with the line's full current quantity, to
        /// any entries the order already has. Lines never saved are skipped, and hasWaste is not
        /// set on the lines.
        /// </summary>
        public void AddWasteItemsVoidOrder(int voidReasonId, string voidReasonSyncId, string comments, bool isWaste)
        {
                if (Order != null && Order.id > 0 && OrderItems != null && OrderItems.Count > 0)
                {
                foreach (OrderItem item in OrderItems)
                { 
                    if (item != null && item.OrderItemId > 0)
                    {
                        if (Order.listWasteItem == null)
                        {
                            Order.listWasteItem = new List<WasteItem>();
                        }

                        WasteItem wasteItem = new WasteItem();
                        wasteItem.OrderItemId = item.OrderItemId;
                        wasteItem.Quantity = item.Quantity;
                        wasteItem.ReasonId = voidReasonId;
                        wasteItem.ReasonSyncId = voidReasonSyncId;
                        wasteItem.Comments = comments;
                        wasteItem.isWaste = isWaste;
                        Order.listWasteItem.Add(wasteItem);
                    }
                }
                }
        }

        /// <summary>
        /// Sets Order.Amount to SubTotal plus the sum of the tax amounts minus the order discount,
        /// with a floor of zero. For example, SubTotal 50, taxes 4 and 1, and an order discount of
        /// 10 give 45. Order must not be null.
        /// </summary>
        public void CalculateTotal(List<OrderTax> listTax)
        {                         
            if (listTax == null || listTax.Count == 0)
            {
                Order.Amount = Order.SubTotal;
            }
            else
            {                
                Order.Amount = Order.SubTotal + listTax.Sum(x => x.Amount); 
            }

            if (Order.discount != null)
            {
                // SubTotal already has item discounts taken off, so only the order-level discount
                // is subtracted here.
                Order.Amount -= Order.discount.Amount;
                if (Order.Amount < 0)
                {
                    Order.Amount = 0.00M;
                }
            }
        }

        /// <summary>
        /// Sets the current item's line price to its full unit price (base plus modifiers plus
        /// selected toppings) times quantity; unlike UpdateItemPrice, it subtracts no discount.
        /// </summary>
        public void CalculateItemPrice()
        {
            if (CurrentItem != null)
            {
                var listModifier = helperService.ConvertObservableCollectionToList(CurrentItem.listModifier);
                var listPizzaTopping = helperService.ConvertObservableCollectionToList(CurrentItem.listPizzaTopping);
                CurrentItem.Price = GetItemUnitPrice(CurrentItem.UnitPrice, listModifier, listPizzaTopping) * CurrentItem.Quantity;
            }
        }

        public void CalculateSubTotal()
        {
            decimal itemsDiscount = 0.00M;
            if (OrderItems != null && OrderItems.Count > 0)
            {
                Order.SubTotal = 0.00M;

                // ForEach is a List method, hence the ToList copy; the items in the copy are the
                // same objects, so changes made through them reach the real lines.
                OrderItems.ToList().ForEach(x => {

                    if (x.modificationType != ModificationType.Deleted)
                    {
                        var listModifier = helperService.ConvertObservableCollectionToList(x.listModifier);
                        var listPizzaTopping = helperService.ConvertObservableCollectionToList(x.listPizzaTopping);
                        Order.SubTotal += GetItemUnitPrice(x.UnitPrice, listModifier, listPizzaTopping) * x.Quantity;
                        if (x.discount != null)
                        {
                            itemsDiscount += x.discount.Amount;
                        }
                    }
                });
                Order.SubTotal -= itemsDiscount;
                if (Order.SubTotal < 0)
                {
                    Order.SubTotal = 0.00M;
                }
            }
            else
            {
                Order.SubTotal = 0.00M;
            }
        }

        /// <summary>
        /// Builds one tax line per distinct tax name from the lines not marked Deleted. Each line's
        /// taxable base is its price after its item discount or its share of the order discount.
        /// The bases are summed per name, then turned into tax amounts, and finally CalculateTotal
        /// sets Order.Amount. As side effects, it writes each line's full unit price and
        /// order-discount share back onto the line.
        /// </summary>
        public void CalculateTax()
        {
            List<OrderTax> listUniqueTax = new List<OrderTax>();

            if (OrderItems != null && OrderItems.Count > 0)
            {
                // The discountable subtotal is computed once and handed to GetItemPrice as the
                // base for sharing the order discount out among lines.
                decimal discountAbleSubTotal = GetDiscountAbleSubTotal();

                OrderItems.ToList().ForEach(x => 
                {
                    if (x.modificationType != ModificationType.Deleted)
                    {
                        List<MenuItemModifierGroup> listModifier = helperService.ConvertObservableCollectionToList(x.listModifier);
                        List<MenuItemPizzaToppingGroup> listPizzaTopping = helperService.ConvertObservableCollectionToList(x.listPizzaTopping);
                        int Qty = x.Quantity;
                        decimal UnitPrice = GetItemUnitPrice(x.UnitPrice, listModifier, listPizzaTopping);
                        x.UnitPriceInclusiveModifierUnitPrice = UnitPrice;
                        decimal ItemPrice = 0.00M;
                        decimal orderDiscount = 0.00M;
                        // orderDiscount starts at zero and changes only when the line has no real
                        // item discount, the order has a real discount, and the line is
                        // IsDiscounted.
                        ItemPrice = GetItemPrice(discountAbleSubTotal, UnitPrice, x.discount,Order.discount, x.IsDiscounted, Qty, ref orderDiscount);
                        x.orderDiscount = orderDiscount;
                        if (x.listTax != null && x.listTax.Count > 0)
                        {
                            x.listTax.ForEach(tax =>
                            {
                                // Taxes are grouped by TaxName alone, so two taxes with the same
                                // name fold into the entry created first and keep that entry's
                                // rate, rate type and ids.
                                var existingTaxType = listUniqueTax
                                .SingleOrDefault(t => t.Name.Equals(tax.TaxName));

                                if (existingTaxType == null)
                                {
                                    listUniqueTax.Add(new OrderTax
                                    {
                                        Name = tax.TaxName,
                                        TaxId = tax.TaxId,
                                        TaxSyncId = tax.TaxSyncId,
                                        Rate = tax.Rate,
                                        RateTypeId = tax.RateType,
                                        Symbol = tax.Symbol,                                        
                                        displayOrder = tax.displayOrder,
                                        Amount = tax.RateType == 2 ? tax.Rate * Qty : ItemPrice
                                    });
                                }
                                else
                                {
                                    listUniqueTax.ForEach(i =>
                                    {
                                        if (i.Name == existingTaxType.Name)
                                        {
                                            // existingTaxType is the same object as i, so this
                                            // line adds the current line's base to that entry's
                                            // running amount.
                                            i.Amount = existingTaxType.Amount + (tax.RateType == 2 ? tax.Rate * Qty : ItemPrice);
                                        }
                                    });
                                }
                            });
                        }
                    }
                });


                if (listUniqueTax != null && listUniqueTax.Count > 0)
                {
                    listUniqueTax.ForEach(x => {
                        // For example, lines priced 20 and 30 that share a type 1 tax at rate 5
                        // accumulate 50, which becomes 2.50. A type 2 tax with Rate 0.50 on
                        // quantity 3 becomes 1.50. Any other rate type keeps its accumulated base.
                        if (x.RateTypeId == 1)
                        {
                            x.Amount = helperService.RoundOffTwoDecimal(x.Amount * x.Rate / 100);
                        }
                        else if (x.RateTypeId == 2)
                        {
                            x.Amount = helperService.RoundOffTwoDecimal(x.Amount);
                        }
                    });
                }

                // The total is computed from the unsorted list; only the published OrderTaxes
                // collection is ordered by displayOrder.
                CalculateTotal(listUniqueTax);

                // Assigning a new collection raises OrderTaxesChangedEvent on every tax
                // recalculation.
                OrderTaxes = new ObservableCollection<OrderTax>(listUniqueTax.OrderBy(x => x.displayOrder));

                if (Order.discount != null)
                {
                    if (Order.Amount < 0)
                    {
                        Order.Amount = 0.00M;
                        if (OrderTaxes != null && OrderTaxes.Count > 0)
                        {
                            OrderTaxes.ToList().ForEach(x => x.Amount = 0.00M);
                        }
                    }
                }
            }
            else
            {
                // With no items, the amount is zero and the tax list is null; SubTotal is left for
                // CalculateSubTotal to zero.
                Order.Amount = 0.00M;
                OrderTaxes = null;
            }
        }
        /// <summary>
        /// Points the order's item and tax lists at the store's current collections, so from then
        /// on the order and the store share the same instances.
        /// </summary>
        public void SetOrderModel()
        {           
            if (Order != null)
            {
                Order.listItem = OrderItems;
                Order.listTax = OrderTaxes;
            }
        }

        /// <summary>
        /// Resets the store for a new order; the three property assignments raise their change
        /// events. CurrentItem, OrderName, OrderType and the discount fields keep their values.
        /// </summary>
        public void ClearOrderState()
        {
            Order = null;
            OrderItems = null;
            OrderTaxes = null;
            OrderNo = string.Empty;
            identifier = 0;
            this.TempOrder = null;
        }

        /// <summary>
        /// Clears tendered payments, change and gratuity so settlement can start over; items,
        /// totals, discounts and RoundOff are kept.
        /// </summary>
        public void ClearOrderSettleState()
        {
            if (Order != null)
            {
                Order.TotalRecieved = 0.00M;
                Order.BalanceReturn = 0.00M;
                Order.listPayment = null;
                Order.Gratuity = null;
            }
        }
        /// <summary>
        /// Holds the order last passed to SetOrderOnView; ClearOrderState sets it back to null.
        /// </summary>
        public IOrder TempOrder { get; set; } = null;
        /// <summary>
        /// Loads a fetched order into the current Order, which must already be non-null because its
        /// fields are written directly. Header fields are copied, the item and tax collections are
        /// shared by reference, and totals are then recomputed from the items. Events fire in this
        /// order: order type, taxes, items, taxes again from CalculateTax, then discount and items.
        /// </summary>
        public virtual void SetOrderOnView(IOrder _order)
        {
            if (_order != null)
            {
                this.TempOrder = _order;
                Order.OrderName = _order.OrderName;
                Order.OrderNo = _order.OrderNo;
                Order.OrderDate = _order.OrderDate;
                Order.StaffName = _order.StaffName;
                Order.OrderType = _order.OrderType;
                Order.IsPrintable = _order.IsPrintable;
                Order.StaffAccessId = _order.StaffAccessId;
                Order.StaffAccessSyncId = _order.StaffAccessSyncId;
                Order.IsPrinted = _order.IsPrinted;

                Order.listTax = _order.listTax;
                Order.listItem = _order.listItem;

                OrderName = _order.OrderName;
                OrderNo = _order.OrderNo;

                OrderType = _order.OrderType;

                Order.discount = _order.discount;
                // discount and discountOld refer to the same loaded object, so a field change on
                // one is visible through the other. ApplyOrderDiscount replaces Order.discount
                // with a new object and leaves discountOld on the loaded one.
                Order.discountOld = _order.discount;

                OrderTaxes = _order.listTax;
                
                OrderItems = _order.listItem;

                CalculateSubTotal();                
                // CalculateTax replaces OrderTaxes with taxes rebuilt from each line's listTax, so
                // the loaded tax list stays only on Order.listTax.
                CalculateTax();

                OnOrderDiscountChanged();
                OnOrderItemsChanged();
            }
        }

        /// <summary>
        /// Gets the balance amount based on order total and payments recieved
        /// </summary>
        /// <returns>Balance amount</returns>
        public decimal GetBalance()
        {
            decimal balance = 0.00M;
            decimal orderTotal = 0.00M;
            if (Order != null)
            {
                decimal gratuityAmount = 0.00M;
                if(Order.Gratuity != null)
                {
                    gratuityAmount = Order.Gratuity.Amount;
                }
                decimal paymentRecieved = GetPaymentRecieved();
                // The amount due is the order amount plus gratuity minus RoundOff. For example,
                // Amount 20, gratuity 2, RoundOff 0.05 and 10 paid leave a balance of 11.95. An
                // overpayment gives a balance of zero, and GetBalanceReturn reports the change
                // instead.
                orderTotal = Order.Amount + gratuityAmount - Order.RoundOff;
                if (paymentRecieved > orderTotal)
                {
                    if (Order.RoundOff < 0)
                    {
                        balance = 0.00M;
                    }
                    else
                    {
                        balance = 0.00M;
                    }
                }
                else
                {
                    balance = orderTotal - paymentRecieved;
                }
            }
            return balance;
        }
        /// <summary>
        /// Sums the tendered Amount of every payment, including cash beyond the total, and returns
        /// 0 when there is no order or no payments.
        /// </summary>
        public decimal GetPaymentRecieved()
        {
            decimal paymentRecieved = 0.00M;
            if (Order != null && Order.listPayment != null)
            {
                foreach (Payment item in Order.listPayment)
                {
                    paymentRecieved += item.Amount;
                }
            }
            return paymentRecieved;
        }
        /// <summary>
        /// Records a tendered amount. ActualSale is the part of that amount that still counts
        /// toward Order.Amount, computed without gratuity or round-off. For example, with Amount
        /// 30, prior ActualSale 20 and 15 tendered, actualSale is 10. Once earlier payments cover
        /// the total, actualSale stays 0.
        /// </summary>
        public void RecievePayment(PaymentMode paymentMode, decimal amount, decimal balance, bool isRoundedOff = false)
        {
            if (Order != null)
            {
                if (Order.listPayment == null)
                {
                    Order.listPayment = new ObservableCollection<Payment>();
                }

                decimal orderTotal = Order.Amount;
                decimal totalSale = Order.listPayment.Sum(x => x.ActualSale);
                decimal actualSale = 0.00M;


                if(totalSale < orderTotal)
                {
                    if(amount > orderTotal - totalSale)
                    {
                        actualSale = orderTotal - totalSale;
                    }
                    else
                    {
                        actualSale = amount;
                    }
                }

                int identifier = 1;
                // All cash goes into the first cash entry, whose Amount and ActualSale grow. Each
                // other payment becomes a new entry whose identifier is one more than the highest
                // so far, and the first entry gets 1.
                if (paymentMode == PaymentMode.Cash && Order.listPayment.Any(x => x.PaymentMode == PaymentMode.Cash))
                {
                    Order.listPayment.Where(x => x.PaymentMode == PaymentMode.Cash).FirstOrDefault().Amount += amount;
                    Order.listPayment.Where(x => x.PaymentMode == PaymentMode.Cash).FirstOrDefault().ActualSale += actualSale;
                }
                else
                {

                    if (Order.listPayment.Count > 0)
                    {
                        identifier = Order.listPayment.Max(x => x.identifier) + 1;
                    }
                    Order.listPayment.Add(new Payment
                    {
                        identifier = identifier,
                        PaymentMode = paymentMode,
                        Amount = amount,
                        ActualSale = actualSale
                    });
                }
                // When the caller settles a balance with a rounded amount, the difference goes
                // into RoundOff. For example, a balance of 9.98 paid with 10 adds -0.02, which
                // raises the amount due in GetBalance by 0.02.
                if (isRoundedOff)
                {
                    Order.RoundOff += (balance - amount);
                }
            }
        }
        /// <summary>
        /// When payments exceed the amount due, the excess is passed to the helper; if the helper
        /// does not accept it as already rounded, RoundOff moves by the helper's rounded value
        /// minus the excess.
        /// </summary>
        public void SetRoundOff()
        {
            if (Order != null)
            {
                decimal orderTotal = Order.Amount + GetGratuity() - Order.RoundOff;

                decimal paymentRecieved = GetPaymentRecieved();
                if (paymentRecieved > orderTotal)
                {
                    decimal convertedValue = paymentRecieved - orderTotal;
                    if (!helperService.IsCorrectRoundOff(convertedValue))
                    {
                        decimal roundOff = helperService.RoundOff(convertedValue);
                        Order.RoundOff += (roundOff - convertedValue);
                    }
                }
            }
        }

        /// <summary>
        /// Computes the change owed as payments minus the amount due, or zero when nothing is
        /// overpaid. A positive change that the helper does not accept as rounded is replaced by
        /// the helper's rounded value, and the difference is added to RoundOff. The result is also
        /// written to Order.BalanceReturn.
        /// </summary>
        public decimal GetBalanceReturn()
        {
            decimal balance = 0.00M;
            decimal orderTotal = 0.00M;
            if (Order != null)
            {
                decimal gratuityAmount = 0.00M;
                if (Order.Gratuity != null)
                {
                    gratuityAmount = Order.Gratuity.Amount;
                }
                decimal paymentRecieved = GetPaymentRecieved();
                orderTotal = Order.Amount + gratuityAmount - Order.RoundOff;
                if (paymentRecieved > orderTotal)
                {
                    balance = paymentRecieved - orderTotal;
                }
                else
                {
                    balance = 0.00M;
                }
            }

            if (!helperService.IsCorrectRoundOff(balance))
            {
                if (balance > 0.00M)
                {
                    decimal roundOff = helperService.RoundOff(balance);
                    Order.RoundOff += roundOff - balance;
                    balance = roundOff;
                }
            }
            Order.BalanceReturn = balance;
            return balance;
        }
        /// <summary>
        /// Returns the gratuity amount, or zero when there is no order or no gratuity.
        /// </summary>
        public decimal GetGratuity()
        {
            decimal gratuityAmount = 0.00M;
            if (Order != null)
            {
                if (Order.Gratuity != null)
                {
                    gratuityAmount = Order.Gratuity.Amount;
                }
            }
            return gratuityAmount;
        }

        /// <summary>
        /// Get order discountable sub total
        /// </summary>
        /// <returns>order discountable sub total</returns>
        public decimal GetDiscountAbleSubTotal()
        {
            // Counts only lines not marked Deleted that are IsDiscounted and have no real item
            // discount (null, blank SyncId or Id 0), at full unit price times quantity. For
            // example, an eligible 10×2 line, a 5×1 line with its own discount and a
            // non-discountable 8×1 line give 20.
            decimal discountAbleSubTotal = 0.00M;
            if (OrderItems != null && OrderItems.Count > 0)
            {
                for (int i = 0; i < OrderItems.Count; i++)
                {
                    OrderItem item = OrderItems[i];
                    if (item.modificationType != ModificationType.Deleted)
                    {
                        if (item.IsDiscounted && (item.discount == null || (item.discount != null && string.IsNullOrWhiteSpace(item.discount.SyncId)) || item.discount.Id == 0))
                        {
                            var listModifier = helperService.ConvertObservableCollectionToList(item.listModifier);
                            var listPizzaTopping = helperService.ConvertObservableCollectionToList(item.listPizzaTopping);
                            discountAbleSubTotal += GetItemUnitPrice(item.UnitPrice, listModifier, listPizzaTopping) * item.Quantity;
                        }
                    }
                }
            }
            return discountAbleSubTotal;
        }

        /// <summary>
        /// Replaces the order discount with a new one sized on the discountable subtotal. SubTotal
        /// is then recomputed before CalculateTax, which shares the discount out over the eligible
        /// lines and sets the final amount. Nothing happens when there is no order.
        /// </summary>
        public void ApplyOrderDiscount(int discountId, string discountSyncId, int rateTypeId, decimal rate)
        {
            if (Order != null)
            {
                decimal discountAbleSubTotal = GetDiscountAbleSubTotal();
                Order.discount = new Discount();
                Order.discount.Id = discountId;
                Order.discount.SyncId = discountSyncId;
                Order.discount.RateTypeId = rateTypeId;
                Order.discount.Rate = rate;
                Order.discount.Amount = helperService.CalculateDiscount(discountAbleSubTotal, rateTypeId, rate);
                Order.discount.DisplayName = helperService.GetDiscountDisplayName(Order.discount.Amount, rateTypeId, Order.discount.Rate);
                CalculateSubTotal();
                CalculateTax();
                OnOrderDiscountChanged();
            }
        }

        /// <summary>
        /// Attaches a new discount, sized on the full unit price and quantity, to the first line
        /// with this identifier, then reprices that line. When no line matches, only the
        /// recalculation and events below run.
        /// </summary>
        public void ApplyItemDiscount(int discountId, string discountSyncId, int rateTypeId, decimal rate, int itemIdentifier)
        {
            if (Order != null && OrderItems != null && OrderItems.Count > 0)
            {
                for (int i = 0; i < OrderItems.Count; i++)
                {
                    if (OrderItems[i].identifier == itemIdentifier)
                    {
                        Discount discount = new Discount();
                        discount.Id = discountId;
                        discount.SyncId = discountSyncId;
                        discount.RateTypeId = rateTypeId;
                        discount.Rate = rate;
                        List<MenuItemModifierGroup> listModifier = helperService.ConvertObservableCollectionToList(OrderItems[i].listModifier);
                        List<MenuItemPizzaToppingGroup> listPizzaTopping = helperService.ConvertObservableCollectionToList(OrderItems[i].listPizzaTopping);
                        decimal unitPrice = GetItemUnitPrice(OrderItems[i].UnitPrice, listModifier, listPizzaTopping);
                        discount.Amount = helperService.CalculateDiscount(unitPrice, rateTypeId, rate, OrderItems[i].Quantity);
                        discount.DisplayName = helperService.GetDiscountDisplayName(discount.Amount, rateTypeId, rate, true);
                        OrderItems[i].discount = discount;
                        UpdateItemPrice(OrderItems[i]);
                        break;
                    }
                }
                // The order discount is refreshed first, because a line carrying a real item
                // discount no longer counts toward the discountable subtotal that the order
                // discount is sized on.
                UpdateOrderDiscount();
                CalculateSubTotal();
                CalculateTax();
                OnOrderDiscountChanged();
                OnOrderItemsChanged();
            }
        }
        /// <summary>
        /// Replaces an existing order discount with a new Discount object rather than null, then
        /// recomputes totals; when the order has no discount, nothing changes and no event fires.
        /// </summary>
        public void ClearOrderDiscount()
        {
            if (Order != null)
            {
                if (Order.discount != null)
                {
                    Order.discount = new Discount();
                    CalculateSubTotal();
                    CalculateTax();
                    OnOrderDiscountChanged();
                }
            }
        }

        /// <summary>
        /// Swaps the discount of every line with this identifier for a new Discount object and
        /// reprices those lines. The order discount is then refreshed, since a cleared line may
        /// count toward the discountable subtotal again.
        /// </summary>
        public void ClearItemDiscount(int itemIdentifier)
        {
            if (Order != null && OrderItems != null && OrderItems.Count > 0)
            {
                OrderItems.ToList().ForEach(x => {
                    if (x.identifier == itemIdentifier)
                    {
                        if (x.discount != null)
                        {
                            x.discount = new Discount();
                            UpdateItemPrice(x);
                        }
                    }
                });
                UpdateOrderDiscount();
                CalculateSubTotal();
                CalculateTax();
                OnOrderDiscountChanged();
                OnOrderItemsChanged();
            }
        }

        /// <summary>
        /// Sets the line price to full unit price times quantity minus the line's current discount
        /// amount, floored at zero. The amount is used as stored, without being recomputed, and the
        /// order-discount share is not included here.
        /// </summary>
        public void UpdateItemPrice(OrderItem item)
        {
            if (item != null)
            {
                List<MenuItemModifierGroup> listModifier = helperService.ConvertObservableCollectionToList(item.listModifier);
                List<MenuItemPizzaToppingGroup> listPizzaTopping = helperService.ConvertObservableCollectionToList(item.listPizzaTopping);
                decimal unitPrice = GetItemUnitPrice(item.UnitPrice, listModifier, listPizzaTopping);
                item.Price = GetItemPrice(unitPrice, item.discount, item.Quantity);
                if (item.Price < 0)
                {
                    item.Price = 0.00M;
                }
            }
        }
        /// <summary>
        /// Reprices every line in the list, including lines marked Deleted, and refreshes each real
        /// item discount for its quantity before applying it.
        /// </summary>
        public void UpdateItemPrice()
        {
            if (OrderItems != null && OrderItems.Count > 0)
            {
                foreach (OrderItem item in OrderItems)
                {
                    List<MenuItemModifierGroup> listModifier = helperService.ConvertObservableCollectionToList(item.listModifier);
                    List<MenuItemPizzaToppingGroup> listPizzaTopping = helperService.ConvertObservableCollectionToList(item.listPizzaTopping);
                    decimal unitPrice = GetItemUnitPrice(item.UnitPrice, listModifier, listPizzaTopping);
                    UpdateItemDiscount(item);
                    item.Price = GetItemPrice(unitPrice, item.discount, item.Quantity);
                }
            }
        }


        /// <summary>
        /// Re-sizes an existing order discount against the current discountable subtotal. When
        /// nothing is eligible, the amount becomes zero and DisplayName keeps its last value. The
        /// event fires whenever an order discount object exists.
        /// </summary>
        public void UpdateOrderDiscount()
        {
            if (Order != null && Order.discount != null)
            {
                decimal discountAbleSubTotal = GetDiscountAbleSubTotal();
                if(discountAbleSubTotal > 0)
                {
                    Order.discount.Amount = helperService.CalculateDiscount(discountAbleSubTotal, Order.discount.RateTypeId, Order.discount.Rate);
                    Order.discount.DisplayName = helperService.GetDiscountDisplayName(Order.discount.Amount, Order.discount.RateTypeId, Order.discount.Rate);
                }
                else
                {
                    Order.discount.Amount = 0.00M;
                }
                OnOrderDiscountChanged();
            }
        }

        /// <summary>
        /// Adds the unit price of every choice in every modifier group, with no selection filter,
        /// and only the selected toppings. For example, base 8, choices 1 and 0.50, a selected
        /// topping at 2 and an unselected one at 3 give 11.50. Null or empty lists add nothing.
        /// </summary>
        public decimal GetItemUnitPrice(decimal unitPrice, List<MenuItemModifierGroup> listModifier, List<MenuItemPizzaToppingGroup> listPizzaTopping)
        {
            decimal amount = 0.00M;
            decimal modifierPrice = 0.00M;
            if (listModifier != null && listModifier.Count > 0)
            {
                foreach (MenuItemModifierGroup group in listModifier)
                {
                    modifierPrice += group.listChoice.Sum(x => x.UnitPrice);
                }
            }
            decimal pizzaToppingPrice = 0.00M;
            if (listPizzaTopping != null && listPizzaTopping.Count > 0)
            {
                foreach (MenuItemPizzaToppingGroup group in listPizzaTopping)
                {
                    pizzaToppingPrice += group.listTopping.Where(x => x.IsSelected).Sum(x => x.UnitPrice);
                }
            }
            amount = unitPrice + modifierPrice + pizzaToppingPrice;
            return amount;
        }

        /// <summary>
        /// When any discount object is present, its amount is subtracted with no floor, so callers
        /// such as UpdateItemPrice clamp the result. For example, 4×3 with a discount of 2 gives
        /// 10.
        /// </summary>
        public decimal GetItemPrice(decimal unitPrice, Discount discount, int quantity = 1)
        {
            if (discount != null)
            {
                return unitPrice * quantity - discount.Amount;
            }
            else
            {
                return unitPrice * quantity;
            }
        }

        /// <summary>
        /// Chooses one of three cases. A real item discount (Id &gt; 0 and SyncId set) is
        /// subtracted and the order discount is ignored for this line. Otherwise a real order
        /// discount gives an IsDiscounted line the share the helper computes from the discountable
        /// subtotal, returned through itemOrderDiscount. Otherwise the full price is used. Both
        /// discounted results are floored at zero.
        /// </summary>
        public decimal GetItemPrice(decimal subTotal, decimal unitPrice, Discount discount, Discount orderDiscount, bool isDiscounted, int quantity ,ref decimal itemOrderDiscount)
        {
            //For item discount
            if (discount != null && discount.Id > 0 && !string.IsNullOrWhiteSpace(discount.SyncId))
            {
                decimal itemPrice = unitPrice * quantity - discount.Amount;
                if (itemPrice < 0)
                {
                    itemPrice = 0.00M;
                }

                return itemPrice;
            }


            //For order discount and total price
            if (orderDiscount != null && orderDiscount.Id > 0 && !string.IsNullOrWhiteSpace(orderDiscount.SyncId))
            {
                decimal discountAmount = 0.00M;
                if (isDiscounted)
                {
                    discountAmount = helperService.CalculateOrderItemDiscount(subTotal, unitPrice * quantity, orderDiscount.RateTypeId, orderDiscount.Rate); 
                    itemOrderDiscount = discountAmount;
                }

                decimal itemPrice = unitPrice * quantity - discountAmount;
                if (itemPrice < 0)
                {
                    itemPrice = 0.00M;
                }

                return itemPrice;
            }

            return unitPrice * quantity;
        }

        /// <summary>
        /// Recomputes a real item discount for the line's current quantity, for example after a
        /// quantity change; empty or missing discounts are left untouched.
        /// </summary>
        public void UpdateItemDiscount(OrderItem item)
        {
            if (item != null)
            {
                List<MenuItemModifierGroup> listModifier = helperService.ConvertObservableCollectionToList(item.listModifier);
                List<MenuItemPizzaToppingGroup> listPizzaTopping = helperService.ConvertObservableCollectionToList(item.listPizzaTopping);
                decimal unitPrice = GetItemUnitPrice(item.UnitPrice, listModifier, listPizzaTopping);
                if (item != null && item.discount != null && item.discount.Id > 0 && !string.IsNullOrWhiteSpace(item.discount.SyncId))
                {
                    item.discount.Amount = helperService.CalculateDiscount(unitPrice, item.discount.RateTypeId, item.discount.Rate, item.Quantity);
                    item.discount.DisplayName = helperService.GetDiscountDisplayName(item.discount.Amount, item.discount.RateTypeId, item.discount.Rate, true);
                }
            }
        }


        /// <summary>
        /// Returns true when some line is IsDiscounted and has no real item discount, meaning it is
        /// either null or has Id 0 with a blank SyncId. With allowClear, it is also true when the
        /// order already carries a real discount, so that discount can be removed.
        /// </summary>
        public bool CanApplyOrderDiscount(bool allowClear = false)
        {
            bool canApplyOrderDiscount = false;
            if (OrderItems != null && OrderItems.Count > 0)
            {  
                for (int i = 0; i < OrderItems.Count; i++)
                {
                    if (OrderItems[i].IsDiscounted && (OrderItems[i].discount == null || (OrderItems[i].discount.Id == 0 && string.IsNullOrWhiteSpace(OrderItems[i].discount.SyncId))))
                    {
                        canApplyOrderDiscount = true;
                        break;
                    }
                }
            }
            if(!canApplyOrderDiscount && allowClear)
            {
                if (Order != null && Order.discount != null && Order.discount.Id > 0 && !string.IsNullOrWhiteSpace(Order.discount.SyncId))
                {
                    canApplyOrderDiscount = true;
                }
            }

            return canApplyOrderDiscount;
        }
        /// <summary>
        /// Starts as true. A real order discount combined with any eligible line lacking its own
        /// discount turns it false. It is also false when there is no order, no order discount, or
        /// an order discount with Id 0 and a blank SyncId.
        /// </summary>
        public bool IsOrderAndAllItemsDiscounted()
        {
            bool isOrderAndAllItemsDiscounted = true;
            if(Order != null && Order.discount != null && Order.discount.Id > 0 && !string.IsNullOrWhiteSpace(Order.discount.SyncId))
            {
                if(OrderItems != null && OrderItems.Count > 0)
                {
                    for (int i = 0; i < OrderItems.Count; i++)
                    {
                        if (OrderItems[i].IsDiscounted && (OrderItems[i].discount == null || (OrderItems[i].discount.Id == 0 && string.IsNullOrWhiteSpace(OrderItems[i].discount.SyncId))))
                        {
                            isOrderAndAllItemsDiscounted = false;
                            break;
                        }
                    }
                }
            }
            if (isOrderAndAllItemsDiscounted)
            {                
                if (Order == null || Order.discount == null || (Order.discount.Id == 0 && string.IsNullOrWhiteSpace(Order.discount.SyncId)))
                {
                    isOrderAndAllItemsDiscounted = false;
                }
            }
            return isOrderAndAllItemsDiscounted;
        }
        /// <summary>
        /// True only when the order carries a real discount, the list has at least one line, and no
        /// eligible line lacks its own discount. An empty list gives false here, while
        /// IsOrderAndAllItemsDiscounted gives true in that case.
        /// </summary>
        public bool HasOrderAndAllItemsDiscount()
        {
            bool hasOrderAndAllItemsDiscount = false;
            if(Order != null && Order.discount != null && Order.discount.Id > 0 && !string.IsNullOrWhiteSpace(Order.discount.SyncId))
            {
                if(OrderItems != null && OrderItems.Count > 0)
                {
                    bool tempAllDiscounted = true;
                    for (int i = 0; i < OrderItems.Count; i++)
                    {
                        if (OrderItems[i].IsDiscounted && (OrderItems[i].discount == null || (OrderItems[i].discount.Id == 0 && string.IsNullOrWhiteSpace(OrderItems[i].discount.SyncId))))
                        {
                            tempAllDiscounted = false;
                            break;
                        }
                    }
                    hasOrderAndAllItemsDiscount = tempAllDiscounted;
                }
            }
            return hasOrderAndAllItemsDiscount;
        }
    }
}
