/*
 * Edit modal for one consume record. The GET handler loads the record by Id and maps it into the
 * view model for the form. The POST handler maps the posted view model back to an update DTO and
 * sends it with the same Id.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.MaterialManagement.Materials;
using Zalvotia.Ics.MaterialManagement.Materials.Dtos;
using Zalvotia.Ics.MaterialManagement.Web.Pages.Cpm.Materials.CpmMaterialConsumeRecord.ViewModels;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.MaterialManagement.Web.Pages.Cpm.Materials.CpmMaterialConsumeRecord
{
    public class EditModalModel : MaterialManagementPageModel
    {
        private readonly ICpmMaterialConsumeRecordAppService _service;

        /// <summary>
        /// SupportsGet lets Id bind on the GET request as well, and without it OnGetAsync would ask
        /// for Guid.Empty. The hidden field carries Id back on POST.
        /// </summary>
        [HiddenInput]
        [BindProperty(SupportsGet = true)]
        public Guid Id { get; set; }

        [BindProperty]
        public EditCpmMaterialConsumeRecordViewModel ViewModel { get; set; }

        public EditModalModel(ICpmMaterialConsumeRecordAppService service)
        {
            _service = service;
        }

        public virtual async Task OnGetAsync()
        {
            var dto = await _service.GetAsync(Id);
            ViewModel = ObjectMapper.Map<CpmMaterialConsumeRecordDto, EditCpmMaterialConsumeRecordViewModel>(dto);
        }

        public virtual async Task<IActionResult> OnPostAsync()
        {
            var input = ObjectMapper.Map<EditCpmMaterialConsumeRecordViewModel, UpdateCpmMaterialConsumeRecordDto>(ViewModel);
            await _service.UpdateAsync(Id, input);
            // Replies 204 with no body rather than rendering the page again.
            return NoContent();
        }
    }
}
