namespace Zalvotia.Ics.Blend.Records;

public interface IBlendDetailAppService
{
    Task<List<BlendDetailDto>> GetAllListAsync(Guid recordId);
    Task<BlendDetailDto> GetAsync(Guid id);
    Task<PagedResultDto<BlendDetailDto>> GetListAsync(PagedAndSortedResultRequestDto input);
}
