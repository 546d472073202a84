using CashDesk.Application.Menu.Engine;
using CashDesk.Application.SignalR.Message;

namespace CashDesk.Web.Client.Application.Services;

public interface IMenuService
{
    Task<IEnumerable<MenuCollection>> GetMenusAsync(Guid storeId);

    Task ProductLineCreated(SignalRMessage signalRMessage);

    Task MenuUpdatedAsync(SignalRMessage signalRMessage);
}
