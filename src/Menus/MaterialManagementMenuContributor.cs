/*
 * Adds a material management group to the application's main menu. Each entry is added only if the
 * current user holds the permission with the same name as the entry. The group itself is attached
 * only when at least one entry survives those checks. Entries appear in the order they are
 * checked, and each points to a fixed page path.
 */
using System.Threading.Tasks;
using Zalvotia.Ics.MaterialManagement.Localization;
using Volo.Abp.UI.Navigation;

namespace Zalvotia.Ics.MaterialManagement.Web.Menus
{
    public class MaterialManagementMenuContributor : IMenuContributor
    {
        public async Task ConfigureMenuAsync(MenuConfigurationContext context)
        {
            // Any menu not named "Main" is left untouched by this contributor.
            if (context.Menu.Name == "Main")
            {
                await ConfigureMainMenuAsync(context);
            }
        }

        private async Task ConfigureMainMenuAsync(MenuConfigurationContext context)
        {
            var l = context.GetLocalizer<MaterialManagementResource>();
            // The group is created first and filled entry by entry, so its final contents depend
            // on the permission checks below.
            var group = new ApplicationMenuItem("MaterialManagement", l["Menu:MaterialManagement"]);

            #region 测料管理

            #region 物料记录

            // The permission name doubles as the menu item name. A denied permission simply leaves
            // that entry out, and the checks that follow still run.
            if (await context.IsGrantedAsync("MaterialManagement.MaterialRecord"))
            {
                group.AddItem(new ApplicationMenuItem("MaterialManagement.MaterialRecord", l["Menu:MaterialRecord"], "/MaterialManagement/Records/MaterialRecord"));
            }

            #endregion

            #region 物料记录清单

            if (await context.IsGrantedAsync("MaterialManagement.MaterialRecordCheck"))
            {
                group.AddItem(new ApplicationMenuItem("MaterialManagement.MaterialRecordCheck", l["Menu:MaterialRecordCheck"], "/MaterialManagement/Records/MaterialRecordCheck"));
            }

            #endregion

            #region 物料收尾记录

            if (await context.IsGrantedAsync("MaterialManagement.MaterialRecordClose"))
            {
                group.AddItem(new ApplicationMenuItem("MaterialManagement.MaterialRecordClose", l["Menu:MaterialRecordClose"], "/MaterialManagement/Records/MaterialRecordClose"));
            }

            #endregion

            #region 物料消耗记录

            if (await context.IsGrantedAsync("MaterialManagement.MaterialConsumeRecord"))
            {
                // This entry points to a page under /Cpm instead of /MaterialManagement, while its
                // visibility is still controlled by a MaterialManagement permission.
                group.AddItem(new ApplicationMenuItem("MaterialManagement.MaterialConsumeRecord", l["Menu:MaterialConsumeRecord"], "/Cpm/Materials/CpmMaterialConsumeRecord"));
            }

            #endregion

            #region 物料数据查询

            if (await context.IsGrantedAsync("MaterialManagement.MaterialQuery"))
            {
                group.AddItem(new ApplicationMenuItem("MaterialManagement.MaterialQuery", l["Menu:MaterialQuery"], "/MaterialManagement/Records/MaterialQuery"));
            }
            #endregion

            #region 物料包数报警记录

            if (await context.IsGrantedAsync("MaterialManagement.MaterialCountAlarmRecord"))
            {
                group.AddItem(new ApplicationMenuItem("MaterialManagement.MaterialCountAlarmRecord", l["Menu:MaterialCountAlarmRecord"], "/MaterialManagement/Records/MaterialCountAlarmRecord"));
            }
            #endregion

            #region 物料供应商管理

            if (await context.IsGrantedAsync("MaterialManagement.MaterialSupplier"))
            {
                group.AddItem(new ApplicationMenuItem("MaterialManagement.MaterialSupplier", l["Menu:MaterialSupplier"], "/MaterialManagement/Infos/MaterialSupplier"));
            }
            #endregion

            #region 物料生产厂家管理

            if (await context.IsGrantedAsync("MaterialManagement.MaterialManufacturer"))
            {
                group.AddItem(new ApplicationMenuItem("MaterialManagement.MaterialManufacturer", l["Menu:MaterialManufacturer"], "/MaterialManagement/Infos/MaterialManufacturer"));
            }
            #endregion

            #region 物料基础数据配置管理

            if (await context.IsGrantedAsync("MaterialManagement.MaterialInfo"))
            {
                group.AddItem(new ApplicationMenuItem("MaterialManagement.MaterialInfo", l["Menu:MaterialInfo"], "/MaterialManagement/Infos/MaterialInfo"));
            }
            #endregion

            #region 库存明细

            if (await context.IsGrantedAsync("MaterialManagement.MaterialInventoryDetail"))
            {
                // The page path uses a CpmMaterialInventoryDetail segment, although the menu item
                // name and the permission both use MaterialInventoryDetail.
                group.AddItem(new ApplicationMenuItem("MaterialManagement.MaterialInventoryDetail", l["Menu:MaterialInventoryDetail"], "/MaterialManagement/Records/CpmMaterialInventoryDetail"));
            }
            #endregion
            #endregion

            // If the user holds none of the permissions, nothing is added, so no empty group
            // heading appears.
            if (group.Items.Count > 0)
            {
                context.Menu.AddItem(group);
            }
        }
    }
}
