using System;
using System.Windows;
using System.Windows.Threading;
using CameraDiscovery;
using Serilog;

/// <summary>
/// The shell application's window, clean-up and last-chance logging.
/// </summary>
public sealed partial class ShellApplication
{
    /// <summary>
    /// The main window, made by CreateShell.
    /// </summary>
    public DiscoveryWindow ShellWindow
    {
        get => _shellWindow;
        private set => _shellWindow = value;
    }

    private void Dispose(bool disposing)
    {
        if (disposing)
        {
            _singleInstanceMutex?.Dispose();
            _singleInstanceMutex = null;
            _moduleContainer.Dispose();
        }
    }

    private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        Log.Fatal(e.ExceptionObject as Exception, "Unhandled exception: {Exception}", e.ExceptionObject);
        Log.CloseAndFlush();
    }

    private void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
    {
        Log.Error(e.Exception, "Unhandled exception on the UI thread: {Exception}", e.Exception);
    }

    private void OnApplicationExit(object sender, ExitEventArgs e)
    {
        Log.Information("Application exiting with code {ExitCode}", e.ApplicationExitCode);
        Log.CloseAndFlush();
        Dispose();
    }
}
