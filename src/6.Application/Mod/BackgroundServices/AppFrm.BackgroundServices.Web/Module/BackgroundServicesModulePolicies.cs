/*
 * Policy name shared by the Authorize attributes, the permission provider and the host's policy
 * setup.
 */
namespace AppFrm.BackgroundServices.Web.Module;

public static class BackgroundServicesModulePolicies
{
    public const string ViewBackgroundServices = "Permission:background-services.view";
}
