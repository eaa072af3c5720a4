/*
 * Plan entity: a planned amount for one year and month.
 */
namespace Zalvotia.Ics.Blend.Plans;

public class BlendMonthPlan
{
    public Guid Id { get; set; }
    public int Year { get; set; }
    public int Month { get; set; }
    public double PlanAmount { get; set; }
}
