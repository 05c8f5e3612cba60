/*
 * Form fields for creating or editing an inventory record: a required date and time, and a remark
 * in a three-row text area.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.MaterialManagement.Web.Pages.MaterialManagement.Records.CpmMaterialInventory.ViewModels
{
    public class CreateEditCpmMaterialInventoryViewModel
    {
        [Required]
        [DataType(DataType.DateTime)]
        [Display(Name = "CpmMaterialInventoryRecordTime")]
        public DateTime RecordTime { get; set; }

        [TextArea(Rows = 3)]
        [Display(Name = "CpmMaterialInventoryRemark")]
        public string Remark { get; set; }
    }
}
