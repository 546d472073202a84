/*
 * Asks a configured HTTP routing endpoint for a route between two points and deserializes the JSON
 * reply into route records, each carrying a distance. Missing configuration, a zero coordinate or
 * a non-success status yields null instead of a request or an exception.
 */
using System.Drawing;
using CashDesk.Web.Domain.Options;
using Newtonsoft.Json;

namespace CashDesk.Web.Client.Application.Services;

public record RouteHeader(Route[] Routes);

public record Route(double Distance);

[Binding(typeof(IMapRouteService))]
public class MapRouteService : IMapRouteService
{
    private readonly HttpClient _httpClient;
    private readonly MapRouterOptions _mapRouterOptions;

    public MapRouteService(HttpClient httpClient, MapRouterOptions mapRouterOptions)
    {
        _httpClient = httpClient;
        _mapRouterOptions = mapRouterOptions;
    }

    public async Task<RouteHeader?> GetRoutesAsync(PointF from, PointF to)
    {
        // A coordinate exactly equal to zero counts as unset, so a point on either axis at zero is
        // never routed.
        if (_mapRouterOptions is null
         || string.IsNullOrEmpty(_mapRouterOptions.ApiUrl)
         || from.X == 0
         || from.Y == 0
         || to.X == 0
         || to.Y == 0)
            return null;

        // Invariant formatting keeps the decimal separator a dot in any culture. For example, from
        // (4.5, 51.2) to (4.6, 51.3) puts "4.5,51.2;4.6,51.3" between ApiUrl and UrlParameters.
        string url = FormattableString.Invariant($"{_mapRouterOptions.ApiUrl}{from.X},{from.Y};{to.X},{to.Y}{_mapRouterOptions.UrlParameters}");
        var response = await _httpClient.GetAsync(url);
        if (!response.IsSuccessStatusCode)
            return null;

        var contentStream = await response.Content.ReadAsStreamAsync();
        using var reader  = new StreamReader(contentStream);

        var content           = await reader.ReadToEndAsync();
        return JsonConvert.DeserializeObject<RouteHeader>(content);
    }
}
