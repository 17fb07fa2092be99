/*
 * Three-level permission tree: a module holds named groups, and each group holds permissions
 * identified by Name.
 */
namespace AppFrm.Core.Account;

public class ModulePermissions
{
    public string ModuleName { get; set; }

    public List<PermissionGroup> PermissionGroups { get; set; }
}

public class PermissionGroup
{
    public string Name { get; set; }

    public List<Permission> Permissions { get; set; }
}

public class Permission
{
    public string Name { get; set; }

    public string DisplayName { get; set; }

    public string Description { get; set; }

    /// <summary>
    /// Stores the policy name as Name, so the permission's name is also the authorization policy
    /// string.
    /// </summary>
    public static Permission FromPolicyName(string policyName, string displayName, string description)
    {
        return new() { Name = policyName, DisplayName = displayName, Description = description };
    }
}
