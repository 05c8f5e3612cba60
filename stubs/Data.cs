// Stand-in for ABP's extra properties (Volo.Abp.Data, Volo.Abp.ObjectExtending).
using System.Collections.Generic;
using Volo.Abp.Data;

namespace Volo.Abp.Data
{
    public interface IHasExtraProperties
    {
        Dictionary<string, object> ExtraProperties { get; }
    }

    public static class HasExtraPropertiesExtensions
    {
        /// <summary>
        /// A key stored with a null value gives null here, while ABP gives defaultValue.
        /// </summary>
        public static object GetProperty(this IHasExtraProperties source, string name, object defaultValue = null)
            => source.ExtraProperties.TryGetValue(name, out var value) ? value : defaultValue;
    }
}

namespace Volo.Abp.ObjectExtending
{
    public class ExtensibleObject : IHasExtraProperties
    {
        public Dictionary<string, object> ExtraProperties { get; } = new();
    }
}
