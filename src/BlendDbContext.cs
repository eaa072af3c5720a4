/*
 * EF Core context holding the five Blend tables. Program configures it for SQLite and creates the
 * schema at startup.
 */
using Zalvotia.Ics.Blend.Plans;
using Zalvotia.Ics.Blend.Records;

namespace Zalvotia.Ics.Blend;

public class BlendDbContext(DbContextOptions<BlendDbContext> options) : DbContext(options)
{
    public DbSet<BlendClient> Clients { get; set; }
    public DbSet<BlendMonthPlan> MonthPlans { get; set; }
    public DbSet<BlendRecord> Records { get; set; }
    public DbSet<BlendDetail> Details { get; set; }
    public DbSet<BlendClose> Closes { get; set; }
}
