// Stand-in for the Galralin framework: the markers that GalralinModuleLoader registers classes by.
using System;

namespace Ixtetor.Galralin.DependencyInjection;

public interface ITransientDependency
{
}

public interface ISingletonDependency
{
}

[AttributeUsage(AttributeTargets.Class)]
public class DependencyAttribute : Attribute
{
    /// <summary>
    /// Registers the class only for services that have no registration yet.
    /// </summary>
    public bool TryRegister { get; set; }
}
