/*
 * Read access to record details. The interface offers get, paged list and a per-record list, while
 * the class still inherits the base's write methods with BlendDetailDto as their input.
 */
namespace Zalvotia.Ics.Blend.Records;

public interface IBlendDetailAppService
{
    Task<List<BlendDetailDto>> GetAllListAsync(Guid recordId);
    Task<BlendDetailDto> GetAsync(Guid id);
    Task<PagedResultDto<BlendDetailDto>> GetListAsync(PagedAndSortedResultRequestDto input);
}

public class BlendDetailAppService(BlendDbContext dbContext)
    : BlendCrudAppService<BlendDetail, BlendDetailDto, BlendDetailDto, BlendDetailDto, PagedAndSortedResultRequestDto>(dbContext),
      IBlendDetailAppService
{
    /// <summary>
    /// No ordering is applied, and an unknown record id gives an empty list.
    /// </summary>
    public Task<List<BlendDetailDto>> GetAllListAsync(Guid recordId)
        => DbContext.Details.Where(d => d.RecordId == recordId).ProjectToType<BlendDetailDto>().ToListAsync();
}
