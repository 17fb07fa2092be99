/*
 * Runs the background-services API in an in-process host. Each request carries its permissions in
 * the X-Permissions header, which the test sign-in turns into Permission claims. The tests check
 * that access depends on the declared permission, that status rows are paged and that a stop
 * action changes a row.
 */
using System.Net.Http.Json;
using AppFrm.BackgroundServices.Web.Controllers;
using AppFrm.Core.Account;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace AppFrm.BackgroundServices.Web.Tests;

public class BackgroundServicesControllerTests
{
    /// <summary>
    /// Static, so every test in the class shares one host and its services.
    /// </summary>
    private static readonly WebApplicationFactory<BackgroundServicesController> _factory = new();

    [Fact]
    public async Task ListNeedsTheDeclaredPermission()
    {
        // Takes the first permission of the first group, so the test follows the module's
        // declaration instead of a copied string.
        var permission = (await _factory.Services.CreateScope().ServiceProvider.GetRequiredService<IModuleAuthorizationPermissionProvider>().GetModulePermissions()).PermissionGroups[0].Permissions[0].Name;

        Assert.Contains("hosted-services", await Client(permission).GetStringAsync(""));
        // The test sign-in accepts every request, so a missing permission shows up as 403 rather
        // than 401.
        Assert.Equal(403, (int)(await Client("other").GetAsync("")).StatusCode);
    }

    [Fact]
    public async Task StatusesArePagedAndUnknownServiceIsNotFound()
    {
        // Skip 1 with Take 1 leaves just the second hosted service, with camelCase JSON names.
        Assert.Equal("""[{"name":"GenericWebHostService","stopped":false}]""", await PostAsync("hosted-services/statuses", new { skip = 1, take = 1 }));
        Assert.Contains("\"status\":404", await PostAsync("unknown/statuses", new { }));
    }

    [Fact]
    public async Task StopActionStopsTheRow()
    {
        Assert.Equal("true", await PostAsync("hosted-services/actions", new { rowName = "DataProtectionHostedService", actionName = "stop" }));
        // An empty body leaves Take at 0, so all rows come back and the stopped row is among them.
        Assert.Contains("""{"name":"DataProtectionHostedService","stopped":true}""", await PostAsync("hosted-services/statuses", new { }));
        // An unknown row name makes the action return false.
        Assert.Equal("false", await PostAsync("hosted-services/actions", new { rowName = "Unknown", actionName = "stop" }));
    }

    private static HttpClient Client(string permission)
    {
        // The trailing slash makes relative paths append to this base instead of replacing its
        // last segment.
        var client = _factory.CreateClient(new() { BaseAddress = new("http://localhost/api/appfrm/background-services/") });
        client.DefaultRequestHeaders.Add("X-Permissions", permission);
        return client;
    }

    private static async Task<string> PostAsync(string path, object body)
    {
        // Every POST uses this one fixed permission, whatever the test.
        return await (await Client("Permission:background-services.view").PostAsJsonAsync(path, body)).Content.ReadAsStringAsync();
    }
}
