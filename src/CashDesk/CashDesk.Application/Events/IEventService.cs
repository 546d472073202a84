namespace CashDesk.Application.Events;

public interface IEventService
{
    void Publish(string routingKey, object? content = null);
}
