/*
 * Filter form for the material list, with code, name and model text fields and a supplier
 * drop-down. Every field is nullable, so a blank field binds as null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Zalvotia.Ics.MaterialManagement.Infos;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.MaterialManagement.Web.Pages.MaterialManagement.Materials.CpmMaterial.ViewModels
{
    public class CpmComponentFilterViewModel
    {
        [FormControlSize(AbpFormControlSize.Small)]
        [Display(Name = "CpmMaterialCode")]
        public string? Code { get; set; }

        [FormControlSize(AbpFormControlSize.Small)]
        [Display(Name = "CpmMaterialName")]
        public string? Name { get; set; }

        [FormControlSize(AbpFormControlSize.Small)]
        [Display(Name = "CpmMaterialModel")]
        public string? Model { get; set; }

        /// <summary>
        /// The options come from a SupplierList property on the page model that renders this form,
        /// so that page has to supply it.
        /// </summary>
        [SelectItems("SupplierList")]
        [Display(Name = "CpmMaterialSupplierId")]
        public Guid? SupplierId { get; set; }       
    }
}
