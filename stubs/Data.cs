// Stand-in for the Galralin framework: objects that carry extra properties beside their fixed fields.
using System.Collections.Generic;

namespace Ixtetor.Galralin.Data;

public interface IHasExtraProperties
{
    Dictionary<string, object> ExtraProperties { get; }
}

public static class HasExtraPropertiesExtensions
{
    public static object GetProperty(this IHasExtraProperties source, string name)
    {
        return source.ExtraProperties.TryGetValue(name, out var value) ? value : null;
    }
}
