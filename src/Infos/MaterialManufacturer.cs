/*
 * Manufacturer entity and its application service, which takes all of its get, list, create and
 * update behaviour from the shared CRUD base. Because it uses the plain paging input, its list is
 * never filtered, and only skip, take and sorting shape it. The interface exposes no delete.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.MaterialManagement.EntityFrameworkCore;
using Zalvotia.Ics.MaterialManagement.Infos.Dtos;

namespace Zalvotia.Ics.MaterialManagement.Infos;

public class MaterialManufacturer
{
    public Guid Id { get; set; }

    public string Name { get; set; }

    public string Remark { get; set; }
}

public interface IMaterialManufacturerAppService
{
    Task<MaterialManufacturerDto> GetAsync(Guid id);

    Task<PagedResultDto<MaterialManufacturerDto>> GetListAsync(PagedAndSortedResultRequestDto input);

    Task CreateAsync(CreateUpdateMaterialManufacturerDto input);

    Task UpdateAsync(Guid id, CreateUpdateMaterialManufacturerDto input);
}

public class MaterialManufacturerAppService : MaterialManagementCrudAppService<MaterialManufacturer, MaterialManufacturerDto, CreateUpdateMaterialManufacturerDto, CreateUpdateMaterialManufacturerDto, PagedAndSortedResultRequestDto>, IMaterialManufacturerAppService
{
    public MaterialManufacturerAppService(MaterialManagementDbContext dbContext) : base(dbContext)
    {
    }
}
