using Zalvotia.Ics.Blend.Plans.Dtos;

namespace Zalvotia.Ics.Blend.Plans;

public interface IBlendMonthPlanAppService
{
    Task<BlendMonthPlanDto> CreateAsync(CreateBlendMonthPlanDto input);
    Task<BlendMonthPlanDto> UpdateAsync(Guid id, UpdateBlendMonthPlanDto input);
    Task DeleteAsync(Guid id);
    Task<BlendMonthPlanDto> GetAsync(Guid id);
    Task<PagedResultDto<BlendMonthPlanDto>> GetListAsync(BlendMonthPlanGetListInput input);
    Task<BlendMonthPlanDto> GetLastAsync();
    Task<ListResultDto<BlendMonthPlanReportDto>> GetReportListAsync();
}
