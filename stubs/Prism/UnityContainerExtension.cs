// A small replacement of Prism written for this project.
using Prism.Ioc;
using Unity;

namespace Prism.Container.Unity;

/// <summary>Both container faces of Prism over one Unity container.</summary>
internal sealed class UnityContainerExtension(IUnityContainer instance) : IContainerRegistry, IContainerProvider
{
    public IUnityContainer Instance { get; } = instance;

    public void Register<TFrom, TTo>(string name) where TTo : TFrom => Instance.RegisterType<TFrom, TTo>(name);
    public void RegisterSingleton<T>() => Instance.RegisterSingleton<T>();
    public void RegisterInstance<T>(T instance) => Instance.RegisterInstance(instance);
    public T Resolve<T>() => Instance.Resolve<T>();
    public T Resolve<T>(string name) => Instance.Resolve<T>(name);
}

public static class PrismIocExtensions
{
    public static IUnityContainer GetContainer(this IContainerRegistry containerRegistry) =>
        ((UnityContainerExtension)containerRegistry).Instance;
}
