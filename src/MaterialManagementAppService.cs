using System;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading.Tasks;
using Mapster;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.MaterialManagement.EntityFrameworkCore;

namespace Zalvotia.Ics.MaterialManagement;

/// <summary>
/// Base of the module's application services, which register themselves under their interface.
/// </summary>
public abstract class MaterialManagementAppService : ITransientDependency
{
    protected MaterialManagementDbContext DbContext { get; }

    protected MaterialManagementAppService(MaterialManagementDbContext dbContext)
    {
        DbContext = dbContext;
    }

    /// <summary>
    /// Counts the query, then sorts it when Sorting names a property (e.g. "CreationTime desc") and
    /// returns the page that SkipCount and MaxResultCount ask for.
    /// </summary>
    protected static async Task<PagedResultDto<TDto>> GetPagedListAsync<TEntity, TDto>(IQueryable<TEntity> query, PagedAndSortedResultRequestDto input)
    {
        var totalCount = await query.LongCountAsync();
        if (!string.IsNullOrWhiteSpace(input.Sorting))
        {
            query = query.OrderBy(input.Sorting);
        }
        var items = await query.Skip(input.SkipCount).Take(input.MaxResultCount).ProjectToType<TDto>().ToListAsync();
        return new PagedResultDto<TDto>(totalCount, items);
    }
}

/// <summary>
/// Get, list, create and update of one entity type; a derived service narrows the list by its filter.
/// </summary>
public abstract class MaterialManagementCrudAppService<TEntity, TDto, TCreateInput, TUpdateInput, TGetListInput> : MaterialManagementAppService
    where TEntity : class
    where TGetListInput : PagedAndSortedResultRequestDto
{
    protected MaterialManagementCrudAppService(MaterialManagementDbContext dbContext) : base(dbContext)
    {
    }

    public virtual Task<TDto> GetAsync(Guid id) => ById(id).ProjectToType<TDto>().SingleAsync();

    public virtual Task<PagedResultDto<TDto>> GetListAsync(TGetListInput input) => GetPagedListAsync<TEntity, TDto>(CreateFilteredQuery(input), input);

    public virtual async Task CreateAsync(TCreateInput input)
    {
        DbContext.Add(input.Adapt<TEntity>());
        await DbContext.SaveChangesAsync();
    }

    public virtual async Task UpdateAsync(Guid id, TUpdateInput input)
    {
        input.Adapt(await ById(id).SingleAsync());
        await DbContext.SaveChangesAsync();
    }

    protected virtual IQueryable<TEntity> CreateFilteredQuery(TGetListInput input) => DbContext.Set<TEntity>();

    private IQueryable<TEntity> ById(Guid id) => DbContext.Set<TEntity>().Where(e => EF.Property<Guid>(e, "Id") == id);
}
