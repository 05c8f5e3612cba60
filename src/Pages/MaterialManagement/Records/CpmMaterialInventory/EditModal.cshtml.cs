/*
 * Edit modal for an inventory record. GET loads the record by Id into the view model. POST maps
 * the edited view model into the same DTO type the create modal uses, updates the record with that
 * Id and returns 204.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.MaterialManagement.Records;
using Zalvotia.Ics.MaterialManagement.Records.Dtos;
using Zalvotia.Ics.MaterialManagement.Web.Pages.MaterialManagement.Records.CpmMaterialInventory.ViewModels;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.MaterialManagement.Web.Pages.MaterialManagement.Records.CpmMaterialInventory
{
    public class EditModalModel : MaterialManagementPageModel
    {
        /// <summary>
        /// Bound on GET as well as POST and written to a hidden field, so the Id read when loading
        /// is the same one posted back for the update.
        /// </summary>
        [HiddenInput]
        [BindProperty(SupportsGet = true)]
        public Guid Id { get; set; }

        [BindProperty]
        public CreateEditCpmMaterialInventoryViewModel ViewModel { get; set; }

        private readonly ICpmMaterialInventoryAppService _service;
        public EditModalModel(ICpmMaterialInventoryAppService service)
        {
            _service = service;
        }

        public virtual async Task OnGetAsync()
        {
            var dto = await _service.GetAsync(Id);
            ViewModel = ObjectMapper.Map<CpmMaterialInventoryDto, CreateEditCpmMaterialInventoryViewModel>(dto);
        }

        public virtual async Task<IActionResult> OnPostAsync()
        {
            var input = ObjectMapper.Map<CreateEditCpmMaterialInventoryViewModel, CreateUpdateCpmMaterialInventoryDto>(ViewModel);
            await _service.UpdateAsync(Id, input);
            return NoContent();
        }
    }
}
