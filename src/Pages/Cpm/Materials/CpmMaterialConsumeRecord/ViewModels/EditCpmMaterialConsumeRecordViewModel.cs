/*
 * Form model for editing a consume record, with the same fields as the create form except
 * MaterialId. Because the form carries no MaterialId, an edit posts no change of material, and the
 * read-only material fields are only for display.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.MaterialManagement.Web.Pages.Cpm.Materials.CpmMaterialConsumeRecord.ViewModels
{
    public class EditCpmMaterialConsumeRecordViewModel
    {

        [ReadOnlyInput]
        [Display(Name = "CpmMaterialName")]
        public string MaterialName { get; set; }
        [ReadOnlyInput]
        [Display(Name = "CpmMaterialModel")]
        public string MaterialModel { get; set; }
        [ReadOnlyInput]
        [Display(Name = "CpmMaterialManufacturer")]
        public string MaterialManufacturer { get; set; }
        /// <summary>
        /// Any double is accepted, including zero or a negative value, because no range is
        /// declared.
        /// </summary>
        [Required]
        [Display(Name = "CpmMaterialConsumeRecordCount")]
        public double Count { get; set; }
        [Required]
        [DataType(DataType.Date)]
        [Display(Name = "CpmMaterialConsumeRecordRecordTime")]
        public DateTime RecordTime { get; set; }
        [Required]
        [Display(Name = "CpmMaterialConsumeRecordAgent")]
        public string Agent { get; set; }
        [TextArea(Rows = 4)]
        [Display(Name = "CpmMaterialConsumeRecordRemark")]
        public string? Remark { get; set; }
    }
}
