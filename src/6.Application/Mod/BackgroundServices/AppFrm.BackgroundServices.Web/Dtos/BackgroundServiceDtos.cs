/*
 * Wire records for listing status providers, their status rows and an action aimed at one row.
 */
namespace AppFrm.BackgroundServices.Dtos;

public record BackgroundServiceDescriptorDto(string Id, string Name);

public record BackgroundServiceStatusRowDto(string Name, bool Stopped);

public record BackgroundServiceStatusRowActionCallDto(string RowName, string ActionName);
