/*
 * Shows the app's registered hosted services as status rows and lets callers stop or start one by
 * name. Each row is named by its service's runtime type name. The stopped flag comes from an
 * in-memory set that only DoActionAsync changes, so a service stopped some other way still reads
 * as running.
 */
using AppFrm.BackgroundServices.Dtos;
using DevExtreme.AspNet.Data;

namespace AppFrm.BackgroundServices.Services;

public class HostedServicesStatusProvider : IBackgroundServiceStatusProvider
{
    private readonly IEnumerable<IHostedService> _hostedServices;
    private readonly HashSet<IHostedService> _stoppedHostedServices = [];

    public HostedServicesStatusProvider(IEnumerable<IHostedService> hostedServices)
    {
        _hostedServices = hostedServices;
    }

    public string Id => "hosted-services";

    public BackgroundServiceDescriptorDto GetDescriptor()
    {
        return new(Id, "Hosted Services");
    }

    public Task<List<BackgroundServiceStatusRowDto>> GetStatusAsync(DataSourceLoadOptionsBase loadOptions, CancellationToken cancellationToken)
    {
        // A Take of 0 or less means no limit; for example, Skip 1 with Take 1 returns only the
        // second registered service.
        return Task.FromResult(_hostedServices
            .Select(x => new BackgroundServiceStatusRowDto(x.GetType().Name, _stoppedHostedServices.Contains(x)))
            .Skip(loadOptions.Skip).Take(loadOptions.Take > 0 ? loadOptions.Take : int.MaxValue)
            .ToList());
    }

    public async Task<bool> DoActionAsync(BackgroundServiceStatusRowActionCallDto actionCall, CancellationToken cancellationToken)
    {
        // Two services of the same type share a row name, and the first registered one is picked.
        var hostedService = _hostedServices.FirstOrDefault(x => x.GetType().Name == actionCall.RowName);
        if (hostedService is null)
            return false;

        // Any other action name changes nothing yet still returns true.
        if (actionCall.ActionName == "stop")
        {
            await hostedService.StopAsync(cancellationToken);
            // The row is marked only after StopAsync completes, so a stop that throws leaves it
            // unmarked.
            _stoppedHostedServices.Add(hostedService);
        }
        else if (actionCall.ActionName == "start")
        {
            await hostedService.StartAsync(cancellationToken);
            _stoppedHostedServices.Remove(hostedService);
        }

        return true;
    }
}
