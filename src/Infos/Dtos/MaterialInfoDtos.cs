/*
 * Transfer shapes for suppliers and manufacturers. The Dto types carry Id, Name and Remark out to
 * lists and forms, and the CreateUpdate types carry only Name and Remark in.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.MaterialManagement.Infos.Dtos;

public class MaterialSupplierDto : EntityDto<Guid>
{
    public string Name { get; set; }

    public string Remark { get; set; }
}

public class CreateUpdateMaterialSupplierDto
{
    public string Name { get; set; }

    public string Remark { get; set; }
}

/// <summary>
/// An empty Name means no filter; otherwise the names that contain it.
/// </summary>
public class MaterialSupplierGetListInput : PagedAndSortedResultRequestDto
{
    /// <summary>
    /// Bound from the name query key of the supplier list endpoint. A null Name, like an empty one,
    /// adds no filter, because the service tests it with IsNullOrEmpty.
    /// </summary>
    public string Name { get; set; }
}

public class MaterialManufacturerDto : EntityDto<Guid>
{
    public string Name { get; set; }

    public string Remark { get; set; }
}

public class CreateUpdateMaterialManufacturerDto
{
    public string Name { get; set; }

    public string Remark { get; set; }
}
