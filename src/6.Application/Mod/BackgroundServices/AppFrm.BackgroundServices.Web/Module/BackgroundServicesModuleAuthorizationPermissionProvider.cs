/*
 * Describes this module's permissions to the shared account system: one named group holding the
 * single view permission, built from the same policy name the controller checks. That view
 * permission is also granted to super administrators by default.
 */
using AppFrm.Core.Account;

namespace AppFrm.BackgroundServices.Web.Module;

public class BackgroundServicesModuleAuthorizationPermissionProvider : IModuleAuthorizationPermissionProvider
{
    /// <summary>
    /// The expression body builds a new list on every read, so callers may change it without
    /// affecting later reads.
    /// </summary>
    public List<string> DefaultSuperAdministratorPermissions =>
    [
        BackgroundServicesModulePolicies.ViewBackgroundServices
    ];

    public Task<ModulePermissions> GetModulePermissions()
    {
        var permissionGroups = new List<PermissionGroup>()
        {
            new PermissionGroup()
            {
                Name = "Background Services Module Permissions",
                Permissions = new List<Permission>()
                {
                    Permission.FromPolicyName(BackgroundServicesModulePolicies.ViewBackgroundServices, "View Background Services", "Permission to view background services")
                }
            }
        };

        // Nothing here is asynchronous, so the result is wrapped in an already completed task.
        return Task.FromResult(new ModulePermissions
        {
            ModuleName = "BackgroundServices",
            PermissionGroups = permissionGroups
        });
    }
}
