namespace CashDesk.Application.Events;

public interface IEventHandler
{
    string RoutingPattern { get; }

    Task HandleAsync(EventData eventData);
}
