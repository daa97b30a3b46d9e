/*
 * Tab item whose header follows the UI language; each published LanguageChangedEvent re-reads the
 * localized header.
 */
using System.Windows;
using System.Windows.Controls;
using Valvobex.Cronos.Windows.Shell.Infrastructure.Events;
using Valvobex.Cronos.Windows.Shell.Infrastructure.Localization;
using Prism.Events;
using Serilog;

namespace SelraTra.Module.FireCamConfigurator.Views;

public partial class UserInterfaceTabItem : TabItem
{
    private readonly ILogger logger;

    /// <summary>
    /// The public constructor chains here, so the XAML is loaded before the style and the
    /// subscription are set.
    /// </summary>
    private UserInterfaceTabItem()
        => InitializeComponent();

    public UserInterfaceTabItem(IEventAggregator eventAggregator, ILogger logger) : this()
    {
        this.logger = logger;
        this.Style = FindResource("MainTabItemStyle") as Style;
        eventAggregator.GetEvent<LanguageChangedEvent>().Subscribe(HandleLanguageChanged);

        this.logger.Information($"{nameof(UserInterfaceTabItem)} constructed");
    }

    private void HandleLanguageChanged(object language)
    {
        logger.Information($"{nameof(HandleLanguageChanged)} {language}");
        // The header is re-read from the localized texts for each published culture; the culture
        // argument is only logged.
        Header = LocText.GetString("User_Interface");
    }
}
