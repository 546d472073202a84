// Example start of the client services, joined by AddBindings; it does the part of sign-in and of the SignalR hub.
// Arguments: WEBAPI_URL ORGANISATION_ID USER_ID [FROM_LON FROM_LAT TO_LON TO_LAT]
using System.Drawing;
using System.Security.Claims;
using CashDesk;
using CashDesk.Application.Client.Authorization;
using CashDesk.Application.Events;
using CashDesk.Application.Identity;
using CashDesk.Application.SignalR.Message;
using CashDesk.Application.SignalR.Router;
using CashDesk.Web.Client.Application;
using CashDesk.Web.Client.Application.Services;
using CashDesk.Web.Clients;
using CashDesk.Web.Components.States;
using CashDesk.Web.Domain.Options;
using Microsoft.Extensions.DependencyInjection;

var webApiUrl = new Uri(args[0].TrimEnd('/') + "/");
using var provider = new ServiceCollection()
    .AddSingleton(new HttpClient { BaseAddress = webApiUrl })
    .AddSingleton(new RemoteOrganisationOptions { OrganisationId = Guid.Parse(args[1]) })
    .AddSingleton(new MapRouterOptions { ApiUrl = $"{webApiUrl}route/v1/driving/" })
    .AddBindings(typeof(BindingAttribute).Assembly, typeof(IWebApiClient).Assembly, typeof(IEnvironmentState).Assembly, typeof(IMenuService).Assembly)
    .BuildServiceProvider();
using var scope = provider.CreateScope();
var services    = scope.ServiceProvider;

services.GetRequiredService<ICurrentClaimsPrincipal>().ClaimsPrincipal =
    new UserClaimsPrincipal(new ClaimsIdentity([new Claim(ClaimTypes.NameIdentifier, args[2])], "example"));
services.GetRequiredService<IEventService>().Publish(ClientEventRoutingKeys.User.LoggedIn);

var storeId = await services.GetRequiredService<ICurrentStoreProvider>().GetStoreIdAsync();
Console.WriteLine($"store: {storeId?.ToString() ?? "none"}");
if (storeId is null)
    return;

var environmentState = services.GetRequiredService<IEnvironmentState>();
for (var i = 0; i < 50 && environmentState.ProfileId is null; i++)
    await Task.Delay(100);
Console.WriteLine($"profile: {environmentState.ProfileId}");

var printerProvider = services.GetRequiredService<IPrinterProvider>();
Console.WriteLine($"customer printer: {await printerProvider.GetSelectedCustomerPrinterIdAsync()}");
Console.WriteLine($"kitchen printer: {await printerProvider.GetSelectedKitchenPrinterIdAsync()}");
Console.WriteLine($"label printer: {await printerProvider.GetSelectedLabelPrinterIdAsync()}");

var menuService = services.GetRequiredService<IMenuService>();
foreach (var menu in (await menuService.GetMenusAsync(storeId.Value)).ToList())
{
    Console.WriteLine($"menu: {menu.Name}, version {menu.VersionId}");
    await services.GetRequiredService<ISignalRRouter>().RouteAsync(new SignalRMessage("menus.published", $"{{\"MenuId\":\"{menu.Id}\"}}"));
}
foreach (var menu in await menuService.GetMenusAsync(storeId.Value))
    Console.WriteLine($"after menus.published: {menu.Name}, version {menu.VersionId}");

var c     = args.Length > 6 ? args[3..7].Select(float.Parse).ToArray() : [4.9f, 52.37f, 4.48f, 51.92f];
var route = await services.GetRequiredService<IMapRouteService>().GetRoutesAsync(new PointF(c[0], c[1]), new PointF(c[2], c[3]));
Console.WriteLine($"route distance: {route?.Routes.FirstOrDefault()?.Distance:0} m");
