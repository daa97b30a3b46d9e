using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using SelraTra.Common.Camera;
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

    /// <summary>
    /// Waits for the latest Device's connection, for the delay and then the timeout. True once it is
    /// connected; false when it failed, timed out or was cancelled.
    /// </summary>
    public async Task<bool> ShowSpinner(int delaySeconds, int timeoutMs, CancellationToken cancellationToken)
    {
        try
        {
            return await Device.LastConnection.WaitAsync(TimeSpan.FromSeconds(delaySeconds) + TimeSpan.FromMilliseconds(timeoutMs), cancellationToken);
        }
        catch (Exception ex)
        {
            _logger.Information($"{nameof(ShowSpinner)}: not connected ({ex.GetType().Name})");
            return false;
        }
    }
}
