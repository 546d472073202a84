using System.Drawing;

namespace CashDesk.Web.Client.Application.Services;

public interface IMapRouteService
{
    Task<RouteHeader?> GetRoutesAsync(PointF from, PointF to);
}
