/*
 * Month plan CRUD plus two reads: the latest plan, and a report that pairs each plan with the
 * total amount of records created in its month. Lists can be narrowed to one year through
 * CreateFilteredQuery. Updates change only PlanAmount, because its input has no other member.
 */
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

public class BlendMonthPlanAppService(BlendDbContext dbContext)
    : BlendCrudAppService<BlendMonthPlan, BlendMonthPlanDto, CreateBlendMonthPlanDto, UpdateBlendMonthPlanDto, BlendMonthPlanGetListInput>(dbContext),
      IBlendMonthPlanAppService
{
    /// <summary>
    /// Orders by year, then by month, newest first. An empty table throws EntityNotFoundException
    /// with no id, which the MVC module answers with 404.
    /// </summary>
    public async Task<BlendMonthPlanDto> GetLastAsync()
        => await DbContext.MonthPlans.OrderByDescending(p => p.Year).ThenByDescending(p => p.Month).ProjectToType<BlendMonthPlanDto>().FirstOrDefaultAsync()
            ?? throw new EntityNotFoundException(typeof(BlendMonthPlan));

    public async Task<ListResultDto<BlendMonthPlanReportDto>> GetReportListAsync()
        => new()
        {
            Items = await DbContext.MonthPlans.OrderBy(p => p.Year).ThenBy(p => p.Month)
                .Select(p => new BlendMonthPlanReportDto(p.Id, p.Year, p.Month, p.PlanAmount,
                    DbContext.Records.Where(r => r.CreationTime.Year == p.Year && r.CreationTime.Month == p.Month).Sum(r => r.Amount)))
                .ToListAsync()
        };

    /// <summary>
    /// ABP's WhereIf adds the filter only when Year has a value, so a null Year lists every plan.
    /// </summary>
    protected override IQueryable<BlendMonthPlan> CreateFilteredQuery(IQueryable<BlendMonthPlan> query, BlendMonthPlanGetListInput input)
        => query.WhereIf(input.Year.HasValue, p => p.Year == input.Year);
}
