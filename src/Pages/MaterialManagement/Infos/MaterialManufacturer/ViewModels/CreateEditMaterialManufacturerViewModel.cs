/*
 * Form model shared by manufacturer create and edit. Name is required, so an empty one fails
 * validation, while Remark is an optional four-row text area. The Display names are looked up in
 * the module's localization resource for the labels.
 */
using System.ComponentModel.DataAnnotations;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.MaterialManagement.Web.Pages.MaterialManagement.Infos.MaterialManufacturer.ViewModels;

/// <summary>
/// Shared by create and edit of a manufacturer.
/// </summary>
public class CreateEditMaterialManufacturerViewModel
{
    [Required]
    [Display(Name = "MaterialManufacturerName")]
    public string Name { get; set; }

    [TextArea(Rows = 4)]
    [Display(Name = "MaterialManufacturerRemark")]
    public string? Remark { get; set; }
}
