using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.MaterialManagement.Records.Dtos;

public class MaterialRecordDto : EntityDto<Guid>
{
    public string MaterialName { get; set; }

    public double Count { get; set; }

    public DateTime CreationTime { get; set; }
}

public class MaterialRecordGetListInput : PagedAndSortedResultRequestDto
{
}

/// <summary>
/// Count is the recorded total of one row; Rate is its part of the total of all rows.
/// </summary>
public abstract class MaterialRecordRateDto
{
    public double Count { get; set; }

    public double Rate { get; set; }
}

public class MaterialRecordMaterialRateDto : MaterialRecordRateDto
{
    public string MaterialName { get; set; }
}

public class MaterialRecordSupplierRateDto : MaterialRecordRateDto
{
    public string SupplierName { get; set; }
}
