// Stand-in for the CashDesk Web API and the map router (the OSRM route API); not the real servers.
// Web API: a GET of a path answers the JSON document stored under it in the --data file, else 404.
// Map router: GET /route/v1/driving/{lon},{lat};{lon},{lat} answers the great-circle distance in metres.
using System.Globalization;
using System.Text.Json.Nodes;

var app  = WebApplication.CreateBuilder(args).Build();
var data = JsonNode.Parse(File.ReadAllText(app.Configuration["data"]!))!.AsObject();

app.MapGet("/route/v1/driving/{coordinates}", (string coordinates) =>
{
    var p = coordinates.Split(';', ',').Select(c => double.Parse(c, CultureInfo.InvariantCulture) * Math.PI / 180).ToArray();
    var h = Math.Pow(Math.Sin((p[3] - p[1]) / 2), 2) + Math.Cos(p[1]) * Math.Cos(p[3]) * Math.Pow(Math.Sin((p[2] - p[0]) / 2), 2);
    return Results.Json(new { routes = new[] { new { distance = 2 * 6371000 * Math.Asin(Math.Sqrt(h)) } } });
});
app.MapGet("/{**path}", (string path) =>
    data[path] is { } document ? Results.Content(document.ToJsonString(), "application/json") : Results.NotFound());

app.Run();
