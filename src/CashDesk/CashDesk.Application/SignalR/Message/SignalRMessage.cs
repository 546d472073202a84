using Newtonsoft.Json;

namespace CashDesk.Application.SignalR.Message;

public record SignalRMessage(string MessageType, string Content)
{
    public T GetContent<T>() => JsonConvert.DeserializeObject<T>(Content)!;
}
