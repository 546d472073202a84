namespace CashDesk.Web.Domain.Models.Resources;

public class ProductLine
{
    public Guid Id      { get; set; }
    public Guid StoreId { get; set; }
    public Guid MenuId  { get; set; }
}
