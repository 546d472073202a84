using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace CashDesk;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddBindings(this IServiceCollection services, params Assembly[] assemblies)
    {
        foreach (var type in assemblies.SelectMany(a => a.GetTypes()).Where(t => t.IsClass && !t.IsAbstract))
        foreach (var binding in type.GetCustomAttributes<BindingAttribute>())
        {
            var descriptor = new ServiceDescriptor(binding.ServiceType, type, binding.Lifetime);
            if (binding.BindingType == BindingTypes.Multiple)
                services.Add(descriptor);
            else
                services.Replace(descriptor);
        }
        return services;
    }
}
