/*
 * Generic CRUD over one entity set of BlendDbContext, mapping between entities and DTOs with
 * Mapster's Adapt and ProjectToType. Lookups by id go through GetEntityAsync, which turns a
 * missing row into EntityNotFoundException before anything is changed. Each write saves at once on
 * the injected context. Subclasses narrow lists by overriding CreateFilteredQuery, which
 * GetListAsync applies before both the count and the page.
 */
using System.Linq.Dynamic.Core;
using Volo.Abp.DependencyInjection;

namespace Zalvotia.Ics.Blend;

// Get, paged and sorted list, create, update and delete, shared by every Blend app service.
public abstract class BlendCrudAppService<TEntity, TEntityDto, TCreateInput, TUpdateInput, TGetListInput>(BlendDbContext dbContext)
    : ITransientDependency
    where TEntity : class
    where TGetListInput : PagedAndSortedResultRequestDto
{
    protected BlendDbContext DbContext { get; } = dbContext;

    public async Task<TEntityDto> GetAsync(Guid id) => (await GetEntityAsync<TEntity>(id)).Adapt<TEntityDto>();

    public async Task<PagedResultDto<TEntityDto>> GetListAsync(TGetListInput input)
    {
        // The filter is applied before counting, so TotalCount is the number of filtered rows and
        // not only the rows on this page.
        var query = CreateFilteredQuery(DbContext.Set<TEntity>(), input);
        return new()
        {
            TotalCount = await query.CountAsync(),
            Items = await query.OrderBy(input.Sorting ?? "Id")
                .PageBy(input.SkipCount, input.MaxResultCount).ProjectToType<TEntityDto>().ToListAsync()
        };
    }

    public async Task<TEntityDto> CreateAsync(TCreateInput input)
    {
        var entity = input.Adapt<TEntity>();
        DbContext.Add(entity);
        await DbContext.SaveChangesAsync();
        // The DTO is mapped from the tracked entity, so it carries the Id that EF Core gave the
        // row when it was added.
        return entity.Adapt<TEntityDto>();
    }

    public async Task<TEntityDto> UpdateAsync(Guid id, TUpdateInput input)
    {
        var entity = await GetEntityAsync<TEntity>(id);
        // Copies the input's members onto the loaded entity. Members the input lacks keep their
        // stored values, so UpdateBlendMonthPlanDto changes only PlanAmount.
        input.Adapt(entity);
        await DbContext.SaveChangesAsync();
        return entity.Adapt<TEntityDto>();
    }

    public async Task DeleteAsync(Guid id)
    {
        DbContext.Remove(await GetEntityAsync<TEntity>(id));
        await DbContext.SaveChangesAsync();
    }

    protected virtual IQueryable<TEntity> CreateFilteredQuery(IQueryable<TEntity> query, TGetListInput input) => query;

    /// <summary>
    /// FindAsync looks at tracked entities first, then queries by key. T is separate from TEntity,
    /// so subclasses can load other tables, as ResetAlarmStateAsync does with BlendClient.
    /// </summary>
    protected async Task<T> GetEntityAsync<T>(Guid id) where T : class
        => await DbContext.FindAsync<T>(id) ?? throw new EntityNotFoundException(typeof(T), id);
}
