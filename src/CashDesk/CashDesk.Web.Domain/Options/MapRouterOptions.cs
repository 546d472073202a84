namespace CashDesk.Web.Domain.Options;

public class MapRouterOptions
{
    public string? ApiUrl        { get; set; }
    public string? UrlParameters { get; set; }
}
