namespace CashDesk.Web.Domain.Models.Resources.Menu;

public class MenuVersionBase
{
    public Guid Id     { get; set; }
    public Guid MenuId { get; set; }
}
