/*
 * Code-behind for the general-settings tab: it sets the tab's size group and style, and updates
 * its header whenever the shell announces a language change.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Valvobex.Cronos.Windows.Shell.Infrastructure.Events;
using Valvobex.Cronos.Windows.Shell.Infrastructure.Localization;
using Prism.Events;
using Serilog;
using Unity;

namespace SelraTra.Module.FireCamConfigurator.Views;

public partial class GeneralSettingsTabItem : TabItem
{
    /// <summary>
    /// Registered with a null default; the public constructor sets it to OptionsGroup.
    /// </summary>
    public static DependencyProperty SharedSizeGroupProperty = DependencyProperty.Register(
        "SharedSizeGroup",
        typeof(string),
        typeof(GeneralSettingsTabItem),
        new FrameworkPropertyMetadata(null));

    public string SharedSizeGroup
    {
        get => (string)GetValue(SharedSizeGroupProperty);
        set => SetValue(SharedSizeGroupProperty, value);
    }
    
    private readonly ILogger logger;
    
    /// <summary>
    /// Chained by the public constructor so the XAML is loaded before the group, style and event
    /// subscription are applied.
    /// </summary>
    private GeneralSettingsTabItem()
        => InitializeComponent();

    public GeneralSettingsTabItem(
        IEventAggregator eventAggregator,
        IUnityContainer container,
        ILogger logger) : this()
    {
        this.logger = logger;
        
        this.SharedSizeGroup = "OptionsGroup";
        // FindResource throws if the key is missing; the as-cast leaves Style null if the resource
        // is not a Style.
        this.Style = FindResource("MainTabItemStyle") as Style;
        eventAggregator.GetEvent<LanguageChangedEvent>().Subscribe(HandleLanguageChanged);
        
        this.logger.Information($"{nameof(GeneralSettingsTabItem)} constructed");
    }

    private void HandleLanguageChanged(object language)
    {
        logger.Information($"{nameof(HandleLanguageChanged)} {language}");
        // Re-reads the header text from the current localization; the language argument is only
        // logged.
        Header = LocText.GetString("General_Settings");
    }
}
