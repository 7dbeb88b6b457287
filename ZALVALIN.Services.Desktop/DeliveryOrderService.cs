/*
 * Creates, updates and loads delivery orders on top of the shared OrderService flow, attaching
 * customer and delivery-address data keyed by a 10-character phone number. SaveOrder builds the
 * base order and looks up any stored customer and address by that phone. It then fills the order's
 * OrderDeliveryInfo either with new customer and address entities or with the ids of stored ones,
 * whose records are updated through ICustomerInfoService. The order is added to the repository,
 * passed to the base SaveOrder, given an order number and committed with unitOfWork.Complete.
 * GetOrder loads the row by id, runs the base fill-in and then attaches customer info and address.
 */
using ZALVALIN.DataAccess.SQLiteNet;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Enums;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.POS.Printer;
using Models = ZALVALIN.Domain.Desktop.Models;
using Entities = ZALVALIN.Domain.Common.Entities;
using CustomerDeliveryAddress = ZALVALIN.Domain.Common.Entities.Desktop.CustomerDeliveryAddress;
using CustomerInfo = ZALVALIN.Domain.Common.Entities.Desktop.CustomerInfo;
using Order = ZALVALIN.Domain.Common.Entities.Desktop.Order;
using OrderItem = ZALVALIN.Domain.Desktop.Models.OrderItem;
using OrderItemTax = ZALVALIN.Domain.Common.Entities.Desktop.OrderItemTax;
using OrderTax = ZALVALIN.Domain.Common.Entities.Desktop.OrderTax;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace ZALVALIN.Services.Desktop
{
    public class DeliveryOrderService : OrderService, IOrderService
    {
        /// <summary>
        /// Used both to look up a stored customer and address by phone and to write changed details
        /// back to those stored records.
        /// </summary>
        private readonly ICustomerInfoService customerService;

        public DeliveryOrderService(IUnitOfWorkDesktop unitOfWork, ILocalDatabaseService localDbService,
                            IMenuService menuService, ISettingsService settingsService,
                            ISqlQueryService sqlQueryService, IOrderItemService orderItemService,
                            IOrderItemTaxService orderItemTaxService, IOrderTaxService orderTaxService,
                            IHelperService helperService, ICustomerInfoService customerService,
                            ISlipService slipService, IStoreService storeService,
                            Func<PrinterModel, IPOSPrinter> printerServiceResolver, IClockInService clockInService,
                            Func<MapperType, IMapperService> dtoMapperResolver) : base(unitOfWork, localDbService, menuService,
                                                                                settingsService, sqlQueryService,
                                                                                orderItemService, orderItemTaxService,
                                                                                orderTaxService, helperService,
                                                                                slipService, storeService,
                                                                                printerServiceResolver, clockInService, dtoMapperResolver)
        {
            this.customerService = customerService;
        }

        #region Update order
        /// <summary>
        /// Header fields are always updated through UpdateOrderUpdateDetails, and the returned
        /// entity is handed on to the item-level overload so both work on the same order.
        /// </summary>
        public async Task<Order> UpdateOrder(IOrder order, List<OrderItem> listOrderItem, int approvedByStaffAccessId, string approvedByStaffAccessSyncId)
        {
            Order existingOrder = await UpdateOrderUpdateDetails(order);
            // Item processing runs only for a non-empty list; with null or an empty list just the
            // header update happens, unlike the dine-in service, which always calls the item
            // overload.
            if(listOrderItem != null && listOrderItem.Count > 0)
            { 
                await UpdateOrder(order, listOrderItem, approvedByStaffAccessId, approvedByStaffAccessSyncId, existingOrder);
            }
            return existingOrder;
        }
        #endregion

        #region Save Order
        /// <summary>
        /// AddOrderDetails must run first: it resolves the customer, fills OrderDeliveryInfo and
        /// adds the order to the repository before the shared save logic and the commit.
        /// </summary>
        public async Task<Order> SaveOrder(IOrder order)
        {
            Order newOrder = await AddOrderDetails(order);
            
            if(newOrder != null)
            {
                // The base SaveOrder receives the same entity by reference, so any changes it
                // makes are what gets committed below.
                SaveOrder(order, ref newOrder);
                // The order number is assigned before Complete is awaited, so it is set on the
                // entity at commit time.
                newOrder.OrderNo = await GetOrderNo();
                await unitOfWork.Complete();
                return newOrder;
            }
            // Null comes back only when the base AddOrderDetails produced no order, and in that
            // case nothing is committed.
            return null;
        }

        /// <summary>
        /// Customer and address lookups run only for a phone that is non-blank and exactly 10
        /// characters long; a 9- or 11-character phone skips both lookups, so the order is treated
        /// as belonging to an unknown customer.
        /// </summary>
        private async Task<Order> AddOrderDetails(IOrder order)
        {
            Order newOrder = base.AddOrderDetails(order);

            Models.CustomerInfo localCustomerInfo = null;
            Models.CustomerDeliveryAddress localAddress = null;

            DeliveryOrder deliveryOrder = (DeliveryOrder)order;
            if(deliveryOrder.CustomerInfo != null && !String.IsNullOrWhiteSpace(deliveryOrder.CustomerInfo.Phone) && deliveryOrder.CustomerInfo.Phone.Length == 10)
            {
                localCustomerInfo = await customerService.GetBasicInfo(deliveryOrder.CustomerInfo.Phone);
                // The address is looked up by phone plus address text, so the same phone with a
                // different address string gives no match and leads to a new address entity below.
                localAddress = deliveryOrder.CustomerDeliveryAddress == null ? null : await customerService.GetDeliveryAddress(deliveryOrder.CustomerInfo.Phone, deliveryOrder.CustomerDeliveryAddress.Address);
            }
            
            // Basic info must be handled before the address: for a known customer it is
            // AddCustomerBasicInfo that creates OrderDeliveryInfo, which the address step then
            // writes into without a null check.
            CustomerInfo customerBasicInfo = AddCustomerBasicInfo(order, ref newOrder, localCustomerInfo);
            CustomerDeliveryAddress customerDeliveryAddress = AddCustomerDeliveryAddress(order, ref newOrder, localCustomerInfo, localAddress);

            if(newOrder != null)
            {
                // The order is added to the repository here but only committed later by
                // SaveOrder's unitOfWork.Complete.
                await unitOfWork.orderRepository.Add(newOrder);
            }
            return newOrder;
        }

        /// <summary>
        /// Works on newOrder by reference, creating its OrderDeliveryInfo only when the phone
        /// passes the same 10-character check used for the lookup.
        /// </summary>
        private CustomerInfo AddCustomerBasicInfo(IOrder order, 
                                                  ref Order newOrder,
                                                  Models.CustomerInfo localCustomerInfo)
        {
            CustomerInfo customerBasicInfo = null;
            if(order != null)
            {
                DeliveryOrder deliveryOrder = (DeliveryOrder)order;
                if(deliveryOrder.CustomerInfo != null &&
                   !String.IsNullOrWhiteSpace(deliveryOrder.CustomerInfo.Phone) &&
                   deliveryOrder.CustomerInfo.Phone.Length == 10)
                {
                    newOrder.OrderDeliveryInfo = new OrderDeliveryInfo();
                    // OrderId is copied from newOrder.Id as it stands when this runs, that is,
                    // after the base AddOrderDetails and before the repository Add.
                    newOrder.OrderDeliveryInfo.OrderId = newOrder.Id;
                    
                    // No stored customer: a new active customer entity is built from the incoming
                    // fields and hangs off the delivery info, so it is saved with the order.
                    if(localCustomerInfo == null)
                    {
                        newOrder.OrderDeliveryInfo.CustomerInfo = new Entities.Desktop.CustomerInfo();
                        newOrder.OrderDeliveryInfo.CustomerInfo.firstName = deliveryOrder.CustomerInfo.FirstName;
                        newOrder.OrderDeliveryInfo.CustomerInfo.lastName = deliveryOrder.CustomerInfo.LastName;
                        newOrder.OrderDeliveryInfo.CustomerInfo.email = deliveryOrder.CustomerInfo.Email;
                        newOrder.OrderDeliveryInfo.CustomerInfo.phone = deliveryOrder.CustomerInfo.Phone;
                        newOrder.OrderDeliveryInfo.CustomerInfo.notes = deliveryOrder.CustomerInfo.Notes;
                        newOrder.OrderDeliveryInfo.CustomerInfo.isActive = true;
                        newOrder.OrderDeliveryInfo.CustomerInfo.createdOn = DateTime.Now;
                    }
                    else
                    {
                        //Updating new info
                        newOrder.OrderDeliveryInfo.CustomerId = localCustomerInfo.Id;
                        // For a stored customer the order only keeps CustomerId, and the incoming
                        // details are passed to the service to update the existing record.
                        customerService.UpdateBasicInfo(deliveryOrder.CustomerInfo);
                    }
                }
            }
            return customerBasicInfo;
        }

        /// <summary>
        /// Chooses among three cases: new customer with new address, stored customer with a
        /// matching stored address (link and update), or stored customer with an address not found
        /// by the lookup (new address entity tied to that customer).
        /// </summary>
        private CustomerDeliveryAddress AddCustomerDeliveryAddress(IOrder order,
                                                                   ref Order newOrder,
                                                                   Models.CustomerInfo localCustomerInfo,
                                                                   Models.CustomerDeliveryAddress localAddress)
        {
            CustomerDeliveryAddress customerDeliveryAddress = null;
            if(order != null)
            {
                DeliveryOrder deliveryOrder = (DeliveryOrder)order;
                // A null localCustomerInfo also covers orders whose phone failed the 10-character
                // check, so an address can still be attached to an order without a valid phone.
                if(localCustomerInfo == null)
                {
                    if(deliveryOrder.CustomerDeliveryAddress != null &&
                        !String.IsNullOrWhiteSpace(deliveryOrder.CustomerDeliveryAddress.Address))
                    {
                        // OrderDeliveryInfo is missing here when the phone check failed in
                        // AddCustomerBasicInfo, so it is created now with the order's id.
                        if(newOrder.OrderDeliveryInfo == null)
                        {
                            newOrder.OrderDeliveryInfo = new OrderDeliveryInfo();
                            newOrder.OrderDeliveryInfo.OrderId = newOrder.Id;
                        }
                        newOrder.OrderDeliveryInfo.CustomerDeliveryAddress = new Entities.Desktop.CustomerDeliveryAddress();
                        newOrder.OrderDeliveryInfo.CustomerDeliveryAddress.longitude = deliveryOrder.CustomerDeliveryAddress.Longitude;
                        newOrder.OrderDeliveryInfo.CustomerDeliveryAddress.latitude = deliveryOrder.CustomerDeliveryAddress.Latitude;
                        newOrder.OrderDeliveryInfo.CustomerDeliveryAddress.address = deliveryOrder.CustomerDeliveryAddress.Address;
                        // Charges and DriverCompensation are converted with Convert.ToDecimal, so
                        // a null value becomes 0 rather than failing.
                        newOrder.OrderDeliveryInfo.CustomerDeliveryAddress.deliveryCharges = Convert.ToDecimal(deliveryOrder.CustomerDeliveryAddress.Charges);
                        newOrder.OrderDeliveryInfo.CustomerDeliveryAddress.driverCompensation = Convert.ToDecimal(deliveryOrder.CustomerDeliveryAddress.DriverCompensation);
                        newOrder.OrderDeliveryInfo.CustomerDeliveryAddress.remarks = deliveryOrder.CustomerDeliveryAddress.Remarks;
                        newOrder.OrderDeliveryInfo.CustomerDeliveryAddress.createdOn = DateTime.Now;
                        newOrder.OrderDeliveryInfo.CustomerDeliveryAddress.isActive = true;
                    }
                }
                else
                {

                    // A stored address is reused only when the lookup matched and the incoming
                    // address text is non-blank; OrderDeliveryInfo already exists here because a
                    // stored customer implies the phone check passed.
                    if(localAddress != null && !String.IsNullOrWhiteSpace(deliveryOrder.CustomerDeliveryAddress?.Address))
                    {
                        //Update Info
                        newOrder.OrderDeliveryInfo.DeliveryAddressId = localAddress.Id;
                        // Setting Id and CustomerId on the incoming model points the service
                        // update at the matched stored address of this customer.
                        deliveryOrder.CustomerDeliveryAddress.Id = localAddress.Id;
                        deliveryOrder.CustomerDeliveryAddress.CustomerId = localCustomerInfo.Id;
                        customerService.UpdateCustomerDeliveryAddress(deliveryOrder.CustomerDeliveryAddress);
                    }
                    else if(deliveryOrder.CustomerDeliveryAddress != null)
                    {
                        newOrder.OrderDeliveryInfo.CustomerDeliveryAddress = new Entities.Desktop.CustomerDeliveryAddress();
                        newOrder.OrderDeliveryInfo.CustomerDeliveryAddress.longitude = deliveryOrder.CustomerDeliveryAddress.Longitude;
                        newOrder.OrderDeliveryInfo.CustomerDeliveryAddress.latitude = deliveryOrder.CustomerDeliveryAddress.Latitude;
                        newOrder.OrderDeliveryInfo.CustomerDeliveryAddress.address = deliveryOrder.CustomerDeliveryAddress.Address;
                        newOrder.OrderDeliveryInfo.CustomerDeliveryAddress.deliveryCharges = Convert.ToDecimal(deliveryOrder.CustomerDeliveryAddress.Charges);
                        newOrder.OrderDeliveryInfo.CustomerDeliveryAddress.driverCompensation = Convert.ToDecimal(deliveryOrder.CustomerDeliveryAddress.DriverCompensation);
                        // Binds the new address to the stored customer, unlike the new-customer
                        // branch, where the customer is created alongside it.
                        newOrder.OrderDeliveryInfo.CustomerDeliveryAddress.CustomerId = localCustomerInfo.Id;
                        newOrder.OrderDeliveryInfo.CustomerDeliveryAddress.remarks = deliveryOrder.CustomerDeliveryAddress.Remarks;
                        newOrder.OrderDeliveryInfo.CustomerDeliveryAddress.createdOn = DateTime.Now;
                        newOrder.OrderDeliveryInfo.CustomerDeliveryAddress.isActive = true;
                    }                    
                }
            }
            return customerDeliveryAddress;
        }
        #endregion

        #region Get Order
        private async Task<DeliveryOrder> GetOrderDetails(int id)
        {
            // Runs the shared GetOrderDetails query with the id as its parameter; sqlite-net's
            // FindWithQueryAsync gives the first matching row mapped to DeliveryOrder, or null.
            return await localDbService.database.FindWithQueryAsync<DeliveryOrder>(sqlQueryService.GetQuery(SqlQueryType.GetOrderDetails), id);
        }

        /// <summary>
        /// Declared new rather than override, so calls through an OrderService-typed reference run
        /// the base method instead of this one.
        /// </summary>
        public new async Task<IOrder> GetOrder(int id)
        {            
                IOrder order = await GetOrderDetails(id);
                // The base overload fills in the shared order data; a null from it, such as when
                // no row was found, ends the call with null before any cast.
                order = await base.GetOrder(order);
                if (order == null) return null;
                ((DeliveryOrder)order).CustomerInfo = await GetCustomerInfo(id);
                ((DeliveryOrder)order).CustomerDeliveryAddress = await GetCustomerDeliveryAddress(id);
                
                return order;
        }
        #endregion
    }
}
