/*
 * Shows a dashboard chart of material rates. The dashboard component registers the view component
 * and turns the saved widget settings into its arguments. The view component fetches the rate rows
 * from the material record service and hands them to a Razor view, whose script and ECharts helper
 * draw the chart.
 */
using Zalvotia.Ics.Dashboard.WidgetComponents;
using Zalvotia.Ics.MaterialManagement.Localization;
using Zalvotia.Ics.MaterialManagement.Records;
using Zalvotia.Ics.MaterialManagement.Records.Dtos;
using Zalvotia.Abp.AspNetCore.Mvc.UI.Packages.Echarts;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.AspNetCore.Mvc.UI.Widgets;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Data;

namespace Zalvotia.Ics.MaterialManagement.Web.Components.MaterialManagement.MaterialMaterialRateHomeWidget
{
    /// <summary>
    /// Puts the widget into the dashboard under a localized display name and names the view
    /// component that renders it.
    /// </summary>
    public class MaterialMaterialRateHomeWidgetDashboardWidgetComponent : AbstractDashboardWidgetComponent<MaterialManagementResource>
    {
        public MaterialMaterialRateHomeWidgetDashboardWidgetComponent(IServiceProvider serviceProvider) : base(serviceProvider)
        {
            this.DisplayName = L["MaterialMaterialRateHomeWidget"];
            this.ComponentType = typeof(MaterialMaterialRateHomeWidgetViewComponent);
        }

        public override object BuildComponentParamsObject(IHasExtraProperties data)
        {
            // A saved widget with no "height" entry gets 18rem. The anonymous property is named
            // height so that it binds to the height parameter of InvokeAsync.
            return new { height = data.GetProperty("height", "18rem") };
        }
    }

    /// <summary>
    /// Lists the page script, the ECharts helper contributor and the stylesheet, so they are added
    /// to any page that places this widget.
    /// </summary>
    [Widget(
        ScriptFiles = new[] { "/Components/MaterialManagement/MaterialMaterialRateHomeWidget/Default.cshtml.js" },
        ScriptTypes = new[] { typeof(EchartsHelperScriptContributor) },
        StyleFiles = new[] { "/Components/MaterialManagement/MaterialMaterialRateHomeWidget/Default.cshtml.css" }
        )]
    public class MaterialMaterialRateHomeWidgetViewComponent : AbpViewComponent
    {
        private IMaterialRecordAppService _service;
        public MaterialMaterialRateHomeWidgetViewComponent(
            IMaterialRecordAppService service
            )
        {
            _service = service;
        }

        public async Task<IViewComponentResult> InvokeAsync(string height = "18rem")
        {
            // Every row returned by the rate query goes to the view unchanged. No filtering or
            // paging happens here.
            var result = await _service.GetMaterialRateAsync();
            return View("~/Components/MaterialManagement/MaterialMaterialRateHomeWidget/Default.cshtml", new MaterialMaterialRateHomeWidgetViewModel
            {
                Height = height,
                Records = result.Items.ToList()
            });

        }
    }

    public class MaterialMaterialRateHomeWidgetViewModel
    {
        public string Height { get; set; }
        public List<MaterialRecordMaterialRateDto> Records { get; set; }
    }
}
