/*
 * List page for inventory records, with a GET handler that does nothing and a filter type that
 * holds one optional record time.
 */
using Zalvotia.Ics.MaterialManagement.Localization;
using Microsoft.Extensions.Localization;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using System;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.MaterialManagement.Web.Pages.MaterialManagement.Records.CpmMaterialInventory
{
    public class IndexModel : MaterialManagementPageModel
    {

        /// <summary>
        /// Not marked for binding, so requests never fill it.
        /// </summary>
        public CpmMaterialInventoryFilterInput CpmMaterialInventoryFilter { get; set; }

        public virtual async Task OnGetAsync()
        {
            await Task.CompletedTask;
        }
    }

    public class CpmMaterialInventoryFilterInput
    {
        [Display(Name = "CpmMaterialInventoryRecordTime")]
        public DateTime? RecordTime { get; set; }
    }
}
