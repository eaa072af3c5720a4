/*
 * Record reads plus plant operations: closing a record, two reports and resetting a client's
 * alarm. Lists filter by client through the generic base. CloseAsync and ResetAlarmStateAsync load
 * their entity with GetEntityAsync and then save once, so a missing id throws before anything is
 * written.
 */
namespace Zalvotia.Ics.Blend.Records;

public interface IBlendRecordAppService
{
    Task<BlendRecordDto> CloseAsync(Guid id, CloseBlendRecordDto input);
    Task<BlendRecordDto> GetAsync(Guid id);
    Task<PagedResultDto<BlendRecordDto>> GetListAsync(BlendRecordPagedAndSortedResultRequestDto input);
    Task<List<BlendCountReportDto>> GetCountReportListAsync();
    Task<ListResultDto<BlendProdMeteReportDto>> GetProdMeteReportListAsync();
    Task<string> ResetAlarmStateAsync(Guid clientId);
}

public class BlendRecordAppService(BlendDbContext dbContext)
    : BlendCrudAppService<BlendRecord, BlendRecordDto, BlendRecordDto, BlendRecordDto, BlendRecordPagedAndSortedResultRequestDto>(dbContext),
      IBlendRecordAppService
{
    public async Task<BlendRecordDto> CloseAsync(Guid id, CloseBlendRecordDto input)
    {
        var record = await GetEntityAsync<BlendRecord>(id);
        record.IsClosed = true;
        // The flag change and the new close row are saved by the same SaveChangesAsync call.
        // CloseTime is the server's local time. Closing a record again adds another close row.
        DbContext.Closes.Add(new() { RecordId = id, CloseTime = DateTime.Now, Remark = input.Remark });
        await DbContext.SaveChangesAsync();
        return record.Adapt<BlendRecordDto>();
    }

    public Task<List<BlendCountReportDto>> GetCountReportListAsync()
        => DbContext.Clients
            .Select(c => new BlendCountReportDto(c.Id, c.Name, DbContext.Records.Count(r => r.ClientId == c.Id)))
            .ToListAsync();

    public async Task<ListResultDto<BlendProdMeteReportDto>> GetProdMeteReportListAsync()
    {
        // The current month comes from the server's local clock. Records are grouped by calendar
        // date and sorted by day, so with the test rows the result is 14.5 (10 + 4.5) on the first
        // and 6 on the second, while the previous month's 3 is left out.
        var today = DateTime.Today;
        return new()
        {
            Items = await DbContext.Records.Where(r => r.CreationTime.Year == today.Year && r.CreationTime.Month == today.Month)
                .GroupBy(r => r.CreationTime.Date).OrderBy(g => g.Key)
                .Select(g => new BlendProdMeteReportDto(g.Key, g.Sum(r => r.Amount))).ToListAsync()
        };
    }

    public async Task<string> ResetAlarmStateAsync(Guid clientId)
    {
        var client = await GetEntityAsync<BlendClient>(clientId);
        client.AlarmState = false;
        await DbContext.SaveChangesAsync();
        // The reply is a plain sentence naming the client, not a DTO.
        return $"The alarm state of {client.Name} is reset.";
    }

    protected override IQueryable<BlendRecord> CreateFilteredQuery(IQueryable<BlendRecord> query, BlendRecordPagedAndSortedResultRequestDto input)
        => query.WhereIf(input.ClientId.HasValue, r => r.ClientId == input.ClientId);
}
