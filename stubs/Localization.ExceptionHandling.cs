// Stand-in for the Galralin framework: which localization resource holds the texts of an error-code namespace.
using System;
using System.Collections.Generic;

namespace Ixtetor.Galralin.Localization.ExceptionHandling;

public class GalralinExceptionLocalizationOptions
{
    public Dictionary<string, Type> ErrorCodeNamespaceMappings { get; } = new Dictionary<string, Type>();

    public void MapCodeNamespace(string errorCodeNamespace, Type type)
    {
        ErrorCodeNamespaceMappings[errorCodeNamespace] = type;
    }
}
