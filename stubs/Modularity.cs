// Stand-in for the Galralin framework: modules and the host's loading of them into an IServiceCollection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Ixtetor.Galralin.DependencyInjection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Ixtetor.Galralin.Modularity;

public abstract class GalralinModule
{
    private ServiceConfigurationContext _context;

    public virtual void ConfigureServices(ServiceConfigurationContext context)
    {
    }

    protected void Configure<TOptions>(IConfiguration configuration)
        where TOptions : class
    {
        _context.Services.Configure<TOptions>(configuration);
    }

    protected void Configure<TOptions>(Action<TOptions> configureOptions)
        where TOptions : class
    {
        _context.Services.Configure(configureOptions);
    }

    internal void ConfigureServicesIn(ServiceConfigurationContext context)
    {
        _context = context;
        ConfigureServices(context);
    }
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class DependsOnAttribute : Attribute
{
    public Type[] DependedTypes { get; }

    public DependsOnAttribute(params Type[] dependedTypes)
    {
        DependedTypes = dependedTypes;
    }
}

public class ServiceConfigurationContext
{
    public IServiceCollection Services { get; }

    public ServiceConfigurationContext(IServiceCollection services)
    {
        Services = services;
    }
}

public static class GalralinModuleLoader
{
    /// <summary>
    /// Loads the startup module and its [DependsOn] modules, dependencies first: registers the
    /// marked classes of their assemblies, then calls each module's ConfigureServices.
    /// </summary>
    public static IServiceCollection AddGalralinModule<TStartupModule>(this IServiceCollection services)
        where TStartupModule : GalralinModule
    {
        var modules = new List<GalralinModule>();
        AddWithDependencies(typeof(TStartupModule), modules);

        foreach (var assembly in modules.Select(module => module.GetType().Assembly).Distinct())
        {
            RegisterDependencies(services, assembly);
        }

        var context = new ServiceConfigurationContext(services);
        foreach (var module in modules)
        {
            module.ConfigureServicesIn(context);
        }
        return services;
    }

    public static IConfiguration GetConfiguration(this IServiceCollection services)
    {
        var configuration = services.LastOrDefault(d => d.ServiceType == typeof(IConfiguration))?.ImplementationInstance;
        return (IConfiguration)configuration ?? throw new GalralinException("No IConfiguration instance is registered.");
    }

    private static void AddWithDependencies(Type moduleType, List<GalralinModule> modules)
    {
        if (modules.Any(module => module.GetType() == moduleType))
        {
            return;
        }
        foreach (var dependency in moduleType.GetCustomAttributes<DependsOnAttribute>().SelectMany(a => a.DependedTypes))
        {
            AddWithDependencies(dependency, modules);
        }
        modules.Add((GalralinModule)Activator.CreateInstance(moduleType));
    }

    private static void RegisterDependencies(IServiceCollection services, Assembly assembly)
    {
        foreach (var type in assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract))
        {
            ServiceLifetime lifetime;
            if (typeof(ISingletonDependency).IsAssignableFrom(type))
            {
                lifetime = ServiceLifetime.Singleton;
            }
            else if (typeof(ITransientDependency).IsAssignableFrom(type))
            {
                lifetime = ServiceLifetime.Transient;
            }
            else
            {
                continue;
            }

            var tryRegister = type.GetCustomAttribute<DependencyAttribute>()?.TryRegister == true;
            foreach (var serviceType in type.GetInterfaces().Where(i => i != typeof(ISingletonDependency) && i != typeof(ITransientDependency)))
            {
                var descriptor = ServiceDescriptor.Describe(serviceType, type, lifetime);
                if (tryRegister)
                {
                    services.TryAdd(descriptor);
                }
                else
                {
                    services.Add(descriptor);
                }
            }
        }
    }
}
