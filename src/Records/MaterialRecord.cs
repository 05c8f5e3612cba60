/*
 * Recorded material counts and a read-only service over them. The service offers a paged list and
 * two share tables for the dashboard, one per material and one per supplier. Both share queries
 * group and sum Count in the database, then WithRates computes each group's fraction of the grand
 * total in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.MaterialManagement.EntityFrameworkCore;
using Zalvotia.Ics.MaterialManagement.Materials;
using Zalvotia.Ics.MaterialManagement.Records.Dtos;

namespace Zalvotia.Ics.MaterialManagement.Records;

/// <summary>
/// A recorded count of one material, written by other parts of the system.
/// </summary>
public class MaterialRecord
{
    public Guid Id { get; set; }

    public Guid MaterialId { get; set; }

    public CpmMaterial Material { get; set; }

    public double Count { get; set; }

    public DateTime CreationTime { get; set; }
}

public interface IMaterialRecordAppService
{
    Task<PagedResultDto<MaterialRecordDto>> GetListAsync(MaterialRecordGetListInput input);

    Task<ListResultDto<MaterialRecordMaterialRateDto>> GetMaterialRateAsync();

    Task<ListResultDto<MaterialRecordSupplierRateDto>> GetSupplierRateAsync();
}

public class MaterialRecordAppService : MaterialManagementAppService, IMaterialRecordAppService
{
    public MaterialRecordAppService(MaterialManagementDbContext dbContext) : base(dbContext)
    {
    }

    public Task<PagedResultDto<MaterialRecordDto>> GetListAsync(MaterialRecordGetListInput input)
        => GetPagedListAsync<MaterialRecord, MaterialRecordDto>(DbContext.MaterialRecords, input);

    public async Task<ListResultDto<MaterialRecordMaterialRateDto>> GetMaterialRateAsync()
        => WithRates(await DbContext.MaterialRecords
            .GroupBy(x => new { x.MaterialId, x.Material.Name })
            .Select(g => new MaterialRecordMaterialRateDto { MaterialName = g.Key.Name, Count = g.Sum(x => x.Count) })
            .ToListAsync());

    public async Task<ListResultDto<MaterialRecordSupplierRateDto>> GetSupplierRateAsync()
        => WithRates(await DbContext.MaterialRecords
            .GroupBy(x => new { x.Material.SupplierId, x.Material.Supplier.Name })
            .Select(g => new MaterialRecordSupplierRateDto { SupplierName = g.Key.Name, Count = g.Sum(x => x.Count) })
            .ToListAsync());

    /// <summary>
    /// Each row's Rate is its part of the total Count of all rows.
    /// </summary>
    private static ListResultDto<TDto> WithRates<TDto>(List<TDto> items) where TDto : MaterialRecordRateDto
    {
        // Rate is a fraction of 1, not a percent. Counts 5, 15 and 30 give a total of 50 and rates
        // 0.1, 0.3 and 0.6.
        var total = items.Sum(x => x.Count);
        // A total of zero, including an empty list, gives rate 0 instead of the NaN or infinity
        // that double division would give.
        items.ForEach(x => x.Rate = total == 0 ? 0 : x.Count / total);
        return new ListResultDto<TDto>(items);
    }
}
