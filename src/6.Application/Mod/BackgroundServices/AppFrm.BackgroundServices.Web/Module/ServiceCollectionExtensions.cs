/*
 * Wires the module into dependency injection. It registers the hosted-services status provider and
 * the permission provider. It also adds this assembly as an MVC application part, so the
 * controller is discovered even when the host runs from another assembly.
 */
using AppFrm.BackgroundServices.Services;
using AppFrm.Core.Account;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.Extensions.DependencyInjection;
using System.Reflection;

namespace AppFrm.BackgroundServices.Web.Module;

public static class ServiceCollectionExtensions
{
    public static void AddBackgroundServicesWebModule(
        this IServiceCollection services)
    {
        var backgroundServicesWebAssembly = Assembly.GetAssembly(typeof(ServiceCollectionExtensions))
                                           ?? throw new Exception("Could not found the assembly of ServiceCollectionExtensions.");

        // Registered as a singleton. The controller receives every registration of this interface,
        // so any provider added elsewhere also appears in its list and can be looked up by Id.
        services.AddSingleton<IBackgroundServiceStatusProvider, HostedServicesStatusProvider>();

        // auth module provider
        services.AddScoped<IModuleAuthorizationPermissionProvider, BackgroundServicesModuleAuthorizationPermissionProvider>();

        // api controllers
        services.AddControllers().PartManager.ApplicationParts.Add(new AssemblyPart(backgroundServicesWebAssembly));
    }
}
