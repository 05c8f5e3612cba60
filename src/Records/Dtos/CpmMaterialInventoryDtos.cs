using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.MaterialManagement.Records.Dtos;

public class CpmMaterialInventoryDto : EntityDto<Guid>
{
    public DateTime RecordTime { get; set; }

    public string Remark { get; set; }
}

public class CreateUpdateCpmMaterialInventoryDto
{
    public DateTime RecordTime { get; set; }

    public string Remark { get; set; }
}

/// <summary>
/// A RecordTime narrows the list to the sessions of that day; none means all.
/// </summary>
public class CpmMaterialInventoryGetListInput : PagedAndSortedResultRequestDto
{
    public DateTime? RecordTime { get; set; }
}

public class CpmMaterialInventoryDetailDto : EntityDto<Guid>
{
    public Guid InventoryId { get; set; }

    public Guid MaterialId { get; set; }

    public double BeforeCount { get; set; }

    public double AfterCount { get; set; }

    public double Count { get; set; }
}

public class UpdateCpmMaterialInventoryDetailDto
{
    public Guid MaterialId { get; set; }

    public double BeforeCount { get; set; }

    public double AfterCount { get; set; }

    public double Count { get; set; }
}

public class CreateCpmMaterialInventoryDetailDto : UpdateCpmMaterialInventoryDetailDto
{
    public Guid InventoryId { get; set; }
}

/// <summary>
/// Each id given narrows the list to its lines; none means all.
/// </summary>
public class CpmMaterialInventoryDetailGetListInput : PagedAndSortedResultRequestDto
{
    public Guid? InventoryId { get; set; }

    public Guid? MaterialId { get; set; }
}
