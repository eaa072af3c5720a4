/*
 * Record-side DTOs. The list input adds an optional client filter, and the close input carries
 * only a remark. The report rows hold a count per client and an amount per day.
 */
namespace Zalvotia.Ics.Blend.Records.Dtos;

public record BlendRecordDto(Guid Id, Guid ClientId, double Amount, DateTime CreationTime, bool IsClosed);

public class BlendRecordPagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto
{
    public Guid? ClientId { get; set; }
}

public record CloseBlendRecordDto(string Remark);

public record BlendDetailDto(Guid Id, Guid RecordId, string Name, double Amount);

public record BlendCloseDto(Guid Id, Guid RecordId, DateTime CloseTime, string Remark);

/// <summary>
/// The caller supplies CloseTime here, unlike CloseAsync, which stamps the current time.
/// </summary>
public record CreateUpdateBlendCloseDto(Guid RecordId, DateTime CloseTime, string Remark);

public record BlendCountReportDto(Guid ClientId, string ClientName, int Count);

public record BlendProdMeteReportDto(DateTime Date, double Amount);
