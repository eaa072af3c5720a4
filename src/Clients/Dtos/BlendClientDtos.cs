/*
 * Client DTOs. The input carries only Name, so an update leaves AlarmState as it was.
 */
namespace Zalvotia.Ics.Blend.Clients.Dtos;

public record BlendClientDto(Guid Id, string Name, bool AlarmState);

public record CreateUpdateBlendClientDto(string Name);
