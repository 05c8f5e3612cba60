/*
 * Backs the consume record list page, whose GET handler does no work. It also declares the shape
 * of the filter form: four small text fields for material name, model, manufacturer and agent.
 */
using Zalvotia.Ics.MaterialManagement.Localization;
using Microsoft.Extensions.Localization;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using System;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.MaterialManagement.Web.Pages.Cpm.Materials.CpmMaterialConsumeRecord
{
    public class IndexModel : MaterialManagementPageModel
    {
        /// <summary>
        /// Not marked for binding, so it is never filled from the request and stays null unless it
        /// is set.
        /// </summary>
        public CpmComponentFilterInput Filter { get; set; }

        public virtual async Task OnGetAsync()
        {
            await Task.CompletedTask;
        }

        public class CpmComponentFilterInput
        {
            /// <summary>
            /// These display names match the ones in the create and edit view models, so the filter
            /// and the forms show the same labels.
            /// </summary>
            [FormControlSize(AbpFormControlSize.Small)]
            [Display(Name = "CpmMaterialName")]
            public string MaterialName { get; set; }

            [FormControlSize(AbpFormControlSize.Small)]
            [Display(Name = "CpmMaterialModel")]
            public string MaterialModel { get; set; }

            [FormControlSize(AbpFormControlSize.Small)]
            [Display(Name = "CpmMaterialManufacturer")]
            public string MaterialManufacturer { get; set; }

            [FormControlSize(AbpFormControlSize.Small)]
            [Display(Name = "CpmMaterialRecordAgent")]
            public string Agent { get; set; }
        }
    }
}
