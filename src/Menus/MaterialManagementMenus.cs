/*
 * Holds the menu name constants for the material management module, each built from Prefix, a dot
 * and a section name, so CpmMaterial comes out as MaterialManagement.CpmMaterial.
 */
namespace Zalvotia.Ics.MaterialManagement.Web.Menus
{
    public class MaterialManagementMenus
    {
        /// <summary>
        /// These are const, so code that uses them copies the values when it is compiled, and
        /// changing Prefix needs a rebuild of every caller.
        /// </summary>
        public const string Prefix = "MaterialManagement";
        public const string CpmMaterial = Prefix + ".CpmMaterial";
        public const string CpmMaterialRecord = Prefix + ".CpmMaterialRecord";
        public const string CpmMaterialRecordCheck = Prefix + ".CpmMaterialRecordCheck";
        public const string CpmMaterialConsumeRecord = Prefix + ".CpmMaterialConsumeRecord";
        public const string CpmRecordPlan = Prefix + ".CpmRecordPlan";
        public const string CpmMaterialQuery = Prefix + ".CpmMaterialQuery";
        public const string MaterialSupplier = Prefix + ".MaterialSupplier";
        public const string CpmMaterialInventory = Prefix + ".CpmMaterialInventory"; //物料盘点
        public const string CpmMaterialInventoryDetail = Prefix + ".CpmMaterialInventoryDetail";
    }
}
