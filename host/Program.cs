// The start: hosts the Material Management module over a SQLite file, with a plain Bootstrap layout,
// the main menu and the dashboard.
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Volo.Abp;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.ObjectMapping;
using Volo.Abp.UI.Navigation;
using Zalvotia.Ics.MaterialManagement.EntityFrameworkCore;
using Zalvotia.Ics.MaterialManagement.Localization;
using Zalvotia.Ics.MaterialManagement.Web;

var builder = WebApplication.CreateBuilder(args);
// Serves the static web assets of referenced projects and packages in every environment, not only
// in Development.
builder.WebHost.UseStaticWebAssets();
builder.Services.AddLocalization();
// The page filter is added to every Razor page. Data annotation texts, including Display names,
// are localized through MaterialManagementResource.
builder.Services.AddRazorPages()
    .AddMvcOptions(options => options.Filters.Add<AbpValidationPageFilter>())
    .AddDataAnnotationsLocalization(options =>
        options.DataAnnotationLocalizerProvider = (_, factory) => factory.Create(typeof(MaterialManagementResource)));
builder.Services.AddSingleton<IObjectMapper, MapsterObjectMapper>();
builder.Services.AddTransient<MenuManager>();
// Registers the module's services now. Its initialization has to wait for the built service
// provider below.
var abpApplication = builder.Services.AddApplication<MaterialManagementWebModule>();

var app = builder.Build();
abpApplication.Initialize(app.Services);
// The DbContext is scoped, hence the scope. EnsureCreated builds the tables when the SQLite file
// has none and leaves an existing schema as it is.
using (var scope = app.Services.CreateScope())
{
    scope.ServiceProvider.GetRequiredService<MaterialManagementDbContext>().Database.EnsureCreated();
}

app.UseStaticFiles();
// A second static file source, the module assembly's embedded files. The wwwroot middleware runs
// first, so a physical file shadows an embedded one at the same path.
app.UseStaticFiles(new StaticFileOptions { FileProvider = new EmbeddedFileProvider(typeof(MaterialManagementWebModule).Assembly) });
var libs = Path.Combine(app.Environment.ContentRootPath, "node_modules");
// Client libraries such as echarts are served under /libs only when node_modules exists in the
// content root.
if (Directory.Exists(libs))
{
    app.UseStaticFiles(new StaticFileOptions { RequestPath = "/libs", FileProvider = new PhysicalFileProvider(libs) });
}
app.MapRazorPages();
app.MapControllers();
app.Run();

public partial class Program
{
}
