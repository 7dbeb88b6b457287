using AutoMapper;
using ZALVALIN.DataAccess.SQLiteNet;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.Specification;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Discount = ZALVALIN.Domain.Desktop.Models.Discount;
using Order = ZALVALIN.Domain.Common.Entities.Desktop.Order;
using OrderItem = ZALVALIN.Domain.Desktop.Models.OrderItem;
using OrderItemEntity = ZALVALIN.Domain.Common.Entities.Desktop.OrderItem;

namespace ZALVALIN.Services.Desktop
{
	/// <summary>
	/// Builds order item entities with their discounts, modifiers and toppings from the desktop
	/// models. It also reads them back from the local SQLite database and applies the insert,
	/// update, quantity and delete changes made while modifying an order.
	/// </summary>
	public class OrderItemService : IOrderItemService
	{
		#region Private Variables
		private readonly IUnitOfWorkDesktop unitOfWork;
		private readonly ILocalDatabaseService localDbService;
		private readonly ISqlQueryService sqlQueryService;
		private readonly IMenuService menuService;
		private readonly IHelperService helperService;
		protected readonly Func<MapperType, IMapperService> dtoMapperResolver;
		protected IMapperService mapperService;
		#endregion
		#region Public Constructor
		public OrderItemService(IUnitOfWorkDesktop unitOfWork, ILocalDatabaseService localDbService, ISqlQueryService sqlQueryService, IMenuService menuService, Func<MapperType, IMapperService> dtoMapperResolver, IHelperService helperService)
		{
			this.unitOfWork = unitOfWork;
			this.localDbService = localDbService;
			this.sqlQueryService = sqlQueryService;
			this.menuService = menuService;
			this.dtoMapperResolver = dtoMapperResolver;
			this.helperService = helperService;
		}
		#endregion
		#region Private Method
		/// <summary>
		/// Map model to entity, Formatting complex item entity with list of modifiers, list of toppings and discount.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="staffAccessId"></param>
		/// <param name="staffAccessSyncId"></param>
		/// <param name="orderId"></param>
		/// <returns></returns>
		private OrderItemEntity GetItemEntity(OrderItem item, int staffAccessId, string staffAccessSyncId, int? orderId = null)
		{
			// Returns null for a null item; callers skip null entities.
			OrderItemEntity entity = null;
			if (item != null)
			{
				entity = new OrderItemEntity();
				// One timestamp is shared by the item, its modifiers and its choices. The discount
				// and topping rows take their own DateTime.Now.
				DateTime dtNow = DateTime.Now;
				entity.itemId = item.Id;
				entity.itemSyncId = item.SyncId;
				entity.itemType = item.itemType;
				entity.meaurementType = item.meaurementType;
				entity.SizeId = item.SizeId;
				entity.SizeSyncId = item.SizeSyncId;
				entity.Quantity = item.Quantity;
				entity.Unit = item.Unit;
				entity.UnitPrice = item.UnitPrice;
				// The price is quantity times base unit price only, without modifiers or toppings.
				// For example, 3 × 4.50 = 13.50. The modifier-inclusive unit price is kept
				// separately in InclusivePrice.
				entity.Price = item.Quantity * item.UnitPrice;
				entity.Seats = item.Seats;
				entity.Comments = item.Comments;
				entity.CreatedOn = dtNow;
				entity.IsActive = true;
				entity.AddedOn = item.AddedOn;
				entity.InclusivePrice = item.UnitPriceInclusiveModifierUnitPrice;
				entity.OrderDiscount = item.orderDiscount;
				// A null, zero or negative id leaves OrderId at its default value.
				if (orderId.HasValue && orderId > 0)
				{
					entity.OrderId = orderId.Value;
				}
				#region ItemDiscount
				// A discount is attached only when it has a positive Id and a non-blank SyncId.
				// Its amount is also copied onto the item itself.
				if (item.discount != null && item.discount.Id > 0 && !string.IsNullOrWhiteSpace(item.discount.SyncId))
				{
					entity.Discount = item.discount.Amount;
					OrderItemDiscount discount = new OrderItemDiscount()
					{
						DiscountId = item.discount.Id,
						DiscountSyncId = item.discount.SyncId,
						AccessId = staffAccessId,
						AccessSyncId = staffAccessSyncId,
						RateTypeId = item.discount.RateTypeId,
						Rate = item.discount.Rate,
						Amount = item.discount.Amount,
						isActive = true,
						CreatedOn = DateTime.Now,
					};
					entity.OrderItemDiscounts.Add(discount);
				}
				#endregion
				//	Modifier Groups
				if (item.listModifier != null && item.listModifier.Count > 0)
				{
					//	Modifier Group
					foreach (MenuItemModifierGroup modifier in item.listModifier)
					{
						OrderItemModifier modifierEntity = new OrderItemModifier()
						{
							ItemId = item.Id,
							ItemSyncId = item.SyncId,
							SizeId = item.SizeId,
							SizeSyncId = item.SizeSyncId,
							ModifierId = modifier.Id,
							ModifierSyncId = modifier.SyncId,
							TypeId = modifier.TypeId,
							Required = modifier.Required,
							MaxCan = modifier.MaxCan,
							CreatedOn = dtNow,
							isActive = true,
						};
						if (modifier.listChoice != null && modifier.listChoice.Count > 0)
						{
							//	Modifier Group Choice Group
							foreach (MenuItemModifierGroupChoice choice in modifier.listChoice)
							{
								OrderItemModifierChoice choiceEntity = new OrderItemModifierChoice()
								{
									ModifierId = modifier.Id,
									ModifierSyncId = modifier.SyncId,
									ModifierChoiceId = choice.Id,
									ModifierChoiceSyncId = choice.SyncId,
									IsChargeable = choice.IsChargeable,
									UnitPrice = choice.UnitPrice,
									CreatedOn = dtNow,
									isActive = true,
								};
								//	Modifier Group Choice
								modifierEntity.OrderItemModifierChoices.Add(choiceEntity);
							}
						}
						// Item Modifier
						entity.OrderItemModifiers.Add(modifierEntity);
					}
				}
				#region ItemToppings
				if (item.listPizzaTopping != null && item.listPizzaTopping.Count > 0)
				{
					foreach (MenuItemPizzaToppingGroup toppingGroup in item.listPizzaTopping)
					{
						if (toppingGroup.listTopping != null && toppingGroup.listTopping.Count > 0)
						{
							foreach (MenuItemPizzaTopping topping in toppingGroup.listTopping)
							{
								// Equivalent to IsSelected || IsDefault. Default toppings are
								// stored even when the customer deselected them, so the saved
								// order records which defaults were removed.
								if (topping.IsSelected || (topping.IsDefault && !topping.IsSelected))
								{
									OrderToppingsDetail toppingsdetail = new OrderToppingsDetail()
									{
										ItemId = item.Id,
										ItemSyncId = item.SyncId,
										PizzaSizeId = item.SizeId,
										PizzaSizeSyncId = item.SizeSyncId,
										ToppingDetailId = topping.DetailId,
										ToppingDetailSyncId = topping.DetailSyncId,
										ToppingsId = topping.Id,
										ToppingsSyncId = topping.SyncId,
										CrustAreaId = topping.CrustAreaId,
										UnitPrice = topping.IsSelected ? topping.UnitPrice : 0.00M,
										isActive = true,
										CreatedOn = DateTime.Now,
										IsDefault = topping.IsDefault,
										IsSelected = topping.IsSelected,
									};
									// The topping size is copied only when the topping has a size
									// of its own.
									if (topping.SizeId.HasValue)
									{
										toppingsdetail.ToppingsSizeId = topping.SizeId;
										toppingsdetail.ToppingsSizeSyncId = topping.SizeSyncId;
									}
									entity.OrderPizzaToppings.Add(toppingsdetail);
								}
							}
						}
					}
				}
				#endregion
			}
			return entity;
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Insert Order Items on PayOrder action of when order bill is present. Note: Not new Order.
		/// Example: Appending payment, Split bill,
		/// </summary>
		/// <param name="order"></param>
		/// <returns></returns>
		public void InsertOrderItems(IOrder order, ref Order newOrder)
		{
			//AddItemStarts
			if (order != null && order.listItem != null && order.listItem.Count > 0)
			{
				foreach (OrderItem item in order.listItem)
				{
					// No order id is passed here; the items are linked through newOrder's
					// OrderItems collection instead.
					OrderItemEntity entity = GetItemEntity(item, order.StaffAccessId, order.StaffAccessSyncId);
					if (entity != null)
					{
						// For a newly added item the old quantity equals the new one, so no
						// quantity change is recorded.
						entity.QuantityOld = entity.Quantity;
						newOrder.OrderItems.Add(entity);
					}
				}
			}
			//AddItemEnds	
		}
		/// <summary>
		/// Get List of OrderItems by OrderId from Local Sqlite Database.
		/// </summary>
		/// <param name="orderId"></param>
		/// <returns></returns>
		public async Task<List<OrderItem>> GetOrderItems(int orderId)
		{
			// orderId is bound as the single parameter of the stored query.
			return await localDbService.database.QueryAsync<OrderItem>(this.sqlQueryService.GetQuery(SqlQueryType.GetOrderItems), orderId);
		}
		/// <summary>
		/// Get ItemSize by itemId, measurementType and sizeId from Sqlite database.
		/// For measurement type Lineal(Ft, M) Unit is also considered a parameters.
		/// </summary>
		/// <param name="itemId">Example: 21</param>
		/// <param name="itemType">Example: 2</param>
		/// <param name="measurementType">Example:  Case:1</param>
		/// <param name="sizeId">Example: 6</param>
		/// <param name="unit">Example: 1,2,5 For measurement type Case. 0.5 for measurement type M and 2 for measurement Ft</param>
		/// <returns></returns>
		public async Task<ItemSize> GetItemSize(int itemId, int itemType, int measurementType, int sizeId, decimal? unit)
		{
			// Stays null when itemId is not positive or when no size matches.
			ItemSize itemSize = null;
			if (itemId > 0)
			{
				List<ItemSize> listSize = await this.menuService.GetMenuItemSize(itemId, itemType, measurementType);
				if (listSize != null && listSize.Count > 0)
				{
					// For measurement type 4 the same size id can appear with different units, so
					// the unit must match as well. For other types the first row with the id wins
					// and unit is ignored.
					if (measurementType == 4)
					{
						itemSize = listSize.Where(x => x.Id == sizeId && x.Unit == unit).FirstOrDefault();
					}
					else
					{
						itemSize = listSize.Where(x => x.Id == sizeId).FirstOrDefault();
					}
				}
			}
			return itemSize;
		}
		#region GetOrderModifiers
		/// <summary>
		/// Get List of OrderModifiers by OrderId from Local Sqlite Database.
		/// </summary>
		/// <param name="orderId"></param>
		/// <returns></returns>
		public async Task<List<OrderModifier>> GetOrderModifiers(int orderId)
		{
			return await this.localDbService.database.QueryAsync<OrderModifier>(this.sqlQueryService.GetQuery(SqlQueryType.GetOrderModifiers), orderId);
		}
		/// <summary>
		/// Filter list of OrderModifiers on the basis of parameter Item, Which OItemId, ItemId, SizeId of Item and
		/// OrderModifiter must be same OItemId OrderModifier and ItemId, SizeId.
		/// and than Format them with FormatModifiers() method. Format of OrderModifer is must different than
		/// MenuItemModifierGroup and MenuItemModifierGroupChoice Model.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="listOrderModifiers"></param>
		/// <returns></returns>
		public List<MenuItemModifierGroup> FilterOrderItemModifiers(OrderItem item, List<OrderModifier> listOrderModifiers)
		{
			List<MenuItemModifierGroup> listModifiers = new List<MenuItemModifierGroup>();
			if (item != null && listOrderModifiers != null && listOrderModifiers.Count > 0)
			{
				List<OrderModifier> list = listOrderModifiers.Where(x => x.OrderItemId == item.OrderItemId && x.itemId == item.Id && x.SizeId == item.SizeId).ToList();
				if (list != null && list.Count > 0)
				{
					listModifiers = FormatModifiers(list);
				}
			}
			// When item is null the filter above is skipped and listModifiers stays empty, so this
			// lambda never runs and item is never dereferenced.
			listModifiers.ForEach(x => x.SizeSyncId = item.SizeSyncId);
			return listModifiers;
		}
		/// <summary>
		/// Filter OrderModifier (Parameters of method List of type OrderModifier) list on the basis of modifierId and modifierSyncId.
		/// This returns List of MenuItemModifierGroup Model, For MenuItemModifierGroup for MenuItemModifierGroupChoice
		/// sub modifier.
		/// </summary>
		/// <param name="listModifier"></param>
		/// <returns></returns>
		public List<MenuItemModifierGroup> FormatModifiers(List<OrderModifier> listModifier)
		{
			List<MenuItemModifierGroup> list = new List<MenuItemModifierGroup>();
			foreach (OrderModifier item in listModifier)
			{
				// Rows come one per choice, so several rows share a modifier. The first row of
				// each (ModifierId, ModifierSyncId) pair supplies the group header, later rows are
				// skipped, and groups keep the order in which they first appear.
				if (!list.Any(x => x.Id.Equals(item.ModifierId) && x.SyncId.Equals(item.ModifierSyncId)))
				{
					string message = string.Empty;
					// Required 2 with MaxCan 3 gives "Require 2 but not more than 3". Required 0
					// with MaxCan 3 gives "Optional  but not more than 3", with two spaces. MaxCan
					// 1 or less adds nothing.
					if (item.Required == 0)
					{
						message = "Optional ";
					}
					else if (item.Required > 0)
					{
						message = "Require " + item.Required.ToString();
					}
					if (item.MaxCan > 1)
					{
						message += " but not more than " + item.MaxCan.ToString();
					}
					MenuItemModifierGroup mod = new MenuItemModifierGroup()
					{
						Id = item.ModifierId,
						SyncId = item.ModifierSyncId,
						Name = item.ModifierName,
						TypeId = item.TypeId,
						Required = item.Required,
						MaxCan = item.MaxCan,
						Message = message,
					};
					// This list always holds at least the current row, so the group always gets a
					// choice list.
					List<OrderModifier> listChoice = listModifier.Where(x => x.ModifierId.Equals(item.ModifierId) && x.ModifierSyncId.Equals(item.ModifierSyncId)).ToList();
					if (listChoice != null && listChoice.Count > 0)
					{
						mod.listChoice = new List<MenuItemModifierGroupChoice>();
						mod.listChoice = listChoice.Select(x => new MenuItemModifierGroupChoice()
						{
							Id = x.ChoiceId,
							SyncId = x.ChoiceSyncId,
							Name = x.ChoiceName,
							IsChargeable = x.IsChargeable,
							UnitPrice = x.UnitPrice
						}).ToList();
					}
					list.Add(mod);
				}
			}
			return list;
		}
		#endregion
		#region UpdateOrderItems
		/// <summary>
		/// Filter List of OrderItems by ModificationTye from List of OrderItems.
		/// </summary>
		/// <param name="listOrderItem"></param>
		/// <param name="modificationType">ModificationType item to filter from list</param>
		/// <returns></returns>
		public List<OrderItem> UpdateOrderGetItemsByModificationType(List<OrderItem> listOrderItem, ModificationType modificationType)
		{
			// Returns null, not an empty list, when the input is null or empty.
			List<OrderItem> list = null;
			if (listOrderItem != null && listOrderItem.Count > 0)
			{
				list = listOrderItem.Where(x => x.modificationType == modificationType).ToList();
			}
			return list;
		}
		/// <summary>
		/// Insert all the new order item into the Database on Modifying order. from List of order items which has modification type
		/// null we pass.
		/// </summary>
		/// <param name="order"></param>
		/// <param name="listOrderItem"></param>
		/// <returns></returns>
		public async Task<List<OrderItemEntity>> UpdateOrderInsertNewItems(IOrder order, List<OrderItem> listOrderItem)
		{
			List<OrderItemEntity> listItemUpdated = new List<OrderItemEntity>();
			List<OrderItem> listNewItem = this.UpdateOrderGetItemsByModificationType(listOrderItem, ModificationType.Inserted);
			if (order != null && order.id > 0 && listNewItem != null && listNewItem.Count > 0)
			{
				foreach (OrderItem item in listNewItem)
				{
					// old OrderID was passed while adding items
					OrderItemEntity entity = this.GetItemEntity(item, order.StaffAccessId, order.StaffAccessSyncId, order.id);
					if (entity != null)
					{
						// Rows added while modifying an order are stored with the Updated marker
						// and with QuantityOld equal to Quantity.
						entity.ModificationType = (int)ModificationType.Updated;
						entity.QuantityOld = entity.Quantity;
						await this.unitOfWork.orderItemRepository.Add(entity);
						listItemUpdated.Add(entity);
					}
				}
			}
			return listItemUpdated;
		}
		/// <summary>
		/// Get List of OrderItems by list of OrderItemId (Primary Key of OrderItem).
		/// </summary>
		/// <param name="listOrderItemIds"></param>
		/// <returns></returns>
		public async Task<List<OrderItemEntity>> GetOrderItemsById(List<int> listOrderItemIds)
		{
			// Returns null when no ids are given, so callers must check for null as well as empty.
			List<OrderItemEntity> listItem = null;
			if (listOrderItemIds != null && listOrderItemIds.Count > 0)
			{
				ISpecification<OrderItemEntity> spec = new OrderItemSpecification(listOrderItemIds);
				listItem = await unitOfWork.orderItemRepository.Find(spec);
			}
			return listItem;
		}
		/// <summary>
		/// Update Existing Order Item Discount, Seats and Comments on the ordering terminal being
		/// modified by other terminal and App.
		/// </summary>
		/// <param name="order"></param>
		/// <returns></returns>
		public async Task<List<OrderItemEntity>> UpdateOrderUpdateExistingItems(IOrder order)
		{
			List<OrderItemEntity> listItemUpdated = new List<OrderItemEntity>();
			if (order != null && order.id > 0 && order.listItem != null && order.listItem.Count > 0)
			{
				// Only items that already have a stored row (OrderItemId > 0) are looked up. New
				// items are added by UpdateOrderInsertNewItems.
				List<OrderItem> listItem = order.listItem.Where(x => x.OrderItemId > 0).ToList();
				List<int> listItemIds = listItem.Select(x => x.OrderItemId).ToList();
				List<OrderItemEntity> listExistingItem = await GetOrderItemsById(listItemIds);
				if (listExistingItem != null && listExistingItem.Count > 0)
				{
					foreach (OrderItemEntity itemToUpdate in listExistingItem)
					{
						// SingleOrDefault throws if two model items carry the same OrderItemId.
						OrderItem item = listItem.Where(x => x.OrderItemId == itemToUpdate.Id).SingleOrDefault();
						if (item != null)
						{
							// Null and whitespace-only values are normalised to empty so that a
							// null on one side and blanks on the other do not count as a change.
							string existingSeats = string.IsNullOrWhiteSpace(itemToUpdate.Seats) ? string.Empty : itemToUpdate.Seats;
							string seats = string.IsNullOrWhiteSpace(item.Seats) ? string.Empty : item.Seats;
							string existingComments = string.IsNullOrWhiteSpace(itemToUpdate.Comments) ? string.Empty : itemToUpdate.Comments;
							string comments = string.IsNullOrWhiteSpace(item.Comments) ? string.Empty : item.Comments;
							// Comments are compared trimmed, so a change in surrounding spaces
							// alone is ignored. Seats are compared exactly.
							if (existingSeats != seats || existingComments.Trim() != comments.Trim())
							{
								itemToUpdate.Seats = item.Seats;
								itemToUpdate.Comments = item.Comments;
								itemToUpdate.ModificationType = (int)ModificationType.Updated;
								// Only seat or comment changes put the item into the returned
								// list. Discount and price changes below are still saved through
								// Update but are not reported.
								listItemUpdated.Add(itemToUpdate);
							}
							// Update Discount On Item
							if (itemToUpdate.OrderItemDiscounts != null && itemToUpdate.OrderItemDiscounts.Count > 0)
							{
								// Existing discounts are cleared before the model's discount is
								// added, so an item keeps at most the one discount it was given
								// here. An item sent without a valid discount loses any it had.
								itemToUpdate.OrderItemDiscounts.Clear();
							}
							if (item.discount != null && item.discount.Id > 0 && !string.IsNullOrWhiteSpace(item.discount.SyncId))
							{
								OrderItemDiscount Disc = new OrderItemDiscount()
								{
									DiscountId = item.discount.Id,
									DiscountSyncId = item.discount.SyncId,
									AccessId = order.StaffAccessId,
									AccessSyncId = order.StaffAccessSyncId,
									RateTypeId = item.discount.RateTypeId,
									Rate = item.discount.Rate,
									Amount = item.discount.Amount,
									isActive = true,
									CreatedOn = DateTime.Now
								};
								itemToUpdate.OrderItemDiscounts.Add(Disc);
							}

							itemToUpdate.InclusivePrice = item.UnitPriceInclusiveModifierUnitPrice;
							itemToUpdate.OrderDiscount = item.orderDiscount;
							this.unitOfWork.orderItemRepository.Update(itemToUpdate);
						}
					}
				}
			}
			return listItemUpdated;
		}
		/// <summary>
		/// Update Existing Order Item Quantity on the ordering terminal being
		/// modified by other terminal and App.
		/// </summary>
		/// <param name="order"></param>
		/// <param name="listOrderItem">List of OrderItems which must be modified by method.</param>
		/// <returns></returns>
		public async Task<List<OrderItemEntity>> UpdateOrderUpdateQuantityExistingItems(IOrder order, List<OrderItem> listOrderItem)
		{
			List<OrderItemEntity> listItemUpdated = new List<OrderItemEntity>();
			List<OrderItem> listItem = UpdateOrderGetItemsByModificationType(listOrderItem, ModificationType.QuantityModified);
			if (order != null && order.id > 0 && listItem != null && listItem.Count > 0)
			{
				List<int> listItemIds = listItem.Select(x => x.OrderItemId).ToList();
				List<OrderItemEntity> listExistingItem = await GetOrderItemsById(listItemIds);
				if (listExistingItem != null && listExistingItem.Count > 0)
				{
					foreach (OrderItemEntity itemToUpdate in listExistingItem)
					{
						OrderItem item = listItem.Where(x => x.OrderItemId == itemToUpdate.Id).SingleOrDefault();
						if (item != null)
						{
							// Rows whose quantity is unchanged are neither updated nor returned.
							if (itemToUpdate.Quantity != item.Quantity)
							{
								// QuantityOld keeps the previous quantity so the change can be
								// worked out. For example, going from 2 to 5 leaves QuantityOld 2
								// and Quantity 5.
								itemToUpdate.QuantityOld = itemToUpdate.Quantity;
								itemToUpdate.Quantity = item.Quantity;
								// The price is taken from the model as sent, not recomputed from
								// quantity and unit price.
								itemToUpdate.Price = item.Price;
								itemToUpdate.ModificationType = (int)ModificationType.QuantityModified;
								itemToUpdate.InclusivePrice = item.UnitPriceInclusiveModifierUnitPrice;
								itemToUpdate.OrderDiscount = item.orderDiscount;
								this.unitOfWork.orderItemRepository.Update(itemToUpdate);
								listItemUpdated.Add(itemToUpdate);
							}
						}
					}
				}
			}
			return listItemUpdated;
		}
		/// <summary>
		/// Updated Deleted OrderItem on the modifying order. Delete items are those items which are already deleted (or the one which
		/// originally belongs to the order but user deleted from the list of items.)
		/// </summary>
		/// <param name="order">Order(IOrder) Model which contains orderId.</param>
		/// <param name="listOrderItem">List of OrderItems from which delete OrderItems are filter.</param>
		/// <returns></returns>
		public async Task<List<OrderItemEntity>> UpdateOrderDeleteExistingItems(IOrder order, List<OrderItem> listOrderItem)
		{
			List<OrderItemEntity> listItemUpdated = new List<OrderItemEntity>();
			List<int> listItemIds = null;
			if (listOrderItem != null && listOrderItem.Count > 0)
				listItemIds = listOrderItem.Where(x => x.modificationType == ModificationType.Deleted).Select(x => x.OrderItemId).ToList();
			if (order != null && order.id > 0)
			{
				List<OrderItemEntity> listExistingItem = await GetOrderItemsById(listItemIds);
				if (listExistingItem != null && listExistingItem.Count > 0)
				{
					foreach (OrderItemEntity item in listExistingItem)
					{
						// A deleted row reports no previous quantity, only the Deleted marker.
						item.QuantityOld = 0;
						item.ModificationType = (int)ModificationType.Deleted;
						this.unitOfWork.orderItemRepository.Update(item);
					}
					listItemUpdated.AddRange(listExistingItem);
				}
			}
			return listItemUpdated;
		}
		#endregion
		/// <summary>
		/// Calculate and return Modifier Unit Price i.e. sum of prices of modifier and topping. The object of the price is to send to the
		/// POS terminal.
		/// </summary>
		/// <param name="item">OrderItem object to return the prices of Modifier, Topping and Sum of Modifier and topping.</param>
		/// <returns></returns>
		public decimal CalculateModifierUnitPrice(OrderItem item)
		{
			// item must not be null; its lists are read without a null check on item itself.
			decimal price = 0.00M;
			if (item.listModifier != null && item.listModifier.Count > 0)
			{
				foreach (MenuItemModifierGroup modifier in item.listModifier)
				{
					// Every stored choice of a modifier group is charged, while toppings count
					// only when selected. For example, choices 0.50 and 1.00 plus one selected
					// topping at 1.25 give 2.75. A null choice or topping list adds 0.
					price += modifier.listChoice?.Sum(x => x.UnitPrice) ?? 0.00M;
				}
			}
			if (item.listPizzaTopping != null && item.listPizzaTopping.Count > 0)
			{
				foreach (MenuItemPizzaToppingGroup modifier in item.listPizzaTopping)
				{
					price += modifier.listTopping?.Where(x => x.IsSelected).Sum(x => x.UnitPrice) ?? 0.00M;
				}
			}
			return price;
		}
		/// <summary>
		/// Get List of PizzaToppings by OrderId from Local Sqlite Database.
		/// </summary>
		/// <param name="orderId"></param>
		/// <returns></returns>
		public async Task<List<MenuItemPizzaTopping>> GetOrderPizzaToppings(int orderId)
		{
			return await localDbService.database.QueryAsync<MenuItemPizzaTopping>(sqlQueryService.GetQuery(SqlQueryType.GetPizzaToppings), orderId);
		}
		/// <summary>
		/// Filter list of OrderPizzaToppings on the basis of parameter Item, Which OItemId, ItemId, SizeId of Item and
		/// OrderPizzaTopping must be same OItemId OrderPizzaTopping and ItemId, SizeId.
		/// and than Format them with FormatToppings() method. Format of OrderPizzaTopping is must different than
		/// MenuItemPizzaToppingGroup Model.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="listOrderTopping"></param>
		/// <returns></returns>
		public List<MenuItemPizzaToppingGroup> FilterOrderItemToppings(OrderItem item, List<MenuItemPizzaTopping> listOrderTopping)
		{
			List<MenuItemPizzaToppingGroup> list = new List<MenuItemPizzaToppingGroup>();
			if (item != null && listOrderTopping != null && listOrderTopping.Count > 0)
			{
				// Toppings are matched on sync ids as well as the item id, while modifiers are
				// matched on numeric ids only.
				List<MenuItemPizzaTopping> listToppings = listOrderTopping.Where(x => x.OrderItemId == item.OrderItemId && x.ItemId == item.Id &&
															x.ItemSyncId == item.SyncId && x.PizzaSizeSyncId == item.SizeSyncId).ToList();
				if (listToppings != null && listToppings.Count > 0)
				{
					list = menuService.FormatToppings(listToppings, false);
				}
			}
			return list;
		}
		/// <summary>
		/// Get List of Discount Model by orderid from SQL Lite
		/// </summary>
		/// <param name="orderId"></param>
		/// <returns></returns>
		public async Task<List<Discount>> GetOrderItemsDiscount(int orderId)
		{
			// The resolved mapper is stored in a shared field and replaced on every call.
			mapperService = dtoMapperResolver(MapperType.OrderItemDiscountMapper);
			ISpecification<OrderItemDiscount> spec = new OrderItemDiscountSpecification(orderId);
			List<Discount> listDiscount = await unitOfWork.orderItemDiscountRepository.Find<Discount>(mapperService.Map(), null, spec);
			if (listDiscount != null && listDiscount.Count > 0)
			{
				foreach (Discount discount in listDiscount)
				{
					// The display name is built from the amount, rate type and rate of each row
					// after mapping.
					discount.DisplayName = helperService.GetDiscountDisplayName(discount.Amount, discount.RateTypeId, discount.Rate, true);
				}
			}
			return listDiscount;
		}
		/// <summary>
		/// Find and return the collection of OrderItemDiscount on the basis of orderId. orderid is common key to get the collection from
		/// OrderModel.
		/// </summary>
		/// <param name="orderId"></param>
		/// <returns></returns>
		public async Task<List<OrderItemDiscount>> GetOrderDiscountItems(int orderId)
		{
			ISpecification<OrderItemDiscount> spec = new OrderItemDiscountSpecification(orderId);
			return await unitOfWork.orderItemDiscountRepository.Find(spec);
		}
		/// <summary>
		/// Update and Delete Discount in on the Item if any. IOrder model must have unique Order Id and List of ItemDiscount on the
		/// selected OrderItem.
		/// </summary>
		/// <param name="order"></param>
		/// <returns></returns>
		public async Task UpdateItemsDiscount(IOrder order)
		{
			if (order != null && order.id > 0)
			{
				List<OrderItemDiscount> listItem = await GetOrderDiscountItems(order.id);
				if (listItem != null && listItem.Count > 0)
				{
					// All item discounts of the order are removed and then rebuilt from the model.
					// An item that has no valid discount in the model ends up with none.
					unitOfWork.orderItemDiscountRepository.RemoveRange(listItem);
				}
				if (order.listItem != null && order.listItem.Count > 0)
				{
					foreach (OrderItem item in order.listItem)
					{
						if (item.discount != null && item.discount.Id > 0 && !string.IsNullOrWhiteSpace(item.discount.SyncId))
						{
							OrderItemDiscount newDiscount = new OrderItemDiscount();
							// Each new discount is tied to the stored item through OrderItemId
							// from the model.
							newDiscount.OrderItemId = item.OrderItemId;
							newDiscount.Rate = item.discount.Rate;
							newDiscount.RateTypeId = item.discount.RateTypeId;
							newDiscount.Amount = item.discount.Amount;
							newDiscount.DiscountId = item.discount.Id;
							newDiscount.DiscountSyncId = item.discount.SyncId;
							newDiscount.CreatedOn = DateTime.Now;
							newDiscount.isActive = true;
							await unitOfWork.orderItemDiscountRepository.Add(newDiscount);
						}
					}
				}
			}
		}
		/// <summary>
		/// Filter Discount from the list of Discount based on the OrderItemId.
		/// </summary>
		/// <param name="listDiscount">List of Discount</param>
		/// <param name="orderItemId">OrderItemId Key of OrderItem</param>
		/// <returns></returns>
		public Discount FilterItemDiscount(List<Discount> listDiscount, int orderItemId)
		{
			Discount discount = null;
			if (listDiscount != null && listDiscount.Count > 0)
			{
				// Never returns null. An item without a discount gets a placeholder with a zero
				// amount, so callers can read Amount directly.
				discount = listDiscount.Where(x => x.OrderItemId == orderItemId).FirstOrDefault();
				if (discount == null)
				{
					discount = new Discount() { Amount = 0.00M };
				}
			}
			else
			{
				discount = new Discount() { Amount = 0.00M };
			}
			return discount;
		}
		#endregion
	}
}
