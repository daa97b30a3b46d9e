using System.Windows.Controls;
using Serilog;

namespace SelraTra.Module.FireCamConfigurator.Views;

public partial class CameraConfigurationView : UserControl
{
    private readonly ILogger _logger;
    
    private CameraConfigurationView()
    {
        InitializeComponent();
    }
    
    /// <summary>
    /// this() loads the XAML first; a null logger throws at the log call.
    /// </summary>
    public CameraConfigurationView(ILogger logger) : this()
    {
        _logger = logger;
        _logger.Information("Create Camera Configuration View");
    }
}
