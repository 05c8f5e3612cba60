/*
 * Test host around Program in which each factory gets its own temporary SQLite file. It can
 * override the signed-in user's permissions, seeds entities through a scoped DbContext, and
 * deletes the file when disposed.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.DependencyInjection;
using Zalvotia.Ics.MaterialManagement.EntityFrameworkCore;

namespace Zalvotia.Ics.MaterialManagement.Tests;

/// <summary>
/// The host on a temporary SQLite file; Permissions, when set, replaces the signed-in user's
/// permissions of the host's settings.
/// </summary>
public class HostFactory : WebApplicationFactory<Program>
{
    private readonly string _database = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

    public string Permissions { get; init; }

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        // Points the module's DbContext at this factory's file, whose tables EnsureCreated builds
        // when the host starts.
        builder.UseSetting("ConnectionStrings:MaterialManagement", "Data Source=" + _database);
        // Null keeps the host's own setting. An empty string grants nothing, which the menu test
        // relies on.
        if (Permissions != null)
        {
            builder.UseSetting("SignedInUser:Permissions", Permissions);
        }
    }

    /// <summary>
    /// Reading Services starts the host if it is not running yet. All entities are saved in one
    /// SaveChangesAsync.
    /// </summary>
    public async Task SeedAsync(params object[] entities)
    {
        using var scope = Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<MaterialManagementDbContext>();
        db.AddRange(entities);
        await db.SaveChangesAsync();
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        // Pooled connections keep the file open, so the pools are cleared before File.Delete
        // removes it.
        SqliteConnection.ClearAllPools();
        File.Delete(_database);
    }
}
