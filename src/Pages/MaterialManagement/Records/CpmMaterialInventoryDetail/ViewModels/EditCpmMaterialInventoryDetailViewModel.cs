/*
 * Edit fields for an inventory detail line, which are the create set without InventoryId. An edit
 * therefore posts no inventory id, while the material and the counts can be changed.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Zalvotia.Ics.MaterialManagement.Web.Pages.MaterialManagement.Records.CpmMaterialInventoryDetail.ViewModels
{
    public class EditCpmMaterialInventoryDetailViewModel
    {
        [Display(Name = "CpmMaterialInventoryDetailMaterialId")]
        public Guid MaterialId { get; set; }

        [Display(Name = "CpmMaterialInventoryDetailBeforeCount")]
        public double BeforeCount { get; set; }

        [Display(Name = "CpmMaterialInventoryDetailAfterCount")]
        public double AfterCount { get; set; }

        [Display(Name = "CpmMaterialInventoryDetailCount")]
        public double Count { get; set; }
    }
}
