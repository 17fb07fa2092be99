/*
 * Lets a module declare its permissions and default super-administrator permissions.
 */
namespace AppFrm.Core.Account;

public interface IModuleAuthorizationPermissionProvider
{
    List<string> DefaultSuperAdministratorPermissions { get; }

    Task<ModulePermissions> GetModulePermissions();
}
