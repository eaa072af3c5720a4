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
