/*
 * Plug-in point for one status source: Id selects the provider, rows are paged by the load
 * options, and each action names its row.
 */
using AppFrm.BackgroundServices.Dtos;
using DevExtreme.AspNet.Data;

namespace AppFrm.BackgroundServices.Services;

public interface IBackgroundServiceStatusProvider
{
    string Id { get; }

    BackgroundServiceDescriptorDto GetDescriptor();

    Task<List<BackgroundServiceStatusRowDto>> GetStatusAsync(DataSourceLoadOptionsBase loadOptions, CancellationToken cancellationToken);

    Task<bool> DoActionAsync(BackgroundServiceStatusRowActionCallDto actionCall, CancellationToken cancellationToken);
}
