// Stand-in for ABP's navigation (Volo.Abp.UI.Navigation), with what builds a menu for the layout.
// IsGrantedAsync stands in for ABP's sign-in and permission store: the signed-in user holds the
// permissions listed, comma separated, in the host's setting "SignedInUser:Permissions".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;

namespace Volo.Abp.UI.Navigation;

public interface IMenuContributor
{
    Task ConfigureMenuAsync(MenuConfigurationContext context);
}

public class AbpNavigationOptions
{
    public List<IMenuContributor> MenuContributors { get; } = new();
}

public class ApplicationMenu
{
    public string Name { get; }

    public List<ApplicationMenuItem> Items { get; } = new();

    public ApplicationMenu(string name)
    {
        Name = name;
    }

    public ApplicationMenu AddItem(ApplicationMenuItem item)
    {
        Items.Add(item);
        return this;
    }
}

public class ApplicationMenuItem
{
    public string Name { get; }

    public string DisplayName { get; }

    public string Url { get; }

    public List<ApplicationMenuItem> Items { get; } = new();

    public ApplicationMenuItem(string name, string displayName, string url = null)
    {
        Name = name;
        DisplayName = displayName;
        Url = url;
    }

    public ApplicationMenuItem AddItem(ApplicationMenuItem item)
    {
        Items.Add(item);
        return this;
    }
}

public class MenuConfigurationContext
{
    public ApplicationMenu Menu { get; }

    public IServiceProvider ServiceProvider { get; }

    public MenuConfigurationContext(ApplicationMenu menu, IServiceProvider serviceProvider)
    {
        Menu = menu;
        ServiceProvider = serviceProvider;
    }

    public IStringLocalizer GetLocalizer<TResource>() => ServiceProvider.GetRequiredService<IStringLocalizer<TResource>>();

    public Task<bool> IsGrantedAsync(string name)
    {
        var granted = ServiceProvider.GetRequiredService<IConfiguration>()["SignedInUser:Permissions"] ?? "";
        return Task.FromResult(granted.Split(',', StringSplitOptions.TrimEntries).Contains(name));
    }
}

public class MenuManager
{
    private readonly AbpNavigationOptions _options;
    private readonly IServiceProvider _serviceProvider;

    public MenuManager(IOptions<AbpNavigationOptions> options, IServiceProvider serviceProvider)
    {
        _options = options.Value;
        _serviceProvider = serviceProvider;
    }

    public async Task<ApplicationMenu> GetAsync(string name)
    {
        var context = new MenuConfigurationContext(new ApplicationMenu(name), _serviceProvider);
        // Items keep the order contributors added them in, and empty groups stay. ABP's
        // MenuManager sorts items by Order and removes empty groups.
        foreach (var contributor in _options.MenuContributors)
        {
            await contributor.ConfigureMenuAsync(context);
        }
        return context.Menu;
    }
}
