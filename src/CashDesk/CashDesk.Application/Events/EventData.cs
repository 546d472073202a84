namespace CashDesk.Application.Events;

public record EventData(string RoutingKey, object? Content)
{
    public T GetContent<T>() => (T)Content!;
}
