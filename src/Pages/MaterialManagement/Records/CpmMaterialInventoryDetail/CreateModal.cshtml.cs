/*
 * Create modal for one inventory detail line. POST maps the bound view model, with its inventory
 * and material ids and three counts, into a create DTO, passes it to the service and answers 204.
 * No GET handler exists, so the form opens with ViewModel unset.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.MaterialManagement.Records;
using Zalvotia.Ics.MaterialManagement.Records.Dtos;
using Zalvotia.Ics.MaterialManagement.Web.Pages.MaterialManagement.Records.CpmMaterialInventoryDetail.ViewModels;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.MaterialManagement.Web.Pages.MaterialManagement.Records.CpmMaterialInventoryDetail
{
    public class CreateModalModel : MaterialManagementPageModel
    {
        [BindProperty]
        public CreateCpmMaterialInventoryDetailViewModel ViewModel { get; set; }

        private readonly ICpmMaterialInventoryDetailAppService _service;
        public CreateModalModel(ICpmMaterialInventoryDetailAppService service)
        {
            _service = service;
        }

        public virtual async Task<IActionResult> OnPostAsync()
        {
            var input = ObjectMapper.Map<CreateCpmMaterialInventoryDetailViewModel, CreateCpmMaterialInventoryDetailDto>(ViewModel);
            await _service.CreateAsync(input);
            return NoContent();
        }
    }
}
