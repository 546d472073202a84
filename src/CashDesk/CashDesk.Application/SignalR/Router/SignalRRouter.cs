using System.Collections.Concurrent;
using CashDesk.Application.SignalR.Message;
using Microsoft.Extensions.DependencyInjection;

namespace CashDesk.Application.SignalR.Router;

[Binding(typeof(ISignalRRouter), Lifetime = ServiceLifetime.Singleton)]
public class SignalRRouter : ISignalRRouter
{
    private readonly ConcurrentDictionary<Guid, (string MessageType, Func<SignalRMessage, Task> Handler)> _handlers = new();

    public void AddSignalRMessageHandler(Guid handlerId, string messageType, Func<SignalRMessage, Task> handler)
    {
        _handlers[handlerId] = (messageType, handler);
    }

    public async Task RouteAsync(SignalRMessage signalRMessage)
    {
        foreach (var handler in _handlers.Values.Where(h => h.MessageType == signalRMessage.MessageType))
            await handler.Handler(signalRMessage);
    }
}
