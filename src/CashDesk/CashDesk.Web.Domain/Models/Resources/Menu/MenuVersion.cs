using Newtonsoft.Json.Linq;

namespace CashDesk.Web.Domain.Models.Resources.Menu;

public class MenuVersion : MenuVersionBase
{
    public string?  MenuDescription { get; set; }
    public JObject? MenuMasterData  { get; set; }
}
