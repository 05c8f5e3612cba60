/*
 * Supplier entity and its application service over the shared CRUD base. The interface offers
 * reading, listing and updating, but no creating. The only behaviour added here is a substring
 * filter on the name for the list.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.MaterialManagement.EntityFrameworkCore;
using Zalvotia.Ics.MaterialManagement.Infos.Dtos;

namespace Zalvotia.Ics.MaterialManagement.Infos;

public class MaterialSupplier
{
    public Guid Id { get; set; }

    public string Name { get; set; }

    public string Remark { get; set; }
}

public interface IMaterialSupplierAppService
{
    Task<MaterialSupplierDto> GetAsync(Guid id);

    Task<PagedResultDto<MaterialSupplierDto>> GetListAsync(MaterialSupplierGetListInput input);

    Task UpdateAsync(Guid id, CreateUpdateMaterialSupplierDto input);
}

public class MaterialSupplierAppService : MaterialManagementCrudAppService<MaterialSupplier, MaterialSupplierDto, CreateUpdateMaterialSupplierDto, CreateUpdateMaterialSupplierDto, MaterialSupplierGetListInput>, IMaterialSupplierAppService
{
    public MaterialSupplierAppService(MaterialManagementDbContext dbContext) : base(dbContext)
    {
    }

    /// <summary>
    /// WhereIf adds the predicate only when its condition holds, so a null or empty Name leaves the
    /// base query unchanged. On SQLite, EF Core turns Contains into instr, which is case-sensitive:
    /// cm finds a supplier named with a capital A then cm, but CM would not.
    /// </summary>
    protected override IQueryable<MaterialSupplier> CreateFilteredQuery(MaterialSupplierGetListInput input)
        => base.CreateFilteredQuery(input).WhereIf(!string.IsNullOrEmpty(input.Name), x => x.Name.Contains(input.Name));
}
