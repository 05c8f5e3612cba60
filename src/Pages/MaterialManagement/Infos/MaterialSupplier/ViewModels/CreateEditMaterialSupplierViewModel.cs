/*
 * Form model shared by supplier create and edit: a required name and an optional remark shown as a
 * four-row text area.
 */
using System.ComponentModel.DataAnnotations;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.MaterialManagement.Web.Pages.MaterialManagement.Infos.MaterialSupplier.ViewModels
{
    public class CreateEditMaterialSupplierViewModel
    {
        [Required]
        [Display(Name = "MaterialSupplierName")]
        public string Name { get; set; }

        [TextArea(Rows = 4)]
        [Display(Name = "MaterialSupplierRemark")]
        public string? Remark { get; set; }
    }
}
