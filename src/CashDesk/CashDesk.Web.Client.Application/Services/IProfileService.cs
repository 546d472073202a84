namespace CashDesk.Web.Client.Application.Services;

public interface IProfileService
{
    Task VerifySelectedProfile(Guid storeId);
}
