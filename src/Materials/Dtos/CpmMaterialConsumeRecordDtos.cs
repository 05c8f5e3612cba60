using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.MaterialManagement.Materials.Dtos;

/// <summary>
/// MaterialName, MaterialModel and MaterialManufacturer are read from the record's material.
/// </summary>
public class CpmMaterialConsumeRecordDto : EntityDto<Guid>
{
    public Guid MaterialId { get; set; }

    public string MaterialName { get; set; }

    public string MaterialModel { get; set; }

    public string MaterialManufacturer { get; set; }

    public double Count { get; set; }

    public DateTime RecordTime { get; set; }

    public string Agent { get; set; }

    public string Remark { get; set; }
}

public class UpdateCpmMaterialConsumeRecordDto
{
    public double Count { get; set; }

    public DateTime RecordTime { get; set; }

    public string Agent { get; set; }

    public string Remark { get; set; }
}

/// <summary>
/// Each filled field narrows the list to the records whose value contains it; empty ones are ignored.
/// </summary>
public class CpmMaterialConsumeRecordGetListInput : PagedAndSortedResultRequestDto
{
    public string MaterialName { get; set; }

    public string MaterialModel { get; set; }

    public string MaterialManufacturer { get; set; }

    public string Agent { get; set; }
}
