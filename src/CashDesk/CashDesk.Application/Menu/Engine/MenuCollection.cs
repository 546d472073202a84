using Newtonsoft.Json.Linq;

namespace CashDesk.Application.Menu.Engine;

public class MenuCollection
{
    public Guid     Id            { get; set; }
    public string?  Name          { get; set; }
    public Guid     VersionId     { get; set; }
    public Guid     ProductLineId { get; set; }
    public JObject? MasterData    { get; set; }
}
