using System;
using System.Globalization;
using System.Windows;
using System.Windows.Threading;
using CameraDiscovery;
using Microsoft.Win32;
using Prism.Events;
using Prism.Ioc;
using Valvobex.Cronos.Windows.Shell.Infrastructure.Events;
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

    /// <summary>
    /// The program follows the system's language and formats: when they change, the views re-read
    /// their texts and the camera's settings.
    /// </summary>
    private void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
    {
        if (e.Category != UserPreferenceCategory.Locale)
        {
            return;
        }
        CultureInfo.CurrentCulture.ClearCachedData();
        Dispatcher.Invoke(() => Container.Resolve<IEventAggregator>().GetEvent<LanguageChangedEvent>().Publish(CultureInfo.CurrentCulture));
    }

    private void OnApplicationExit(object sender, ExitEventArgs e)
    {
        Log.Information("Application exiting with code {ExitCode}", e.ApplicationExitCode);
        SystemEvents.UserPreferenceChanged -= OnUserPreferenceChanged;
        Log.CloseAndFlush();
        Dispose();
    }
}
