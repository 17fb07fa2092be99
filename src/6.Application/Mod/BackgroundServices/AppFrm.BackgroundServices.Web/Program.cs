/*
 * Minimal host that runs the module on its own. It authenticates through a header-based scheme and
 * grants the view policy to any user whose Permission claim equals the policy name.
 */
using AppFrm.BackgroundServices.Web.Module;
using Microsoft.AspNetCore.Authentication;

internal class Program
{
    private static void Main(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Services.AddBackgroundServicesWebModule();
        builder.Services.AddAuthentication().AddScheme<AuthenticationSchemeOptions, HeaderAuthenticationHandler>("Header", null);
        // The claim value must match the policy-name string exactly, with no other role check.
        builder.Services.AddAuthorizationBuilder().AddPolicy(BackgroundServicesModulePolicies.ViewBackgroundServices,
            policy => policy.RequireClaim("Permission", BackgroundServicesModulePolicies.ViewBackgroundServices));

        var app = builder.Build();
        app.MapControllers();
        app.Run();
    }
}
