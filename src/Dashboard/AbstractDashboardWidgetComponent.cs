using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Volo.Abp.Data;

namespace Zalvotia.Ics.Dashboard.WidgetComponents;

/// <summary>
/// A widget the dashboard shows under DisplayName: it invokes the view component ComponentType with
/// the parameters built from the widget's stored settings.
/// </summary>
public abstract class AbstractDashboardWidgetComponent
{
    public string DisplayName { get; protected set; }

    public Type ComponentType { get; protected set; }

    public abstract object BuildComponentParamsObject(IHasExtraProperties data);
}

/// <summary>
/// A dashboard widget whose texts come from the localization resource TResource.
/// </summary>
public abstract class AbstractDashboardWidgetComponent<TResource> : AbstractDashboardWidgetComponent
{
    protected IStringLocalizer<TResource> L { get; }

    protected AbstractDashboardWidgetComponent(IServiceProvider serviceProvider)
    {
        L = serviceProvider.GetRequiredService<IStringLocalizer<TResource>>();
    }
}
