using Microsoft.Extensions.DependencyInjection;

namespace CashDesk;

[AttributeUsage(AttributeTargets.Class)]
public class BindingAttribute : Attribute
{
    public Type             ServiceType { get; }
    public ServiceLifetime  Lifetime    { get; set; } = ServiceLifetime.Transient;
    public BindingTypes     BindingType { get; set; }

    public BindingAttribute(Type serviceType)
    {
        ServiceType = serviceType;
    }
}
