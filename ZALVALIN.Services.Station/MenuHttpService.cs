/*
 * A station client for the Desktop API's Menu endpoints, plus two in-memory helpers. Each remote
 * call goes through Get<T>, which reloads the shared headerList from the account service and sends
 * a GET with query parameters and no Bearer token. FilterMenuItemList looks up an item in a list
 * already loaded. SelectTopping changes the selection flags of the topping groups the caller
 * holds, and UnSelectOtherToppings clears the rows that a new pick replaces.
 */
using System.Collections.ObjectModel;
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using Microsoft.Extensions.Options;

namespace ZALVALIN.Services.Station
{
    public class MenuHttpService : BaseHttpService, IMenuHttpService
    {
        private readonly IAccountService accountService;

        public MenuHttpService(IHttpClientService httpService, IOptionsMonitor<AppSettings> appsettings, IOptions<AppSettings> appSettingsOld, IAccountService accountService) : base(httpService, appsettings, appSettingsOld, "Menu")
        {
            this.accountService = accountService;
        }

        public MenuItem FilterMenuItemList(ObservableCollection<MenuItem> listMenuItem, int Id)
        {
            // Returns the first item with that Id, or null when the list is null or has no match.
            return listMenuItem?.Where(x => x.Id == Id).FirstOrDefault();
        }

        public Task<RequestResponse<List<MenuGroup>>> GetMenuGroups()
        {
            return Get<List<MenuGroup>>("GetMenuGroups");
        }

        public Task<RequestResponse<List<MenuItem>>> GetGroupItems(int id)
        {
            return Get<List<MenuItem>>("GetGroupItems", new Dictionary<string, string> { { nameof(id), id.ToString() } });
        }

        public Task<RequestResponse<List<MenuItem>>> FilterItems(string searchText)
        {
            // A null searchText is sent as an empty value, because the query builder escapes null
            // as empty.
            return Get<List<MenuItem>>("FilterItems", new Dictionary<string, string> { { nameof(searchText), searchText } });
        }

        public Task<RequestResponse<List<ItemSize>>> GetMenuItemSize(int itemId, int itemType, int measurementType)
        {
            return Get<List<ItemSize>>("GetMenuItemSize", ItemParams(itemId, itemType, measurementType, null));
        }

        public Task<RequestResponse<decimal>> GetItemUnitPrice(int itemId, int itemType, int measurementType, int? sizeId = null)
        {
            // sizeId is sent only when given: (12, 1, 2, null) sends
            // itemId=12&itemType=1&measurementType=2, and sizeId 5 appends &sizeId=5.
            return Get<decimal>("GetItemUnitPrice", ItemParams(itemId, itemType, measurementType, sizeId));
        }

        public Task<RequestResponse<List<OrderItemTax>>> GetItemTaxes(int itemId)
        {
            return Get<List<OrderItemTax>>("GetItemTaxes", new Dictionary<string, string> { { nameof(itemId), itemId.ToString() } });
        }

        public Task<RequestResponse<List<MenuItemModifierGroup>>> GetItemModifiersFormatted(int itemId)
        {
            return Get<List<MenuItemModifierGroup>>("GetItemModifiersFormatted", new Dictionary<string, string> { { nameof(itemId), itemId.ToString() } });
        }

        public Task<RequestResponse<List<MenuItemPizzaToppingGroup>>> GetItemPizzaToppingsFormatted(int itemId, int sizeId)
        {
            return Get<List<MenuItemPizzaToppingGroup>>("GetItemPizzaToppingsFormatted", new Dictionary<string, string> { { nameof(itemId), itemId.ToString() }, { nameof(sizeId), sizeId.ToString() } });
        }

        public Task<RequestResponse<List<MenuItemPizzaToppingGroup>>> GetCustomizablePizzaToppingsFormatted(int itemId, int sizeId)
        {
            return Get<List<MenuItemPizzaToppingGroup>>("GetCustomizablePizzaToppingsFormatted", new Dictionary<string, string> { { nameof(itemId), itemId.ToString() }, { nameof(sizeId), sizeId.ToString() } });
        }

        /// <summary>
        /// selects/unselects a topping of the current pizza item, as the Desktop's MenuService does
        /// </summary>
        public void SelectTopping(List<MenuItemPizzaToppingGroup> toppingGroup, int toppingId, int? toppingSizeId, int? crustAreaId = null)
        {
            if (toppingGroup == null)
            {
                return;
            }
            foreach (var group in toppingGroup)
            {
                // A null or zero toppingSizeId matches any size, and a null crustAreaId matches
                // any crust area. SingleOrDefault throws when more than one row still matches, so
                // a topping listed in several sizes needs a size or crust area.
                var selectedTopping = group.listTopping?.Where(t => t.Id == toppingId
                                                            && t.SizeId == (toppingSizeId == null || toppingSizeId == 0 ? t.SizeId : toppingSizeId)
                                                            && t.CrustAreaId == (crustAreaId == null ? t.CrustAreaId : crustAreaId.Value)).SingleOrDefault();
                if (selectedTopping == null)
                {
                    // Groups without the topping are skipped; only the first group that has it is
                    // changed, because of the break below.
                    continue;
                }
                // This is read before UnSelectOtherToppings, which in a single-select group would
                // clear the toppings it counts.
                var isThereAnyOtherTopping = group.listTopping.Any(t => t.Id != toppingId && t.IsSelected);
                UnSelectOtherToppings(group, toppingId, toppingSizeId, crustAreaId);
                // An unselected topping is always selected. A selected one is cleared only in an
                // optional group, or in a multi-select group where a topping with another id was
                // selected. So clicking the only selected topping of a required group leaves it
                // selected.
                if (!selectedTopping.IsSelected)
                {
                    selectedTopping.IsSelected = true;
                }
                else if (!group.IsRequired || (group.IsMultiSelect && isThereAnyOtherTopping))
                {
                    selectedTopping.IsSelected = false;
                }
                // True when any topping is selected or marked default; x.IsDefault &&
                // !x.IsSelected adds the defaults not already counted.
                group.IsSelected = group.listTopping.Any(x => x.IsSelected || x.IsDefault && !x.IsSelected);
                //Select and unselect the master topping
                var listSelectedToppingIds = group.listTopping.Where(x => x.IsSelected).Select(x => x.Id).ToList();
                // Each master topping mirrors whether a selected topping shares its Id.
                group.listMasterToppings?.ForEach(x => x.IsSelected = listSelectedToppingIds.Contains(x.Id));
                break;
            }
        }

        public Task<RequestResponse<List<OrderDetails>>> GetMyOrders()
        {
            return Get<List<OrderDetails>>("GetMyOrders");
        }

        public Task<RequestResponse<List<OrderDetails>>> GetAllOrders()
        {
            return Get<List<OrderDetails>>("GetAllOrders");
        }

        public Task<RequestResponse<List<OrderDetails>>> GetByOrderNo(string orderNo)
        {
            return Get<List<OrderDetails>>("GetByOrderNo", new Dictionary<string, string> { { nameof(orderNo), orderNo } });
        }

        public Task<RequestResponse<List<OrderStats>>> GetMyOrdersStat()
        {
            return Get<List<OrderStats>>("GetMyOrdersStat");
        }

        public Task<RequestResponse<List<OrderStats>>> GetOrdersStat()
        {
            return Get<List<OrderStats>>("GetOrdersStat");
        }

        private Task<RequestResponse<T>> Get<T>(string action, Dictionary<string, string> parameters = null)
        {
            // headerList is the base class's field, replaced on every call with the account
            // service's current headers.
            headerList = accountService.GetHeaders();
            // The empty token means no Authorization header is added.
            return httpService.GetItemAsync<RequestResponse<T>>(parameters, SetEndPoint(action), string.Empty, headerList);
        }

        private static Dictionary<string, string> ItemParams(int itemId, int itemType, int measurementType, int? sizeId)
        {
            // Keys come from nameof, so renaming a parameter renames its query key.
            var param = new Dictionary<string, string>
            {
                { nameof(itemId), itemId.ToString() },
                { nameof(itemType), itemType.ToString() },
                { nameof(measurementType), measurementType.ToString() }
            };
            if (sizeId.HasValue)
            {
                param.Add(nameof(sizeId), sizeId.Value.ToString());
            }
            return param;
        }

        /// <summary>
        /// unselects the other sizes/crust areas of the topping, and in a single select group the other toppings
        /// </summary>
        private static void UnSelectOtherToppings(MenuItemPizzaToppingGroup group, int toppingId, int? toppingSizeId, int? crustAreaId)
        {
            // In a single-select group every other topping id is cleared first.
            if (!group.IsMultiSelect)
            {
                group.listTopping.Where(t => t.Id != toppingId).ToList().ForEach(x => x.IsSelected = false);
            }
            var noSize = toppingSizeId == 0 || toppingSizeId == null;
            // With no size and a crust area, the same topping's other crust areas are cleared.
            // With a size above zero, its other sizes are cleared, plus its other crust areas when
            // crustAreaId is given. For topping 4, size 2, crust 1, that clears topping 4's rows
            // with size 3 or with crust 2.
            if (noSize && crustAreaId != null)
            {
                group.listTopping.Where(t => t.Id == toppingId && t.CrustAreaId != crustAreaId).ToList().ForEach(x => x.IsSelected = false);
            }
            else if (toppingSizeId > 0)
            {
                group.listTopping.Where(t => t.Id == toppingId && (t.SizeId != toppingSizeId || (crustAreaId != null && t.CrustAreaId != crustAreaId))).ToList().ForEach(x => x.IsSelected = false);
            }
        }
    }
}
