namespace CashDesk.Web.Components.States;

public interface IEnvironmentState
{
    Guid? ProfileId { get; set; }
}
