// Stand-in for ABP's Volo.Abp.Ddd.Domain, which no registry here serves.
namespace Volo.Abp.Domain.Entities;

public class EntityNotFoundException(Type entityType, object id = null)
    : AbpException($"{entityType.Name} {id}".TrimEnd() + " was not found.");
