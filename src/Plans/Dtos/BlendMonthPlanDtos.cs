/*
 * Month plan DTOs. Create takes year, month and amount, while update takes the amount alone, so a
 * plan keeps its month. The report row adds the actual amount.
 */
namespace Zalvotia.Ics.Blend.Plans.Dtos;

public record BlendMonthPlanDto(Guid Id, int Year, int Month, double PlanAmount);

public record CreateBlendMonthPlanDto(int Year, int Month, double PlanAmount);

public record UpdateBlendMonthPlanDto(double PlanAmount);

public class BlendMonthPlanGetListInput : PagedAndSortedResultRequestDto
{
    public int? Year { get; set; }
}

public record BlendMonthPlanReportDto(Guid Id, int Year, int Month, double PlanAmount, double ActualAmount)
    : BlendMonthPlanDto(Id, Year, Month, PlanAmount);
