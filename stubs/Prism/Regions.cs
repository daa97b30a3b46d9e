// A small replacement of Prism written for this project.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Prism.Ioc;

[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Navigation.Regions")]

namespace Prism.Navigation.Regions;

public interface IRegionManager
{
    IReadOnlyDictionary<string, IRegion> Regions { get; }
}

public interface IRegion
{
    ReadOnlyCollection<object> Views { get; }
    void Add(object view, string name);
    void Remove(object view);
    object GetView(string name);
}

/// <summary>
/// Holds the application's regions. Setting RegionManager.RegionName on a ContentControl or an
/// ItemsControl (TabControl) makes it a region of that name.
/// </summary>
public sealed class RegionManager : IRegionManager
{
    public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
        "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, OnRegionNameChanged));

    // The application's manager: made before the shell, so every region host finds it.
    private static RegionManager current;

    private readonly Dictionary<string, IRegion> regions = new();
    private readonly Dictionary<string, List<Func<object>>> registeredViews = new();

    internal RegionManager(IContainerProvider container)
    {
        Container = container;
        current = this;
    }

    internal IContainerProvider Container { get; }

    public IReadOnlyDictionary<string, IRegion> Regions => regions;

    public static string GetRegionName(DependencyObject target) => (string)target.GetValue(RegionNameProperty);

    public static void SetRegionName(DependencyObject target, string value) => target.SetValue(RegionNameProperty, value);

    /// <summary>Adds the view now if the region exists, and to the region each time it is created.</summary>
    internal void RegisterView(string regionName, Func<object> createView)
    {
        if (!registeredViews.TryGetValue(regionName, out var views))
        {
            registeredViews[regionName] = views = new();
        }
        views.Add(createView);
        if (regions.TryGetValue(regionName, out var region))
        {
            region.Add(createView(), null);
        }
    }

    private static void OnRegionNameChanged(DependencyObject target, DependencyPropertyChangedEventArgs e) =>
        current.CreateRegion(target);

    private void CreateRegion(DependencyObject host)
    {
        var name = GetRegionName(host);
        var region = new Region(host);
        regions[name] = region;
        if (registeredViews.TryGetValue(name, out var views))
        {
            views.ForEach(createView => region.Add(createView(), null));
        }
    }
}

public static class RegionManagerExtensions
{
    /// <summary>The view is resolved from the container and added to the region when it exists.</summary>
    public static IRegionManager RegisterViewWithRegion<T>(this IRegionManager regionManager, string regionName)
    {
        var manager = (RegionManager)regionManager;
        manager.RegisterView(regionName, () => manager.Container.Resolve<T>());
        return regionManager;
    }
}

/// <summary>An ItemsControl shows every view; a ContentControl shows the last one added.</summary>
internal sealed class Region : IRegion
{
    private readonly DependencyObject host;
    private readonly List<object> views = new();
    private readonly List<string> names = new();

    public Region(DependencyObject host)
    {
        this.host = host;
        Views = views.AsReadOnly();
    }

    public ReadOnlyCollection<object> Views { get; }

    public void Add(object view, string name)
    {
        views.Add(view);
        names.Add(name);
        if (host is ItemsControl items) items.Items.Add(view);
        else if (host is ContentControl content) content.Content = view;
    }

    public void Remove(object view)
    {
        var index = views.IndexOf(view);
        if (index < 0)
        {
            return;
        }
        views.RemoveAt(index);
        names.RemoveAt(index);
        if (host is ItemsControl items) items.Items.Remove(view);
        else if (host is ContentControl content) content.Content = views.LastOrDefault();
    }

    public object GetView(string name)
    {
        var index = names.IndexOf(name);
        return index < 0 ? null : views[index];
    }
}
