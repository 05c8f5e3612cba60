/*
 * Shows a dashboard widget of per-supplier material rates. The dashboard component registers the
 * view component under a localized name and maps the saved height into its arguments. The view
 * component reads the supplier rate rows from the material record service and passes them, with
 * the height, to its Razor view.
 */
using Zalvotia.Ics.Dashboard.WidgetComponents;
using Zalvotia.Ics.MaterialManagement.Localization;
using Zalvotia.Ics.MaterialManagement.Records;
using Zalvotia.Ics.MaterialManagement.Records.Dtos;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.AspNetCore.Mvc.UI.Widgets;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Data;

namespace Zalvotia.Ics.MaterialManagement.Web.Components.MaterialManagement.MaterialSupplierHomeWidget
{
    /// <summary>
    /// Registers this widget with the dashboard and ties it to
    /// MaterialSupplierHomeWidgetViewComponent for rendering.
    /// </summary>
    public class MaterialSupplierHomeWidgetDashboardWidgetComponent : AbstractDashboardWidgetComponent<MaterialManagementResource>
    {
        public MaterialSupplierHomeWidgetDashboardWidgetComponent(IServiceProvider serviceProvider) : base(serviceProvider)
        {
            this.DisplayName = L["MaterialSupplierHomeWidget"];
            this.ComponentType = typeof(MaterialSupplierHomeWidgetViewComponent);
        }

        public override object BuildComponentParamsObject(IHasExtraProperties data)
        {
            // Falls back to 18rem when the saved widget has no height, which matches the
            // InvokeAsync default.
            // The anonymous property name must match the InvokeAsync parameter name "height", or
            // the value will not bind.
            return new { height = data.GetProperty("height", "18rem") };
        }
    }


    /// <summary>
    /// Only a stylesheet is attached, so any behaviour in the view comes from its own markup or
    /// from scripts the page already loads.
    /// </summary>
    [Widget(
        StyleFiles = new[] { "/Components/MaterialManagement/MaterialSupplierHomeWidget/Default.cshtml.css" }
        )]
    public class MaterialSupplierHomeWidgetViewComponent : AbpViewComponent
    {
        private IMaterialRecordAppService _service;
        public MaterialSupplierHomeWidgetViewComponent(
            IMaterialRecordAppService service
            )
        {
            _service = service;
        }

        public async Task<IViewComponentResult> InvokeAsync(string height = "18rem")
        {
            // Supplier rates come from the same record service as the material rate widget,
            // through a separate query. All returned items are shown.
            var result = await _service.GetSupplierRateAsync();
            return View("~/Components/MaterialManagement/MaterialSupplierHomeWidget/Default.cshtml", new MaterialSupplierHomeWidgetViewModel
            {
                Height = height,
                Records = result.Items.ToList()
            });

        }
    }

    /// <summary>
    /// Holds the height to apply in the view and the supplier rate rows in the order the service
    /// returned them.
    /// </summary>
    public class MaterialSupplierHomeWidgetViewModel
    {
        public string Height { get; set; }
        public List<MaterialRecordSupplierRateDto> Records { get; set; }
    }
}
