/*
 * Provides the Razor page models for creating, editing and listing material manufacturers. The
 * create and edit modals bind a view model from the posted form and map it to the create/update
 * DTO. They then call the manufacturer service and answer with 204 No Content. The edit modal also
 * loads the existing record on GET to fill the form first.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.MaterialManagement.Infos;
using Zalvotia.Ics.MaterialManagement.Infos.Dtos;
using Zalvotia.Ics.MaterialManagement.Web.Pages.MaterialManagement.Infos.MaterialManufacturer.ViewModels;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.MaterialManagement.Web.Pages.MaterialManagement.Infos.MaterialManufacturer;

#region CreateModalModel

public class CreateModalModel : MaterialManagementPageModel
{
    #region 字段，属性

    private readonly IMaterialManufacturerAppService _service;

    /// <summary>
    /// Filled from the posted form fields on POST. It stays null during GET.
    /// </summary>
    [BindProperty]
    public CreateEditMaterialManufacturerViewModel ViewModel { get; set; }

    #endregion

    #region 构造函数

    public CreateModalModel(IMaterialManufacturerAppService service)
    {
        _service = service;
    }

    #endregion


    #region OnPostAsync

    /// <summary>
    /// Maps the bound form to the DTO and creates the record. Any error thrown by the service
    /// propagates instead of the empty 204 reply.
    /// </summary>
    public virtual async Task<IActionResult> OnPostAsync()
    {
        var input = this.ObjectMapper.Map<CreateEditMaterialManufacturerViewModel, CreateUpdateMaterialManufacturerDto>(this.ViewModel);
        await _service.CreateAsync(input);
        return this.NoContent();
    }

    #endregion
}

#endregion

#region EditModalModel

public class EditModalModel : MaterialManagementPageModel
{
    #region 字段，属性

    private readonly IMaterialManufacturerAppService _service;


    /// <summary>
    /// Binding on GET lets the id come from the query string when the modal opens. The hidden input
    /// sends the same id back with the form on POST.
    /// </summary>
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    [BindProperty]
    public CreateEditMaterialManufacturerViewModel ViewModel { get; set; }

    #endregion

    #region 构造函数

    public EditModalModel(IMaterialManufacturerAppService service)
    {
        _service = service;
    }

    #endregion

    #region OnGetAsync

    public virtual async Task OnGetAsync()
    {
        // Loads the record with the bound id and maps it into ViewModel so the modal form opens
        // pre-filled.
        var dto = await _service.GetAsync(this.Id);
        this.ViewModel = this.ObjectMapper.Map<MaterialManufacturerDto, CreateEditMaterialManufacturerViewModel>(dto);
    }

    #endregion

    #region OnPostAsync

    public virtual async Task<IActionResult> OnPostAsync()
    {
        var input = this.ObjectMapper.Map<CreateEditMaterialManufacturerViewModel, CreateUpdateMaterialManufacturerDto>(this.ViewModel);
        // Updates the record whose id came back through the hidden field, using the mapped form
        // values.
        await _service.UpdateAsync(this.Id, input);
        return this.NoContent();
    }

    #endregion
}

#endregion

#region IndexModel
/// <summary>
/// The handler does no work, so the list page renders without any data loaded on the server.
/// </summary>
public class IndexModel : MaterialManagementPageModel
{

    public virtual async Task OnGetAsync()
    {
        await Task.CompletedTask;
    }

}
#endregion
