/*
 * Entity Framework context for the module, with one table set per entity and no model
 * configuration of its own. Keys, columns and relations therefore follow EF Core conventions: Id
 * is the key, and a MaterialId next to a Material navigation becomes a foreign key. The options,
 * and with them the SQLite connection, come from the dependency injection registration.
 */
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.MaterialManagement.Infos;
using Zalvotia.Ics.MaterialManagement.Materials;
using Zalvotia.Ics.MaterialManagement.Records;

namespace Zalvotia.Ics.MaterialManagement.EntityFrameworkCore;

public class MaterialManagementDbContext : DbContext
{
    public DbSet<MaterialSupplier> MaterialSuppliers { get; set; }

    public DbSet<MaterialManufacturer> MaterialManufacturers { get; set; }

    public DbSet<CpmMaterial> CpmMaterials { get; set; }

    public DbSet<CpmMaterialConsumeRecord> CpmMaterialConsumeRecords { get; set; }

    public DbSet<MaterialRecord> MaterialRecords { get; set; }

    public DbSet<CpmMaterialInventory> CpmMaterialInventories { get; set; }

    public DbSet<CpmMaterialInventoryDetail> CpmMaterialInventoryDetails { get; set; }

    public MaterialManagementDbContext(DbContextOptions<MaterialManagementDbContext> options) : base(options)
    {
    }
}
