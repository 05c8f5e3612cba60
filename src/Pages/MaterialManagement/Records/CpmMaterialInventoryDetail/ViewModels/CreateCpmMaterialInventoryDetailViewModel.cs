/*
 * Fields for a new inventory detail line: the inventory and material it belongs to, and three
 * double counts for before, after and count. None of them is marked required, and this type does
 * not check the counts against each other.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Zalvotia.Ics.MaterialManagement.Web.Pages.MaterialManagement.Records.CpmMaterialInventoryDetail.ViewModels
{
    public class CreateCpmMaterialInventoryDetailViewModel
    {
        [Display(Name = "CpmMaterialInventoryDetailInventoryId")]
        public Guid InventoryId { get; set; }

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
