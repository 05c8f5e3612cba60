/*
 * List page for inventory detail lines, with a GET handler that does nothing and a filter type
 * made of an optional inventory id and an optional material id.
 */
using Zalvotia.Ics.MaterialManagement.Localization;
using Microsoft.Extensions.Localization;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using System;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.MaterialManagement.Web.Pages.MaterialManagement.Records.CpmMaterialInventoryDetail
{
    public class IndexModel : MaterialManagementPageModel
    {

        /// <summary>
        /// Not a bound property, so the request never sets it.
        /// </summary>
        public CpmMaterialInventoryDetailFilterInput CpmMaterialInventoryDetailFilter { get; set; }

        public virtual async Task OnGetAsync()
        {
            await Task.CompletedTask;
        }
    }

    public class CpmMaterialInventoryDetailFilterInput
    {
        [Display(Name = "CpmMaterialInventoryDetailInventoryId")]
        public Guid? InventoryId { get; set; }

        [Display(Name = "CpmMaterialInventoryDetailMaterialId")]
        public Guid? MaterialId { get; set; }
    }
}
