using System;
using Zalvotia.Ics.MaterialManagement.Infos;

namespace Zalvotia.Ics.MaterialManagement.Materials;

/// <summary>
/// A material, written by other parts of the system.
/// </summary>
public class CpmMaterial
{
    public Guid Id { get; set; }

    public string Name { get; set; }

    public string Model { get; set; }

    public string Manufacturer { get; set; }

    public Guid? SupplierId { get; set; }

    public MaterialSupplier Supplier { get; set; }
}
