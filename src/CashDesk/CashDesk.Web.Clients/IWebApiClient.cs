namespace CashDesk.Web.Clients;

public interface IWebApiClient
{
    StoresClient   Stores   { get; }
    MenusClient    Menus    { get; }
    SettingsClient Settings { get; }
    UsersClient    Users    { get; }
}
