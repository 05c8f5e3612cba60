/*
 * Shows the most recently created material records on the dashboard. The dashboard component
 * registers the view component and passes it the saved height. The view component then requests a
 * short, sorted page of records from the material record service and hands them to its Razor view.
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

namespace Zalvotia.Ics.MaterialManagement.Web.Components.MaterialManagement.MaterialRecordHomeWidget
{
    public class MaterialRecordHomeWidgetDashboardWidgetComponent : AbstractDashboardWidgetComponent<MaterialManagementResource>
    {
        public MaterialRecordHomeWidgetDashboardWidgetComponent(IServiceProvider serviceProvider) : base(serviceProvider)
        {
            this.DisplayName = L["MaterialRecordHomeWidget"];
            this.ComponentType = typeof(MaterialRecordHomeWidgetViewComponent);
        }

        public override object BuildComponentParamsObject(IHasExtraProperties data)
        {
            // When no height is saved, the value falls back to 18rem, the same default that
            // InvokeAsync uses. It reaches InvokeAsync through the property name height.
            return new { height = data.GetProperty("height", "18rem") };
        }
    }


    /// <summary>
    /// This widget declares only a stylesheet and no page script, unlike the rate chart widget.
    /// </summary>
    [Widget(
        StyleFiles = new[] { "/Components/MaterialManagement/MaterialRecordHomeWidget/Default.cshtml.css" }
        )]
    public class MaterialRecordHomeWidgetViewComponent : AbpViewComponent
    {
        private IMaterialRecordAppService _service;
        public MaterialRecordHomeWidgetViewComponent(
            IMaterialRecordAppService service
            )
        {
            _service = service;
        }

        public async Task<IViewComponentResult> InvokeAsync(string height = "18rem")
        {
            // Asks for at most 10 records, newest first by creation time. If fewer are stored, the
            // list is shorter, and if none are stored, the view gets an empty list.
            var filter = new MaterialRecordGetListInput
            {
                MaxResultCount = 10,
                Sorting = "CreationTime desc"
            };

            var result = await _service.GetListAsync(filter);
            // The view model carries the requested height so the view can size itself, along with
            // the records in the order the service returned them.
            return View("~/Components/MaterialManagement/MaterialRecordHomeWidget/Default.cshtml", new MaterialRecordHomeWidgetViewModel
            {
                Height = height,
                Records = result.Items.ToList()
            });

        }
    }

    public class MaterialRecordHomeWidgetViewModel
    {
        public string Height { get; set; }
        public List<MaterialRecordDto> Records { get; set; }
    }
}
