namespace CashDesk.Web.Client.Application;

public static class ClientEventRoutingKeys
{
    public static class User
    {
        public const string LoggedIn = "user.logged-in";

        public static class Store
        {
            public const string Selected = "user.store.selected";
        }

        public static class Profile
        {
            public const string Selected = "user.profile.selected";
        }
    }
}
