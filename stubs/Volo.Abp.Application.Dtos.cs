// Stand-in for the DTOs of ABP's Volo.Abp.Ddd.Application.Contracts, which no registry here serves.
namespace Volo.Abp.Application.Dtos;

public class ListResultDto<T>
{
    public IReadOnlyList<T> Items { get; set; }
}

public class PagedResultDto<T> : ListResultDto<T>
{
    public long TotalCount { get; set; }
}

public class PagedAndSortedResultRequestDto
{
    public int SkipCount { get; set; }
    public int MaxResultCount { get; set; } = 10;
    public string Sorting { get; set; }
}
