/*
 * Client CRUD. The class inherits the operations from the generic base, uses one DTO for both
 * create and update, and adds an unpaged list of every client.
 */
using Zalvotia.Ics.Blend.Clients.Dtos;

namespace Zalvotia.Ics.Blend.Clients;

public interface IBlendClientAppService
{
    Task<ListResultDto<BlendClientDto>> GetAllListAsync();
    Task<BlendClientDto> CreateAsync(CreateUpdateBlendClientDto input);
    Task<BlendClientDto> UpdateAsync(Guid id, CreateUpdateBlendClientDto input);
    Task DeleteAsync(Guid id);
    Task<BlendClientDto> GetAsync(Guid id);
    Task<PagedResultDto<BlendClientDto>> GetListAsync(PagedAndSortedResultRequestDto input);
}

public class BlendClientAppService(BlendDbContext dbContext)
    : BlendCrudAppService<BlendClient, BlendClientDto, CreateUpdateBlendClientDto, CreateUpdateBlendClientDto, PagedAndSortedResultRequestDto>(dbContext),
      IBlendClientAppService
{
    /// <summary>
    /// Returns every client in one query, with no paging or sorting, so rows come in whatever order
    /// the database gives.
    /// </summary>
    public async Task<ListResultDto<BlendClientDto>> GetAllListAsync()
        => new() { Items = await DbContext.Clients.ProjectToType<BlendClientDto>().ToListAsync() };
}
