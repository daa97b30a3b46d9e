// A small replacement of Prism written for this project.
namespace Prism.Ioc;

public interface IContainerRegistry
{
    void Register<TFrom, TTo>(string name) where TTo : TFrom;
    void RegisterSingleton<T>();
    void RegisterInstance<T>(T instance);
}

public interface IContainerProvider
{
    T Resolve<T>();
    T Resolve<T>(string name);
}
