namespace CashDesk.Web.Domain.Models.Resources;

public class Profile
{
    public Guid    Id        { get; set; }
    public string? Name      { get; set; }
    public bool    IsDefault { get; set; }
}
