namespace CashDesk.Application.Identity;

public class UserData
{
    public Guid? SelectedStoreId { get; set; }
}
