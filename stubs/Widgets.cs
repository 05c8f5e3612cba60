// Stand-in for ABP's widget attribute and bundle contributors (Volo.Abp.AspNetCore.Mvc.UI.Widgets,
// .Bundling), and for the maker's ECharts package, which names the npm echarts file the host serves.
using System;
using System.Collections.Generic;
using Volo.Abp.AspNetCore.Mvc.UI.Bundling;

namespace Volo.Abp.AspNetCore.Mvc.UI.Widgets
{
    [AttributeUsage(AttributeTargets.Class)]
    public class WidgetAttribute : Attribute
    {
        public string[] ScriptFiles { get; set; } = Array.Empty<string>();

        public Type[] ScriptTypes { get; set; } = Array.Empty<Type>();

        public string[] StyleFiles { get; set; } = Array.Empty<string>();
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Bundling
{
    public class BundleConfigurationContext
    {
        public List<string> Files { get; } = new();
    }

    public abstract class BundleContributor
    {
        public abstract void ConfigureBundle(BundleConfigurationContext context);
    }
}

namespace Zalvotia.Abp.AspNetCore.Mvc.UI.Packages.Echarts
{
    public class EchartsHelperScriptContributor : BundleContributor
    {
        public override void ConfigureBundle(BundleConfigurationContext context)
        {
            context.Files.Add("/libs/echarts/dist/echarts.min.js");
        }
    }
}
