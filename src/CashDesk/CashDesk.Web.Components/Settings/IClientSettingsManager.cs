namespace CashDesk.Web.Components.Settings;

public interface IClientSettingsManager
{
    Task SetOrganisationScopeAsync(Guid organisationId);

    Task SetStoreScopeAsync(Guid storeId);

    Task SetProfileScopeAsync(Guid profileId);
}
