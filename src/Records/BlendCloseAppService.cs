/*
 * Closures of records. Full CRUD comes from the generic base, with one input that sets record,
 * time and remark directly, plus a list of one record's closures.
 */
namespace Zalvotia.Ics.Blend.Records;

public interface IBlendCloseAppService
{
    Task<BlendCloseDto> CreateAsync(CreateUpdateBlendCloseDto input);
    Task<List<BlendCloseDto>> GetAllListAsync(Guid recordId);
    Task<BlendCloseDto> UpdateAsync(Guid id, CreateUpdateBlendCloseDto input);
    Task DeleteAsync(Guid id);
    Task<BlendCloseDto> GetAsync(Guid id);
    Task<PagedResultDto<BlendCloseDto>> GetListAsync(PagedAndSortedResultRequestDto input);
}

public class BlendCloseAppService(BlendDbContext dbContext)
    : BlendCrudAppService<BlendClose, BlendCloseDto, CreateUpdateBlendCloseDto, CreateUpdateBlendCloseDto, PagedAndSortedResultRequestDto>(dbContext),
      IBlendCloseAppService
{
    /// <summary>
    /// Sorted by CloseTime, oldest first. An unknown record id gives an empty list rather than 404.
    /// </summary>
    public Task<List<BlendCloseDto>> GetAllListAsync(Guid recordId)
        => DbContext.Closes.Where(c => c.RecordId == recordId).OrderBy(c => c.CloseTime).ProjectToType<BlendCloseDto>().ToListAsync();
}
