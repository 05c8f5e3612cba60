// Stands in for ABP's automatic API controllers: one GET endpoint per list that the page scripts fill
// their grids from, each handing its query to the application service's GetListAsync.
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.MaterialManagement.Infos;
using Zalvotia.Ics.MaterialManagement.Infos.Dtos;
using Zalvotia.Ics.MaterialManagement.Materials;
using Zalvotia.Ics.MaterialManagement.Materials.Dtos;
using Zalvotia.Ics.MaterialManagement.Records;
using Zalvotia.Ics.MaterialManagement.Records.Dtos;

/// <summary>
/// All routes below sit under api/app, for example /api/app/material-supplier. ASP.NET Core writes
/// the JSON results in camel case, which is why callers read items and totalCount.
/// </summary>
[Route("api/app")]
public class ListController : Controller
{
    /// <summary>
    /// Query keys bind by name to the input, for example
    /// ?name=cm&amp;skipCount=0&amp;maxResultCount=10. Keys that are left out keep the input's
    /// defaults. The service is resolved from the request's services rather than through a
    /// constructor.
    /// </summary>
    [HttpGet("material-supplier")]
    public Task<PagedResultDto<MaterialSupplierDto>> MaterialSupplier([FromQuery] MaterialSupplierGetListInput input, [FromServices] IMaterialSupplierAppService service)
        => service.GetListAsync(input);

    /// <summary>
    /// Takes only paging and sorting input, so every manufacturer matches.
    /// </summary>
    [HttpGet("material-manufacturer")]
    public Task<PagedResultDto<MaterialManufacturerDto>> MaterialManufacturer([FromQuery] PagedAndSortedResultRequestDto input, [FromServices] IMaterialManufacturerAppService service)
        => service.GetListAsync(input);

    [HttpGet("cpm-material-consume-record")]
    public Task<PagedResultDto<CpmMaterialConsumeRecordDto>> CpmMaterialConsumeRecord([FromQuery] CpmMaterialConsumeRecordGetListInput input, [FromServices] ICpmMaterialConsumeRecordAppService service)
        => service.GetListAsync(input);

    [HttpGet("cpm-material-inventory")]
    public Task<PagedResultDto<CpmMaterialInventoryDto>> CpmMaterialInventory([FromQuery] CpmMaterialInventoryGetListInput input, [FromServices] ICpmMaterialInventoryAppService service)
        => service.GetListAsync(input);

    /// <summary>
    /// The inventoryId and materialId keys narrow the lines to one session, one material or both.
    /// </summary>
    [HttpGet("cpm-material-inventory-detail")]
    public Task<PagedResultDto<CpmMaterialInventoryDetailDto>> CpmMaterialInventoryDetail([FromQuery] CpmMaterialInventoryDetailGetListInput input, [FromServices] ICpmMaterialInventoryDetailAppService service)
        => service.GetListAsync(input);
}
