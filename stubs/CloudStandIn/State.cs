// Stands in for the maker's cloud server: its data (cloud-data.json, read on every call) and, in memory, what was posted to it.
using System.Collections;
using Newtonsoft.Json;
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Models;
using Cloud = ZALVALIN.Domain.Common.Entities.Cloud;
using Desktop = ZALVALIN.Domain.Common.Entities.Desktop;
using StoreModuleViewModel = ZALVALIN.Domain.Desktop.ViewModels.StoreModuleViewModel;

namespace CloudStandIn;

public class DataFile
{
    public List<User> Users { get; set; } = new();
    public Dictionary<string, string> Files { get; set; } = new();
    public List<StoreEntry> Stores { get; set; } = new();
}

public class User
{
    public string UserName, Password, FirstName, LastName, Role, Identity;
    public List<string> Stores = new();
}

public class StoreEntry
{
    public DateTime SetupDate { get; set; }
    public List<StoreModuleViewModel> Modules { get; set; } = new();
    public CloudData Data { get; set; }
    public string SyncId => Data.StoreDetails.SyncId;
}

public class Activation
{
    public string Store, Station, UDID, IP, ServerIP, ServerUDID;
    public int PosModuleId;
    public DateTime ActivatedOn = DateTime.Now;
    public bool IsServer => !string.IsNullOrEmpty(UDID) && UDID == ServerUDID;
}

public class State
{
    public const string NotActivated = "Unknown store, or the device is not an activated station of it";
    public static readonly JsonSerializerSettings Settings = new() { ReferenceLoopHandling = ReferenceLoopHandling.Ignore };
    public static readonly TimeSpan TokenLife = TimeSpan.FromHours(12);
    public readonly string DataPath;
    public readonly Dictionary<string, (string device, string staff, DateTime since)> Syncing = new();
    private readonly Dictionary<string, (string user, DateTime until)> tokens = new();
    private readonly List<Activation> activations = new();
    private readonly Dictionary<string, Dictionary<string, string>> handedOver = new();
    private readonly List<(string store, string phone, Desktop.Order order, DateTime at)> orders = new();
    private readonly List<(string store, Cloud.CustomerInfo customer)> customers = new();

    public State(string dataPath) => DataPath = dataPath;

    public DataFile Load() => JsonConvert.DeserializeObject<DataFile>(File.ReadAllText(DataPath), Settings);

    #region Answers (JSON by Newtonsoft, as the Desktop reads it)

    public static IResult Json(object value, int status = 200) => Results.Text(JsonConvert.SerializeObject(value, Settings), "application/json", null, status);
    public static RequestResponse<T> Yes<T>(T data, string message) => new() { status = true, message = message, data = data };
    public static IResult Refuse<T>(string message, int status = 200) => Json(new RequestResponse<T> { message = message }, status);
    public static IResult Refuse(string message, int status = 200) => Json(new RequestResponse { message = message }, status);
    public static IResult Done(string message) => Json(new RequestResponse { status = true, message = message });
    public static IResult Unauthorized<T>() => Refuse<T>("Sign in first: the bearer token is missing, unknown or expired", 401);
    public static IResult Forbidden<T>(string message) => Refuse<T>(message, 403);
    public static IResult Forbidden(string message) => Refuse(message, 403);

    // the members of the same name (in any case), as JSON carries them
    public static T Copy<T>(object from) => JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(from, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }));

    public static async Task<T> Body<T>(HttpRequest r)
    {
        try { return JsonConvert.DeserializeObject<T>(await new StreamReader(r.Body).ReadToEndAsync(), Settings); }
        catch (JsonException) { return default; }
    }

    #endregion

    #region Who asks

    public string NewToken(string userName)
    {
        var token = Guid.NewGuid().ToString("N");
        tokens[token] = (userName, DateTime.Now.Add(TokenLife));
        return token;
    }

    // the signed-in user, by the bearer token, else by a token sent in the body
    public User UserOf(DataFile data, HttpRequest r, string bodyToken = null)
    {
        string header = r.Headers.Authorization;
        var token = header?.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) == true ? header[7..].Trim() : bodyToken;
        return token != null && tokens.TryGetValue(token, out var t) && t.until > DateTime.Now ? data.Users.FirstOrDefault(x => x.UserName == t.user) : null;
    }

    private static StoreEntry FindStore(DataFile data, string id) =>
        string.IsNullOrEmpty(id) ? null : data.Stores.FirstOrDefault(x => x.SyncId == id || x.Data.StoreDetails.Id.ToString() == id);

    // the store the StoreIdentity header names (sync id or id); an id in the query or the body must name the same store
    public StoreEntry HeaderStore(DataFile data, HttpRequest r, string bodyStore = null)
    {
        var store = FindStore(data, r.Headers["StoreIdentity"]);
        return new[] { (string)r.Query["id"], bodyStore }.Any(x => !string.IsNullOrEmpty(x) && FindStore(data, x) != store) ? null : store;
    }

    // the store and the asking device (DeviceId header, else the identity parameter): the sync id or a device id of an activated station
    public (StoreEntry store, string device) HeaderStation(DataFile data, HttpRequest r)
    {
        var store = HeaderStore(data, r);
        string device = r.Headers["DeviceId"];
        if (string.IsNullOrEmpty(device)) device = r.Query["identity"];
        var known = store != null && !string.IsNullOrEmpty(device) && Activations(store).Any(x => device == x.Station || device == x.UDID || device == x.ServerUDID);
        return (store, known ? device : null);
    }

    public List<Activation> Activations(StoreEntry store) => activations.Where(x => x.Store == store.SyncId).ToList();

    public Activation Activation(StoreEntry store, string station) => activations.FirstOrDefault(x => x.Store == store.SyncId && x.Station == station);

    public Activation Activate(StoreEntry store, Desktop.Station station)
    {
        activations.Add(new Activation { Store = store.SyncId, Station = station.SyncId, PosModuleId = station.PosModuleId });
        return activations[^1];
    }

    #endregion

    #region Master data and its updates

    // all (SetupStation): every record, marked synced, and remembered as handed over to the store.
    // else (GetCloudUpdates): every record marked new, updated or synced against what the store was handed last;
    // the lists whose records carry no sync flags are left empty.
    public CloudData MasterData(StoreEntry store, bool all)
    {
        var data = Current(store);
        var records = Records(data);
        if (all || !handedOver.ContainsKey(store.SyncId)) handedOver[store.SyncId] = ByKey(records);
        var before = handedOver[store.SyncId];
        foreach (var (key, json, record) in records)
        {
            var seen = before.TryGetValue(key, out var old);
            (record.IsOnceSynced, record.IsUpdated, record.IsSynced) = (seen, seen && old != json, seen && old == json);
        }
        foreach (var list in typeof(CloudData).GetProperties().Where(x => !all && x.PropertyType.IsGenericType && !typeof(ISyncEntity).IsAssignableFrom(x.PropertyType.GetGenericArguments()[0])))
        {
            list.SetValue(data, Activator.CreateInstance(list.PropertyType));
        }
        return data;
    }

    public bool HasUpdates(StoreEntry store)
    {
        var now = ByKey(Records(Current(store)));
        return handedOver.TryGetValue(store.SyncId, out var before) && (now.Count != before.Count || now.Any(x => !before.TryGetValue(x.Key, out var old) || old != x.Value));
    }

    public void MarkSynced(StoreEntry store) => handedOver[store.SyncId] = ByKey(Records(Current(store)));

    // the store's CloudData with every list (empty where the file has none) and the stations' activation state
    private CloudData Current(StoreEntry store)
    {
        var data = store.Data;
        foreach (var list in typeof(CloudData).GetProperties().Where(x => x.PropertyType.IsGenericType && x.GetValue(data) == null))
        {
            list.SetValue(data, Activator.CreateInstance(list.PropertyType));
        }
        foreach (var station in data.Stations)
        {
            (station.StoreId, station.StoreSyncId) = (data.StoreDetails.Id, store.SyncId);
            var a = Activation(store, station.SyncId);
            if (a != null) (station.UDID, station.IP, station.serverIP, station.ServerUDID, station.isServer) = (a.UDID, a.IP, a.ServerIP, a.ServerUDID, a.IsServer);
        }
        return data;
    }

    // every record with sync flags, keyed by its list and sync id (or its content where it has none)
    private static List<(string key, string json, ISyncEntity record)> Records(CloudData data) =>
        typeof(CloudData).GetProperties().SelectMany(list =>
            (list.GetValue(data) is ISyncEntity one ? new[] { one } : ((IEnumerable)list.GetValue(data)).OfType<ISyncEntity>())
            .Select(x =>
            {
                var json = JsonConvert.SerializeObject(x, Settings);
                return ($"{list.Name}/{(x as EntityBaseClient)?.SyncId ?? json}", json, x);
            })).ToList();

    private static Dictionary<string, string> ByKey(List<(string key, string json, ISyncEntity record)> records) =>
        records.GroupBy(x => x.key).ToDictionary(x => x.Key, x => x.Last().json);

    #endregion

    #region Orders and customers

    public void Keep(StoreEntry store, ClientData clientData)
    {
        var (order, info, address) = (clientData.order, clientData.customerInfo, clientData.customerDeliveryAddress);
        orders.RemoveAll(x => x.store == store.SyncId && (x.order.Id, x.order.OrderNo, x.order.OrderDate) == (order.Id, order.OrderNo, order.OrderDate));
        orders.Add((store.SyncId, info?.phone, order, DateTime.Now));
        if (string.IsNullOrWhiteSpace(info?.phone)) return;

        var customer = Find(store, info.phone);
        if (customer == null)
        {
            customer = new Cloud.CustomerInfo { Id = customers.Count + 1, phone = info.phone, createdOn = DateTime.Now, isActive = true, storeId = store.Data.StoreDetails.Id };
            customers.Add((store.SyncId, customer));
        }
        (customer.firstName, customer.lastName, customer.email, customer.notes) = (info.firstName, info.lastName, info.email, info.notes);
        if (string.IsNullOrWhiteSpace(address?.address)) return;

        var known = customer.CustomerDeliveryAddress.FirstOrDefault(x => x.address == address.address);
        if (known == null)
        {
            known = new Cloud.CustomerDeliveryAddress { address = address.address, CustomerId = customer.Id, createdOn = DateTime.Now, isActive = true, storeId = customer.storeId };
            customer.CustomerDeliveryAddress.Add(known);
        }
        (known.latitude, known.longitude, known.remarks) = (address.latitude, address.longitude, address.remarks);
        (known.deliveryCharges, known.driverCompensation) = (address.deliveryCharges, address.driverCompensation);
    }

    private Cloud.CustomerInfo Find(StoreEntry store, string phone) =>
        customers.FirstOrDefault(x => x.store == store.SyncId && !string.IsNullOrEmpty(phone) && x.customer.phone == phone).customer;

    // the customer with the delivery addresses; with history, also the delivery info of the customer's orders
    public Cloud.CustomerInfo Customer(StoreEntry store, string phone, bool history)
    {
        var customer = Find(store, phone);
        if (customer != null)
        {
            customer.OrderDeliveryInfo = history ? Orders(store, phone).Select(x => new Cloud.OrderDeliveryInfo { CustomerId = customer.Id, isActive = true, storeId = customer.storeId, Order = x }).ToList() : null;
        }
        return customer;
    }

    // the orders synced for a phone, latest first
    public IEnumerable<Cloud.Order> Orders(StoreEntry store, string phone) =>
        orders.Where(x => x.store == store.SyncId && !string.IsNullOrEmpty(phone) && x.phone == phone).OrderByDescending(x => x.order.OrderDate).Select(x =>
        {
            var o = x.order;
            var staff = o.StaffAccess ?? store.Data.StaffAccess.FirstOrDefault(s => s.SyncId == o.StaffAccessSyncId);
            return new Cloud.Order
            {
                OrderType = o.OrderType, OrderNo = o.OrderNo, TicketNo = o.OrderNo, OrderDate = o.OrderDate, OrderStatus = o.OrderStatus, StatusNumber = o.OrderStatus,
                TableNo = o.TableNo, SubTotal = o.SubTotal, Discount = o.Discount, Tax = o.Tax, Total = o.Total, SettledOn = o.SettledOn, SyncDate = x.at, IsActive = o.IsActive, IsWalkIn = o.IsWalkIn,
                IsOnline = o.IsOnline, storeId = store.Data.StoreDetails.Id, StaffAccess = staff == null ? null : new Cloud.StoreStaffAccess { FirstName = staff.FirstName, LastName = staff.LastName }
            };
        });

    #endregion
}
