/*
 * Exposes HTTP endpoints that list every registered background service status provider and forward
 * status queries and row actions to the provider whose Id matches the route segment. All providers
 * are injected as one collection. Get projects each to its descriptor. The two POST endpoints find
 * a provider by Id, return 404 when none matches, and otherwise pass the body and cancellation
 * token straight through.
 */
using AppFrm.BackgroundServices.Dtos;
using AppFrm.BackgroundServices.Services;
using AppFrm.BackgroundServices.Web.Module;
using DevExtreme.AspNet.Data;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace AppFrm.BackgroundServices.Web.Controllers;

[Route("api/appfrm/background-services")]
[ApiController]
public class BackgroundServicesController : ControllerBase
{
    private readonly IEnumerable<IBackgroundServiceStatusProvider> _backgroundServiceStatusProviders;

    public BackgroundServicesController(IEnumerable<IBackgroundServiceStatusProvider> backgroundServiceStatusProviders)
    {
        _backgroundServiceStatusProviders = backgroundServiceStatusProviders;
    }

    [HttpGet]
    [Authorize(Policy = BackgroundServicesModulePolicies.ViewBackgroundServices)]
    public IActionResult Get()
    {
        return Ok(_backgroundServiceStatusProviders.Select(x => x.GetDescriptor()).ToList());
    }

    /// <summary>
    /// Load options come in the request body, so this read-only query is a POST.
    /// </summary>
    [HttpPost("{backgroundServiceId}/statuses")]
    [Authorize(Policy = BackgroundServicesModulePolicies.ViewBackgroundServices)]
    public async Task<IActionResult> GetStatusAsync(
        string backgroundServiceId,
        [FromBody] DataSourceLoadOptionsBase loadOptions,
        CancellationToken cancellationToken)
    {
        // The first match wins, so a provider with a duplicate Id is never reached. The string
        // comparison is ordinal and case-sensitive.
        var backgroundServiceStatusProvider = _backgroundServiceStatusProviders.FirstOrDefault(x => x.Id == backgroundServiceId);
        if (backgroundServiceStatusProvider is null)
            return NotFound();

        return Ok(await backgroundServiceStatusProvider.GetStatusAsync(loadOptions, cancellationToken));
    }

    [HttpPost("{backgroundServiceId}/actions")]
    [Authorize(Policy = BackgroundServicesModulePolicies.ViewBackgroundServices)]
    public async Task<IActionResult> DoActionAsync(
        string backgroundServiceId,
        BackgroundServiceStatusRowActionCallDto actionCall,
        CancellationToken cancellationToken)
    {
        var backgroundServiceStatusProvider = _backgroundServiceStatusProviders.FirstOrDefault(x => x.Id == backgroundServiceId);
        if (backgroundServiceStatusProvider is null)
            return NotFound();

        return Ok(await backgroundServiceStatusProvider.DoActionAsync(actionCall, cancellationToken));
    }
}
