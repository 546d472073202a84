using Microsoft.Extensions.DependencyInjection;

namespace CashDesk.Application.Events;

[Binding(typeof(IEventService), Lifetime = ServiceLifetime.Scoped)]
public class EventService : IEventService
{
    private readonly IServiceProvider _serviceProvider;

    public EventService(IServiceProvider serviceProvider)
    {
        _serviceProvider = serviceProvider;
    }

    public void Publish(string routingKey, object? content = null)
    {
        var eventData = new EventData(routingKey, content);
        foreach (var handler in _serviceProvider.GetServices<IEventHandler>().Where(h => h.RoutingPattern == routingKey))
            _ = Task.Run(() => handler.HandleAsync(eventData));
    }
}
