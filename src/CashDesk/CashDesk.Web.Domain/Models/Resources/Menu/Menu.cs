namespace CashDesk.Web.Domain.Models.Resources.Menu;

public class Menu
{
    public Guid    Id   { get; set; }
    public string? Name { get; set; }
}
