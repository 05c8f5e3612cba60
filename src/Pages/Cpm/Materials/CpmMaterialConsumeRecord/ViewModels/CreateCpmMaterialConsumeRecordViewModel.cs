/*
 * Form model for recording consumption of one material. The material's name, model and
 * manufacturer are shown read-only, while the count, date, agent and an optional remark are
 * entered, and the hidden MaterialId carries the material through the post.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.MaterialManagement.Web.Pages.Cpm.Materials.CpmMaterialConsumeRecord.ViewModels
{
    public class CreateCpmMaterialConsumeRecordViewModel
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
        /// No range is declared, so a count of zero or a negative count passes validation here.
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

        /// <summary>
        /// Kept in a hidden field so that the material id in the form is posted back with the
        /// entry.
        /// </summary>
        [HiddenInput]
        [Display(Name = "CpmMaterialConsumeRecordMaterialId")]
        public Guid MaterialId { get; set; }
    }
}
