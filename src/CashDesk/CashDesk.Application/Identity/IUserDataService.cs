namespace CashDesk.Application.Identity;

public interface IUserDataService
{
    Task<UserData> GetUserDataAsync(Guid userId);
}
