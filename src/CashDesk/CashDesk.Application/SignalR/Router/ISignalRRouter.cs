using CashDesk.Application.SignalR.Message;

namespace CashDesk.Application.SignalR.Router;

public interface ISignalRRouter
{
    void AddSignalRMessageHandler(Guid handlerId, string messageType, Func<SignalRMessage, Task> handler);

    Task RouteAsync(SignalRMessage signalRMessage);
}
