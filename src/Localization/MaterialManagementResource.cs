namespace Zalvotia.Ics.MaterialManagement.Localization;

/// <summary>
/// The module's localization resource; its English texts are in MaterialManagementResource.resx.
/// </summary>
public class MaterialManagementResource
{
}
