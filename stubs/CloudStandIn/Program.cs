// Stands in for the maker's cloud server: the endpoints the Desktop API calls, answered from cloud-data.json and what was posted.
using CloudStandIn;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Common.ViewModels;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.ViewModels;
using SyncDetails = ZALVALIN.Domain.Common.Entities.Desktop.SyncDetails;
using static CloudStandIn.State;

var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();
var root = builder.Environment.ContentRootPath;
var cloud = new State(builder.Configuration["data"] ?? new[] { root, Path.Combine(root, "stubs", "CloudStandIn"), AppContext.BaseDirectory }
    .Select(x => Path.Combine(x, "cloud-data.json")).First(File.Exists));
app.Logger.LogInformation("Cloud stand-in answers from {file}", cloud.DataPath);

// one call at a time: the state below is plain collections
var gate = new SemaphoreSlim(1);
app.Use(async (context, next) =>
{
    await gate.WaitAsync();
    try { await next(context); } finally { gate.Release(); }
});

#region Account, User

app.MapPost("/api/Account/Authenticate", async (HttpRequest r) =>
{
    var request = await Body<AuthenticateRequest>(r) ?? new();
    var data = cloud.Load();
    var user = data.Users.FirstOrDefault(x => string.Equals(x.UserName, request.UserName, StringComparison.OrdinalIgnoreCase));
    if (user == null || user.Password != request.Password) return Refuse<AuthenticateResponseViewModel>("Either email or password is wrong.");
    var store = data.Stores.FirstOrDefault(x => user.Stores.Contains(x.SyncId))?.Data.StoreDetails;
    return Json(Yes(new AuthenticateResponseViewModel
    {
        FirstName = user.FirstName, LastName = user.LastName, UserName = user.UserName, Role = user.Role, Identity = user.Identity,
        Token = cloud.NewToken(user.UserName), TokenExpiresOn = DateTime.Now.Add(TokenLife),
        StoreName = store?.name, StoreId = store?.Id ?? 0, StoreSyncId = store?.SyncId
    }, $"Welcome {user.FirstName}"));
});

app.MapGet("/api/User/GetStores", (HttpRequest r) =>
{
    var data = cloud.Load();
    var user = cloud.UserOf(data, r);
    if (user == null) return Unauthorized<IEnumerable<StoreViewModel>>();
    var stores = data.Stores.Where(x => user.Stores.Contains(x.SyncId)).Select(x =>
    {
        var store = Copy<StoreViewModel>(x.Data.StoreDetails);
        (store.StoreId, store.SetupDate, store.FirstName, store.LastName) = (x.SyncId, x.SetupDate, user.FirstName, user.LastName);
        return store;
    }).ToList();
    return Json(Yes<IEnumerable<StoreViewModel>>(stores, $"{stores.Count} store(s)"));
});

app.MapGet("/api/User/GetStations", (HttpRequest r) =>
{
    var data = cloud.Load();
    var user = cloud.UserOf(data, r);
    if (user == null) return Unauthorized<List<ModuleStation>>();
    var store = data.Stores.FirstOrDefault(x => x.SyncId == r.Query["storeId"]);
    if (store == null || !user.Stores.Contains(store.SyncId)) return Forbidden<List<ModuleStation>>("Unknown store or not yours");
    var stations = Stations(store);
    return Json(Yes(stations, $"{stations.Count} station(s)"));
});

// the store's stations with their activation; one not activated yet is the server when its module is the POS Server
List<ModuleStation> Stations(StoreEntry store) => store.Data.Stations.Select((x, i) =>
{
    var active = cloud.Activation(store, x.SyncId);
    return new ModuleStation
    {
        id = i + 1, syncId = x.SyncId, name = x.Name, PosModuleId = x.PosModuleId, moduleId = x.PosModuleId.ToString(), StoreId = store.Data.StoreDetails.Id,
        StoreSyncId = store.SyncId, StoreName = store.Data.StoreDetails.name, isActive = x.IsActive, isActivated = active != null,
        deviceId = active?.UDID, ServerUDID = active?.ServerUDID, ipAddress = active?.IP, ServerIP = active?.ServerIP,
        isServer = active?.IsServer ?? store.Modules.Any(m => m.ModuleId == x.PosModuleId.ToString() && m.ModuleName == "POS Server")
    };
}).ToList();

#endregion

#region Store

app.MapGet("/api/Store/GetStoreModules", (HttpRequest r) =>
{
    var data = cloud.Load();
    var user = cloud.UserOf(data, r);
    if (user == null) return Unauthorized<IEnumerable<StoreModuleViewModel>>();
    var store = cloud.HeaderStore(data, r);
    if (store == null || !user.Stores.Contains(store.SyncId)) return Forbidden<IEnumerable<StoreModuleViewModel>>("Unknown store or not yours");
    var modules = store.Modules.Select(x =>
    {
        var on = cloud.Activations(store).Where(a => a.PosModuleId.ToString() == x.ModuleId).ToList();
        return new StoreModuleViewModel { ModuleId = x.ModuleId, ModuleName = x.ModuleName, IsActivated = on.Count > 0, ActivatedON = on.Min(a => (DateTime?)a.ActivatedOn) };
    }).ToList();
    return Json(Yes<IEnumerable<StoreModuleViewModel>>(modules, $"{modules.Count} module(s)"));
});

app.MapPost("/api/Store/ActivateStoreStation", async (HttpRequest r) =>
{
    var request = await Body<ActivateStoreStationRequest>(r) ?? new();
    var data = cloud.Load();
    var user = cloud.UserOf(data, r, request.Token);
    if (user == null) return Unauthorized<string>();
    var store = cloud.HeaderStore(data, r, request.StoreSyncId);
    if (store == null || !user.Stores.Contains(store.SyncId)) return Forbidden<string>("Unknown store or not yours");
    var station = store.Data.Stations.FirstOrDefault(x => x.SyncId == request.StationSyncId && x.IsActive);
    if (station == null) return Refuse<string>($"'{request.StationSyncId}' is not a station of {store.Data.StoreDetails.name}");
    if (request.PosModuleId != 0 && request.PosModuleId != station.PosModuleId) return Refuse<string>($"{station.Name} is a station of POS module {station.PosModuleId}");
    if (string.IsNullOrWhiteSpace(request.UDID)) return Refuse<string>("The device id (UDID) is missing");
    var active = cloud.Activation(store, station.SyncId);
    if (active != null && active.UDID != request.UDID) return Refuse<string>($"{station.Name} is already activated on another device");
    active ??= cloud.Activate(store, station);
    (active.UDID, active.IP, active.ServerIP, active.ServerUDID) = (request.UDID, request.IP, request.ServerIP, request.ServerUDID);
    return Json(Yes(active.UDID, $"{station.Name} activated"));
});

// the Desktop asks CheckModuleStatus, the station CheckStationStatus, the same question
foreach (var route in new[] { "/api/Store/CheckModuleStatus", "/api/Store/CheckStationStatus" }) app.MapPost(route, async (HttpRequest r) =>
{
    var request = await Body<ActivateStoreStationRequest>(r) ?? new();
    var data = cloud.Load();
    var store = cloud.HeaderStore(data, r, request.StoreSyncId);
    if (store == null) return Forbidden<AuthenticateResponseViewModel>("Unknown store");
    var index = store.Data.Stations.FindIndex(x => x.SyncId == request.StationSyncId);
    if (index < 0) return Refuse<AuthenticateResponseViewModel>($"'{request.StationSyncId}' is not a station of {store.Data.StoreDetails.name}");
    var station = store.Data.Stations[index];
    var active = cloud.Activation(store, station.SyncId);
    if (active != null && !string.IsNullOrEmpty(request.UDID) && active.UDID != request.UDID) return Refuse<AuthenticateResponseViewModel>($"{station.Name} is activated on another device");
    return Json(Yes(new AuthenticateResponseViewModel
    {
        StoreName = store.Data.StoreDetails.name, StoreId = store.Data.StoreDetails.Id, StoreSyncId = store.SyncId, StationId = index + 1, StationSyncId = station.SyncId,
        PosModuleId = station.PosModuleId, IsServer = active?.IsServer ?? false, ServerIPAdddress = active?.ServerIP, IP = active?.IP, IsModuleSetupPermanent = active != null
    }, active != null ? $"{station.Name} is activated" : $"{station.Name} is not activated yet"));
});

// AuthenticateStaffRequest has no members yet: a PassCode (and StoreSyncId) are read from the body by name
app.MapPost("/api/Store/GetStoreAccess", async (HttpRequest r) =>
{
    var request = await Body<JObject>(r) ?? new JObject();
    string Field(string name) => request.Properties().FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase))?.Value.ToString();
    var passCode = Field("PassCode");
    if (string.IsNullOrWhiteSpace(passCode)) return Refuse<AuthenticateStaffResponseViewModel>("A pass code is required");
    var storeId = Field("StoreSyncId") ?? (string)r.Headers["StoreIdentity"];
    foreach (var store in cloud.Load().Stores.Where(x => storeId == null || x.SyncId == storeId))
    {
        var id = store.Data.StaffAccess.FindIndex(x => x.passCode == passCode && x.IsActive) + 1;
        if (id == 0) continue;
        var staff = store.Data.StaffAccess[id - 1];
        var answer = Copy<AuthenticateStaffResponseViewModel>(staff);
        (answer.id, answer.syncId, answer.accessId, answer.DisplayName, answer.Role) = (id, staff.SyncId, id.ToString(), $"{staff.FirstName} {staff.LastName}", staff.Level);
        (answer.StoreName, answer.StoreId, answer.StoreSyncId) = (store.Data.StoreDetails.name, store.Data.StoreDetails.Id, store.SyncId);
        return Json(Yes(answer, $"Welcome {staff.FirstName}"));
    }
    return Refuse<AuthenticateStaffResponseViewModel>("Invalid pass code");
});

// a client station asks where its store's server is (StoreIdentity and DeviceId headers)
app.MapPost("/api/Store/GetServerInfo", (HttpRequest r) =>
{
    var (store, device) = cloud.HeaderStation(cloud.Load(), r);
    if (device == null) return Forbidden<ModuleStation>(NotActivated);
    var server = Stations(store).FirstOrDefault(x => x.isActivated && x.isServer);
    return server == null ? Refuse<ModuleStation>($"{store.Data.StoreDetails.name} has no activated server station") : Json(Yes(server, $"{server.name} is the server"));
});

app.MapPost("/api/Store/UpdateStationInfo", (HttpRequest r) => UpdateStation(r, false));
app.MapPost("/api/Store/UpdateOnStationReset", (HttpRequest r) => UpdateStation(r, true));

async Task<IResult> UpdateStation(HttpRequest r, bool reset)
{
    var request = await Body<ActivateStoreStationRequest>(r) ?? new();
    var store = cloud.HeaderStore(cloud.Load(), r, request.StoreSyncId);
    if (store == null) return Forbidden("Unknown store");
    var active = cloud.Activation(store, request.StationSyncId ?? (string)r.Headers["DeviceId"]);
    if (active == null) return Refuse($"'{request.StationSyncId}' is not an activated station");
    if (!string.IsNullOrEmpty(request.UDID) && active.UDID != request.UDID) return Refuse("The station is activated on another device");
    (active.IP, active.ServerIP, active.ServerUDID) = (request.IP ?? active.IP, request.ServerIP ?? active.ServerIP, request.ServerUDID ?? active.ServerUDID);
    if (reset && active.IsServer) cloud.Activations(store).ForEach(x => (x.ServerIP, x.ServerUDID) = (active.ServerIP, active.ServerUDID));
    return Done(reset ? "Station reset recorded" : "Station info updated");
}

#endregion

#region SyncData

app.MapGet("/api/SyncData/SetupStation", (HttpRequest r) =>
{
    var data = cloud.Load();
    var user = cloud.UserOf(data, r);
    if (user == null) return Unauthorized<CloudData>();
    var store = cloud.HeaderStore(data, r);
    if (store == null || !user.Stores.Contains(store.SyncId)) return Forbidden<CloudData>("Unknown store or not yours");
    return Json(Yes(cloud.MasterData(store, true), $"Master data of {store.Data.StoreDetails.name}"));
});

app.MapGet("/api/SyncData/GetCloudUpdates", (HttpRequest r) =>
{
    var (store, device) = cloud.HeaderStation(cloud.Load(), r);
    return device == null ? Forbidden<CloudData>(NotActivated) : Json(Yes(cloud.MasterData(store, false), "Cloud updates"));
});

app.MapGet("/api/SyncData/GetSyncDetails", (HttpRequest r) =>
{
    var (store, device) = cloud.HeaderStation(cloud.Load(), r);
    if (device == null) return Forbidden<SyncDetails>(NotActivated);
    return Json(cloud.HasUpdates(store)
        ? Yes(new SyncDetails { AvailableWhen = File.GetLastWriteTime(cloud.DataPath) }, "Cloud updates are available")
        : Yes<SyncDetails>(null, "The store is up to date"));
});

app.MapPost("/api/SyncData/SetSyncInProgress", async (HttpRequest r) =>
{
    var staff = await Body<string>(r);
    var (store, device) = cloud.HeaderStation(cloud.Load(), r);
    if (device == null) return Forbidden(NotActivated);
    if (!store.Data.StaffAccess.Any(x => x.SyncId == staff && x.IsActive)) return Refuse($"'{staff}' is not staff of {store.Data.StoreDetails.name}");
    if (cloud.Syncing.TryGetValue(store.SyncId, out var busy) && busy.device != device) return Refuse($"A sync is in progress on {busy.device} since {busy.since:t}");
    cloud.Syncing[store.SyncId] = (device, staff, DateTime.Now);
    return Done("Sync in progress");
});

app.MapPost("/api/SyncData/FinalizeSync", async (HttpRequest r) =>
{
    var staff = await Body<string>(r);
    var (store, device) = cloud.HeaderStation(cloud.Load(), r);
    if (device == null) return Forbidden(NotActivated);
    if (!cloud.Syncing.TryGetValue(store.SyncId, out var busy) || (busy.device, busy.staff) != (device, staff)) return Refuse("No sync in progress for this station and staff");
    cloud.Syncing.Remove(store.SyncId);
    cloud.MarkSynced(store);
    return Done("Sync finalized");
});

// a station whose server setup failed ends the store's sync in progress (the body: the store's sync id)
app.MapPost("/api/SyncData/ForceStopSyncInProgress", async (HttpRequest r) =>
{
    var storeId = await Body<string>(r);
    var data = cloud.Load();
    var user = cloud.UserOf(data, r);
    if (user == null) return Unauthorized<string>();
    var store = cloud.HeaderStore(data, r, storeId);
    if (store == null || !user.Stores.Contains(store.SyncId)) return Forbidden<string>("Unknown store or not yours");
    return Json(Yes(store.SyncId, cloud.Syncing.Remove(store.SyncId) ? "Sync in progress stopped" : "No sync was in progress"));
});

app.MapPost("/api/SyncData/SyncOnSettleOrder", async (HttpRequest r) =>
{
    var clientData = await Body<ClientData>(r);
    var (store, device) = cloud.HeaderStation(cloud.Load(), r);
    if (device == null) return Forbidden(NotActivated);
    if (clientData?.order == null) return Refuse("The order is missing");
    cloud.Keep(store, clientData);
    return Done($"Order {clientData.order.OrderNo} synced");
});

#endregion

#region Customer: bare answers (Cloud CustomerInfo, List<Cloud Order>), empty with 403/404

app.MapGet("/api/Customer/Get", (HttpRequest r) => Customer(r, false));
app.MapGet("/api/Customer/GetHistoricInfo", (HttpRequest r) => Customer(r, true));

IResult Customer(HttpRequest r, bool history)
{
    var (store, device) = cloud.HeaderStation(cloud.Load(), r);
    if (device == null) return Results.StatusCode(403);
    var customer = cloud.Customer(store, r.Query["phone"], history);
    return customer == null ? Results.NotFound() : Json(customer);
}

app.MapGet("/api/Customer/GetTopOrders", (HttpRequest r) =>
{
    var (store, device) = cloud.HeaderStation(cloud.Load(), r);
    return device == null ? Results.StatusCode(403) : Json(cloud.Orders(store, r.Query["phone"]).Take(5).ToList());
});

#endregion

// the ImagesPlayLoad urls of the master data
app.MapGet("/api/Download/Image", (HttpRequest r) =>
{
    var data = cloud.Load();
    if (cloud.HeaderStore(data, r) == null) return Results.StatusCode(403);
    return data.Files.TryGetValue((string)r.Query["fileName"] ?? "", out var file) ? Results.File(Convert.FromBase64String(file), "image/png") : Results.NotFound();
});

app.Run();
