/*
 * Edit modal for one inventory detail line. GET loads the line by Id and maps it into the edit
 * view model. POST maps that model back into an update DTO and sends it with the same Id, replying
 * 204.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.MaterialManagement.Records;
using Zalvotia.Ics.MaterialManagement.Records.Dtos;
using Zalvotia.Ics.MaterialManagement.Web.Pages.MaterialManagement.Records.CpmMaterialInventoryDetail.ViewModels;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.MaterialManagement.Web.Pages.MaterialManagement.Records.CpmMaterialInventoryDetail
{
    public class EditModalModel : MaterialManagementPageModel
    {
        /// <summary>
        /// SupportsGet is what lets OnGetAsync see the Id, and the hidden field returns it on POST.
        /// </summary>
        [HiddenInput]
        [BindProperty(SupportsGet = true)]
        public Guid Id { get; set; }

        [BindProperty]
        public EditCpmMaterialInventoryDetailViewModel ViewModel { get; set; }

        private readonly ICpmMaterialInventoryDetailAppService _service;
        public EditModalModel(ICpmMaterialInventoryDetailAppService service)
        {
            _service = service;
        }

        public virtual async Task OnGetAsync()
        {
            var dto = await _service.GetAsync(Id);
            ViewModel = ObjectMapper.Map<CpmMaterialInventoryDetailDto, EditCpmMaterialInventoryDetailViewModel>(dto);
        }

        public virtual async Task<IActionResult> OnPostAsync()
        {
            // The edit view model has no InventoryId, so the update carries no inventory id from
            // the form.
            var input = ObjectMapper.Map<EditCpmMaterialInventoryDetailViewModel, UpdateCpmMaterialInventoryDetailDto>(ViewModel);
            await _service.UpdateAsync(Id, input);
            return NoContent();
        }
    }
}
