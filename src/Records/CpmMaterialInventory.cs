/*
 * Stock-taking sessions and their per-material lines, each with an entity and a service over the
 * shared CRUD base. Sessions are listed by calendar day, and lines by session, by material or
 * both. Lines hold InventoryId and MaterialId as plain Guids without navigations, so a line can
 * name a session or material that is not stored, as the tests do with fresh Guids.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.MaterialManagement.EntityFrameworkCore;
using Zalvotia.Ics.MaterialManagement.Records.Dtos;

namespace Zalvotia.Ics.MaterialManagement.Records;

/// <summary>
/// A stock-taking session.
/// </summary>
public class CpmMaterialInventory
{
    public Guid Id { get; set; }

    public DateTime RecordTime { get; set; }

    public string Remark { get; set; }
}

public interface ICpmMaterialInventoryAppService
{
    Task<CpmMaterialInventoryDto> GetAsync(Guid id);

    Task<PagedResultDto<CpmMaterialInventoryDto>> GetListAsync(CpmMaterialInventoryGetListInput input);

    Task CreateAsync(CreateUpdateCpmMaterialInventoryDto input);

    Task UpdateAsync(Guid id, CreateUpdateCpmMaterialInventoryDto input);
}

public class CpmMaterialInventoryAppService : MaterialManagementCrudAppService<CpmMaterialInventory, CpmMaterialInventoryDto, CreateUpdateCpmMaterialInventoryDto, CreateUpdateCpmMaterialInventoryDto, CpmMaterialInventoryGetListInput>, ICpmMaterialInventoryAppService
{
    public CpmMaterialInventoryAppService(MaterialManagementDbContext dbContext) : base(dbContext)
    {
    }

    protected override IQueryable<CpmMaterialInventory> CreateFilteredQuery(CpmMaterialInventoryGetListInput input)
    {
        // Date drops any time part of the input. A null RecordTime leaves day null, which skips
        // the filter.
        var day = input.RecordTime?.Date;
        // Keeps one calendar day, from its midnight inclusive to the next midnight exclusive. With
        // a recordTime of some day, sessions at 09:30 and 11:00 on that day match, and one at
        // 09:30 the next day does not.
        return base.CreateFilteredQuery(input).WhereIf(day.HasValue, x => x.RecordTime >= day && x.RecordTime < day.Value.AddDays(1));
    }
}

/// <summary>
/// One material's count in a stock-taking session.
/// </summary>
public class CpmMaterialInventoryDetail
{
    public Guid Id { get; set; }

    public Guid InventoryId { get; set; }

    public Guid MaterialId { get; set; }

    /// <summary>
    /// BeforeCount, AfterCount and Count are stored as given. Nothing in this service derives Count
    /// from the other two.
    /// </summary>
    public double BeforeCount { get; set; }

    public double AfterCount { get; set; }

    public double Count { get; set; }
}

public interface ICpmMaterialInventoryDetailAppService
{
    Task<CpmMaterialInventoryDetailDto> GetAsync(Guid id);

    Task<PagedResultDto<CpmMaterialInventoryDetailDto>> GetListAsync(CpmMaterialInventoryDetailGetListInput input);

    Task CreateAsync(CreateCpmMaterialInventoryDetailDto input);

    Task UpdateAsync(Guid id, UpdateCpmMaterialInventoryDetailDto input);
}

public class CpmMaterialInventoryDetailAppService : MaterialManagementCrudAppService<CpmMaterialInventoryDetail, CpmMaterialInventoryDetailDto, CreateCpmMaterialInventoryDetailDto, UpdateCpmMaterialInventoryDetailDto, CpmMaterialInventoryDetailGetListInput>, ICpmMaterialInventoryDetailAppService
{
    public CpmMaterialInventoryDetailAppService(MaterialManagementDbContext dbContext) : base(dbContext)
    {
    }

    /// <summary>
    /// A query key that is left out leaves its field null and unfiltered. Given both keys, a line
    /// must match both: one session and one material give a single line.
    /// </summary>
    protected override IQueryable<CpmMaterialInventoryDetail> CreateFilteredQuery(CpmMaterialInventoryDetailGetListInput input)
        => base.CreateFilteredQuery(input)
            .WhereIf(input.InventoryId.HasValue, x => x.InventoryId == input.InventoryId)
            .WhereIf(input.MaterialId.HasValue, x => x.MaterialId == input.MaterialId);
}
