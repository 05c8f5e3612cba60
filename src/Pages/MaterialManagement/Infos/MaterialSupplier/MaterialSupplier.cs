/*
 * Provides the Razor page models for editing and listing material suppliers. The edit modal loads
 * a supplier by id on GET and shows it as a form. On POST it maps the form back to the
 * create/update DTO, saves it through the supplier service and replies with 204 No Content. The
 * list page exposes a small filter model.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Zalvotia.Ics.MaterialManagement.Infos;
using Zalvotia.Ics.MaterialManagement.Infos.Dtos;
using Zalvotia.Ics.MaterialManagement.Web.Pages.MaterialManagement.Infos.MaterialSupplier.ViewModels;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.MaterialManagement.Web.Pages.MaterialManagement.Infos.MaterialSupplier;

#region EditModalModel

public class EditModalModel : MaterialManagementPageModel
{
    #region 字段，属性

    private readonly IMaterialSupplierAppService _service;


    /// <summary>
    /// Taken from the query string when the modal opens and from the hidden field when the form is
    /// posted.
    /// </summary>
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    [BindProperty]
    public CreateEditMaterialSupplierViewModel ViewModel { get; set; }

    #endregion

    #region 构造函数

    public EditModalModel(IMaterialSupplierAppService service)
    {
        _service = service;
    }

    #endregion

    #region OnGetAsync

    public virtual async Task OnGetAsync()
    {
        var dto = await _service.GetAsync(this.Id);
        // The service DTO is mapped into the form view model so the fields show the stored values.
        this.ViewModel = this.ObjectMapper.Map<MaterialSupplierDto, CreateEditMaterialSupplierViewModel>(dto);
    }

    #endregion

    #region OnPostAsync

    public virtual async Task<IActionResult> OnPostAsync()
    {
        // Sends the posted values as an update to the record identified by Id.
        var input = this.ObjectMapper.Map<CreateEditMaterialSupplierViewModel, CreateUpdateMaterialSupplierDto>(this.ViewModel);
        await _service.UpdateAsync(this.Id, input);
        return this.NoContent();
    }

    #endregion
}

#endregion

#region IndexModel
public class IndexModel : MaterialManagementPageModel
{
    #region 过滤器


    /// <summary>
    /// Has no BindProperty attribute, so request values never fill it, and it stays null during
    /// OnGetAsync.
    /// </summary>
    public MaterialSupplierFilterInput MaterialSupplierFilter { get; set; }

    #endregion

    public virtual async Task OnGetAsync()
    {
        await Task.CompletedTask;
    }

}

public class MaterialSupplierFilterInput
{
    /// <summary>
    /// The filter field renders as a small form control. Its label comes from the display name
    /// "MaterialSupplierName".
    /// </summary>
    [FormControlSize(AbpFormControlSize.Small)]
    [Display(Name = "MaterialSupplierName")]
    public string Name { get; set; }
}
#endregion
