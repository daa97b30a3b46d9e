// A small replacement of Prism written for this project.
using Prism.Ioc;

namespace Prism.Modularity;

public interface IModule
{
    void RegisterTypes(IContainerRegistry containerRegistry);
    void OnInitialized(IContainerProvider containerProvider);
}

public interface IModuleCatalog
{
    /// <summary>The module types, loaded by name when read.</summary>
    IEnumerable<Type> Modules { get; }
}

public class ModuleCatalog : IModuleCatalog
{
    private readonly List<string> moduleTypes = new();

    public IEnumerable<Type> Modules => moduleTypes.Select(name => Type.GetType(name, throwOnError: true));

    /// <summary>Adds a module by its assembly-qualified type name.</summary>
    public ModuleCatalog AddModule(string moduleType)
    {
        moduleTypes.Add(moduleType);
        return this;
    }
}

[AttributeUsage(AttributeTargets.Class)]
public sealed class ModuleAttribute : Attribute
{
    public string ModuleName { get; set; }
}
