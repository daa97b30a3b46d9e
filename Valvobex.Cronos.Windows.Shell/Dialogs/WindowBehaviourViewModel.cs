/*
 * Commands that minimise or close whichever window is Application.Current.MainWindow when they
 * run, not when they are built, so they act on the window the shell sets.
 */
using System.Windows;
using System.Windows.Input;
using Prism.Commands;

namespace Valvobex.Cronos.Windows.Shell.Dialogs;

/// <summary>Minimise and close for the main window.</summary>
public class WindowBehaviourViewModel
{
    public WindowBehaviourViewModel()
    {
        MinimizeCommand = new DelegateCommand(() => Application.Current.MainWindow.WindowState = WindowState.Minimized);
        CloseCommand = new DelegateCommand(() => Application.Current.MainWindow.Close());
    }

    public ICommand MinimizeCommand { get; }

    public ICommand CloseCommand { get; }
}
