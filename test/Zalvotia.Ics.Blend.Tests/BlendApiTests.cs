/*
 * End-to-end HTTP tests of the Blend API under api/ics/blend/, sent through
 * WebApplicationFactory's in-memory client. Tests either call the API or seed rows with
 * InsertPlantRows. The report assertions are worked out from that method's fixed amounts and
 * dates, all taken relative to MonthStart.
 */
using System.Net.Http.Json;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application.Dtos;
using Xunit;
using Zalvotia.Ics.Blend.Clients;
using Zalvotia.Ics.Blend.Clients.Dtos;
using Zalvotia.Ics.Blend.Plans.Dtos;
using Zalvotia.Ics.Blend.Records;
using Zalvotia.Ics.Blend.Records.Dtos;

namespace Zalvotia.Ics.Blend.Tests;

// Each test runs the service as Program joins it, on a fresh SQLite file.
public class BlendApiTests : WebApplicationFactory<Program>
{
    /// <summary>
    /// The first day of the current month. Rows at MonthStart and one day later fall in this month,
    /// and the row one day earlier falls in the previous month.
    /// </summary>
    private static readonly DateTime MonthStart = new(DateTime.Today.Year, DateTime.Today.Month, 1);

    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own ids along with its own
    /// factory and database file.
    /// </summary>
    private readonly Guid _mixer = Guid.NewGuid(), _dosing = Guid.NewGuid(), _record = Guid.NewGuid();

    /// <summary>
    /// Created on first use. The trailing slash in the base address lets relative URLs such as
    /// "clients/client" append to it.
    /// </summary>
    private HttpClient Client => field ??= CreateClient(new() { BaseAddress = new("http://localhost/api/ics/blend/") });

    protected override void ConfigureWebHost(IWebHostBuilder builder)
        => builder.UseSetting("ConnectionStrings:Default", $"Data Source={Guid.NewGuid()}.db");

    // Writes rows into the database as the plant side does.
    private void InsertPlantRows()
    {
        using var scope = Services.CreateScope();
        var dbContext = scope.ServiceProvider.GetRequiredService<BlendDbContext>();
        // The seed data: _record has two details, while "Water" keeps the empty RecordId and so
        // belongs to no record. The mixer has two records this month. Dosing B starts with its
        // alarm on and has one record this month and one last month.
        dbContext.AddRange(
            new BlendClient { Id = _mixer, Name = "Mixer A" },
            new BlendClient { Id = _dosing, Name = "Dosing B", AlarmState = true },
            new BlendRecord { Id = _record, ClientId = _mixer, Amount = 10, CreationTime = MonthStart },
            new BlendRecord { ClientId = _mixer, Amount = 4.5, CreationTime = MonthStart },
            new BlendRecord { ClientId = _dosing, Amount = 6, CreationTime = MonthStart.AddDays(1) },
            new BlendRecord { ClientId = _dosing, Amount = 3, CreationTime = MonthStart.AddDays(-1) },
            new BlendDetail { RecordId = _record, Name = "Sand" },
            new BlendDetail { RecordId = _record, Name = "Cement" },
            new BlendDetail { Name = "Water" });
        dbContext.SaveChanges();
    }

    private Task<T> GetAsync<T>(string url) => Client.GetFromJsonAsync<T>(url);

    /// <summary>
    /// Reads the body as T whatever the status code, so a failed call shows up as a bad or empty
    /// value rather than an exception.
    /// </summary>
    private async Task<T> PostAsync<T>(string url, object body) => await (await Client.PostAsJsonAsync(url, body)).Content.ReadFromJsonAsync<T>();

    private Task<BlendMonthPlanDto> CreatePlanAsync(DateTime month, double planAmount)
        => PostAsync<BlendMonthPlanDto>("plans/month-plan", new CreateBlendMonthPlanDto(month.Year, month.Month, planAmount));

    [Fact]
    public async Task Clients_are_created_paged_listed_renamed_and_deleted()
    {
        var mixer = await PostAsync<BlendClientDto>("clients/client", new { name = "Mixer A" });
        await Client.PostAsJsonAsync("clients/client", new { name = "Dosing B" });
        await Client.PostAsJsonAsync("clients/client", new { name = "Blender C" });
        // Sorting by name descending gives Mixer A, Dosing B, Blender C. The page holds the first
        // two, while TotalCount still counts all three.
        var page = await GetAsync<PagedResultDto<BlendClientDto>>("clients/client?Sorting=name desc&MaxResultCount=2");
        Assert.Equal(3, page.TotalCount);
        Assert.Equal(["Mixer A", "Dosing B"], page.Items.Select(c => c.Name));
        Assert.Equal(3, (await GetAsync<ListResultDto<BlendClientDto>>("clients/client/list")).Items.Count);
        await Client.PutAsJsonAsync($"clients/client/{mixer.Id}", new { name = "Mixer Z" });
        // Record equality compares every member, so this also checks that Id and AlarmState are
        // unchanged.
        Assert.Equal(mixer with { Name = "Mixer Z" }, await GetAsync<BlendClientDto>($"clients/client/{mixer.Id}"));
        await Client.DeleteAsync($"clients/client/{mixer.Id}");
        Assert.Equal(404, (int)(await Client.GetAsync($"clients/client/{mixer.Id}")).StatusCode);
    }

    [Fact]
    public async Task Plans_change_in_amount_only_list_by_year_and_report_their_months()
    {
        // With no plans stored, GetLastAsync throws and the request answers 404.
        Assert.Equal(404, (int)(await Client.GetAsync("plans/month-plan/last")).StatusCode);
        InsertPlantRows();
        await CreatePlanAsync(MonthStart.AddMonths(-1), 100);
        await CreatePlanAsync(MonthStart.AddYears(-2), 50);
        var plan = await CreatePlanAsync(MonthStart, 200);
        // The year in the body is dropped, since the update DTO has only PlanAmount, so this plan
        // stays the latest.
        await Client.PutAsJsonAsync($"plans/month-plan/{plan.Id}", new { year = 2000, planAmount = 250 });
        Assert.Equal(plan with { PlanAmount = 250 }, await GetAsync<BlendMonthPlanDto>("plans/month-plan/last"));
        Assert.Equal(1, (await GetAsync<PagedResultDto<BlendMonthPlanDto>>($"plans/month-plan?Year={MonthStart.Year - 2}")).TotalCount);
        var report = await GetAsync<ListResultDto<BlendMonthPlanReportDto>>("plans/month-plan/report-list");
        // Ordered by year and month: two years back 0, last month 3, this month 10 + 4.5 + 6 =
        // 20.5.
        Assert.Equal([0, 3, 20.5], report.Items.Select(r => r.ActualAmount));
    }

    [Fact]
    public async Task Records_details_and_closures_list_close_report_and_reset_the_alarm()
    {
        InsertPlantRows();
        // Only the two details whose RecordId is _record are listed.
        Assert.Equal(2, (await GetAsync<List<BlendDetailDto>>($"records/detail/list/{_record}")).Count);
        var noon = await PostAsync<BlendCloseDto>("records/close", new CreateUpdateBlendCloseDto(_record, MonthStart.AddHours(12), null));
        // Reuses the first close DTO at 10:00. Its Id is not a member of the create input, so a
        // new row is made, and it lists ahead of noon.
        var ten = await PostAsync<BlendCloseDto>("records/close", noon with { CloseTime = MonthStart.AddHours(10) });
        Assert.Equal([ten.Id, noon.Id], (await GetAsync<List<BlendCloseDto>>($"records/close/list/{_record}")).Select(c => c.Id));
        // Only the mixer's two records match the ClientId filter.
        Assert.Equal(2, (await GetAsync<PagedResultDto<BlendRecordDto>>($"records/record?ClientId={_mixer}")).TotalCount);
        Assert.True((await PostAsync<BlendRecordDto>($"records/record/close/{_record}", new { remark = "done" })).IsClosed);
        // Closing a record adds a close row carrying the given remark.
        Assert.Contains("done", (await GetAsync<List<BlendCloseDto>>($"records/close/list/{_record}")).Select(c => c.Remark));
        // Dosing B counts 2 because the count spans all months.
        Assert.Contains(new(_dosing, "Dosing B", 2), await GetAsync<List<BlendCountReportDto>>("records/record/count-report"));
        var days = await GetAsync<ListResultDto<BlendProdMeteReportDto>>("records/record/prod-mete-report");
        // Days of this month only: 10 + 4.5 on MonthStart, 6 on the next day.
        Assert.Equal([new(MonthStart, 14.5), new(MonthStart.AddDays(1), 6)], days.Items);
        var text = await (await Client.PostAsync($"records/record/reset-alarm-state/{_dosing}", null)).Content.ReadAsStringAsync();
        Assert.Contains("Dosing B", text);
        // Reads the client DTO's JSON into the entity type, which has the same members.
        Assert.False((await GetAsync<BlendClient>($"clients/client/{_dosing}")).AlarmState);
    }
}
