/*
 * Module configuration that fills the host's container with the module's parts. The DbContext
 * reads its SQLite connection string from configuration when its options are built. The menu
 * contributor is added to the navigation options that MenuManager walks on each request. Three
 * dashboard widgets are registered under one shared base type. ConfigureServices runs while the
 * host calls AddApplication, before the container is built.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;
using Volo.Abp.UI.Navigation;
using Zalvotia.Ics.Dashboard.WidgetComponents;
using Zalvotia.Ics.MaterialManagement.EntityFrameworkCore;
using Zalvotia.Ics.MaterialManagement.Web.Components.MaterialManagement.MaterialMaterialRateHomeWidget;
using Zalvotia.Ics.MaterialManagement.Web.Components.MaterialManagement.MaterialRecordHomeWidget;
using Zalvotia.Ics.MaterialManagement.Web.Components.MaterialManagement.MaterialSupplierHomeWidget;
using Zalvotia.Ics.MaterialManagement.Web.Menus;

namespace Zalvotia.Ics.MaterialManagement.Web;

/// <summary>
/// Registers the module's database (connection string "MaterialManagement"), its main-menu
/// contributor and its dashboard widgets; the application services register themselves.
/// </summary>
public class MaterialManagementWebModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // The connection string is read from the service provider's configuration whenever options
        // are built, not once here. A host setting such as the test factory's temporary file
        // therefore still reaches this context.
        context.Services.AddDbContext<MaterialManagementDbContext>((serviceProvider, options) =>
            options.UseSqlite(serviceProvider.GetRequiredService<IConfiguration>().GetConnectionString("MaterialManagement")));

        // Contributors run in the order they were added, each adding to the same menu.
        Configure<AbpNavigationOptions>(options => options.MenuContributors.Add(new MaterialManagementMenuContributor()));

        // Registering one service type three times lets a consumer that asks for all
        // AbstractDashboardWidgetComponent services get the three widgets in this order. A single
        // resolve of the type would give only the last one.
        context.Services.AddTransient<AbstractDashboardWidgetComponent, MaterialRecordHomeWidgetDashboardWidgetComponent>();
        context.Services.AddTransient<AbstractDashboardWidgetComponent, MaterialMaterialRateHomeWidgetDashboardWidgetComponent>();
        context.Services.AddTransient<AbstractDashboardWidgetComponent, MaterialSupplierHomeWidgetDashboardWidgetComponent>();
    }
}
