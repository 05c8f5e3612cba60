/*
 * Common base type for the module's Razor page models, adding nothing to AbpPageModel.
 */
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.MaterialManagement.Web.Pages;

public abstract class MaterialManagementPageModel : AbpPageModel
{
}
