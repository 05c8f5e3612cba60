/*
 * Create modal for an inventory record. The POST handler maps the bound view model, a record time
 * and a remark, into the shared create/update DTO, hands it to the service and then answers 204.
 * There is no GET handler, so the form first renders with ViewModel unset.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.MaterialManagement.Records;
using Zalvotia.Ics.MaterialManagement.Records.Dtos;
using Zalvotia.Ics.MaterialManagement.Web.Pages.MaterialManagement.Records.CpmMaterialInventory.ViewModels;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using System.ComponentModel.DataAnnotations;

namespace Zalvotia.Ics.MaterialManagement.Web.Pages.MaterialManagement.Records.CpmMaterialInventory
{
    public class CreateModalModel : MaterialManagementPageModel
    {
        /// <summary>
        /// Bound only on POST, and the edit modal uses the same view model type.
        /// </summary>
        [BindProperty]
        public CreateEditCpmMaterialInventoryViewModel ViewModel { get; set; }

        /// <summary>
        /// ExcelFile is never bound from the post (an IFormFile binds by its type unless BindNever
        /// says otherwise) and is not passed to CreateAsync.
        /// </summary>
        [BindNever]
        [Required]
        [Display(Name = "CpmMaterialInventoryExcel")]
        [DataType(DataType.Upload)]
        public IFormFile ExcelFile { get; set; }

        private readonly ICpmMaterialInventoryAppService _service;
        public CreateModalModel(ICpmMaterialInventoryAppService service)
        {
            _service = service;
        }

        public virtual async Task<IActionResult> OnPostAsync()
        {
            var input = ObjectMapper.Map<CreateEditCpmMaterialInventoryViewModel, CreateUpdateCpmMaterialInventoryDto>(ViewModel);
            await _service.CreateAsync(input);
            // A 204 with no body ends the request without rendering the page.
            return NoContent();
        }
    }
}
