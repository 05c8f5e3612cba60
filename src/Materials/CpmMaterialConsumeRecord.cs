/*
 * Consumption record entity with a navigation to its material, plus a service over the shared CRUD
 * base. The service's list can be narrowed by the material's name, model and manufacturer and by
 * the agent. Create and update share one input type, and the interface exposes reading, listing
 * and updating only.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.MaterialManagement.EntityFrameworkCore;
using Zalvotia.Ics.MaterialManagement.Materials.Dtos;

namespace Zalvotia.Ics.MaterialManagement.Materials;

/// <summary>
/// A consumption of one material, written by other parts of the system.
/// </summary>
public class CpmMaterialConsumeRecord
{
    public Guid Id { get; set; }

    public Guid MaterialId { get; set; }

    /// <summary>
    /// Navigation to the consumed material. The list filters reach through it, which EF Core
    /// translates into a join on MaterialId.
    /// </summary>
    public CpmMaterial Material { get; set; }

    /// <summary>
    /// A double, so fractional amounts such as 7.5 are kept as they are.
    /// </summary>
    public double Count { get; set; }

    public DateTime RecordTime { get; set; }

    public string Agent { get; set; }

    public string Remark { get; set; }
}

public interface ICpmMaterialConsumeRecordAppService
{
    Task<CpmMaterialConsumeRecordDto> GetAsync(Guid id);

    Task<PagedResultDto<CpmMaterialConsumeRecordDto>> GetListAsync(CpmMaterialConsumeRecordGetListInput input);

    Task UpdateAsync(Guid id, UpdateCpmMaterialConsumeRecordDto input);
}

public class CpmMaterialConsumeRecordAppService : MaterialManagementCrudAppService<CpmMaterialConsumeRecord, CpmMaterialConsumeRecordDto, UpdateCpmMaterialConsumeRecordDto, UpdateCpmMaterialConsumeRecordDto, CpmMaterialConsumeRecordGetListInput>, ICpmMaterialConsumeRecordAppService
{
    public CpmMaterialConsumeRecordAppService(MaterialManagementDbContext dbContext) : base(dbContext)
    {
    }

    /// <summary>
    /// Each non-empty field adds one more condition, and all of them must hold. So
    /// materialName=Solder&amp;agent=Anna gives nothing when Anna's record is for Wire. Every
    /// condition is a substring match, so materialManufacturer=er W finds a material whose
    /// manufacturer is Solder Works. Empty fields, as in materialName=&amp;agent=, filter nothing.
    /// </summary>
    protected override IQueryable<CpmMaterialConsumeRecord> CreateFilteredQuery(CpmMaterialConsumeRecordGetListInput input)
        => base.CreateFilteredQuery(input)
            .WhereIf(!string.IsNullOrEmpty(input.MaterialName), x => x.Material.Name.Contains(input.MaterialName))
            .WhereIf(!string.IsNullOrEmpty(input.MaterialModel), x => x.Material.Model.Contains(input.MaterialModel))
            .WhereIf(!string.IsNullOrEmpty(input.MaterialManufacturer), x => x.Material.Manufacturer.Contains(input.MaterialManufacturer))
            .WhereIf(!string.IsNullOrEmpty(input.Agent), x => x.Agent.Contains(input.Agent));
}
