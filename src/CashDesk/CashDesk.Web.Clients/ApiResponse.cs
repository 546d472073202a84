namespace CashDesk.Web.Clients;

public record ApiResponse<T>(bool Success, T Content);
