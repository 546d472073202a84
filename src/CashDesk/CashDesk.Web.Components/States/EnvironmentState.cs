using Microsoft.Extensions.DependencyInjection;

namespace CashDesk.Web.Components.States;

[Binding(typeof(IEnvironmentState), Lifetime = ServiceLifetime.Scoped)]
public class EnvironmentState : IEnvironmentState
{
    public Guid? ProfileId { get; set; }
}
