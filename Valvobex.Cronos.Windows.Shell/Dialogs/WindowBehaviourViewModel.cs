using System.Windows;
using System.Windows.Input;
using Prism.Commands;

namespace Valvobex.Cronos.Windows.Shell.Dialogs;

/// <summary>Minimise and close for a window: the one passed as parameter, else the active one.</summary>
public class WindowBehaviourViewModel
{
    public WindowBehaviourViewModel()
    {
        MinimizeCommand = new DelegateCommand<object>(parameter => Target(parameter).WindowState = WindowState.Minimized);
        CloseCommand = new DelegateCommand<object>(parameter => Target(parameter).Close());
    }

    public ICommand MinimizeCommand { get; }

    public ICommand CloseCommand { get; }

    private static Window Target(object parameter) =>
        parameter as Window
        ?? Application.Current.Windows.OfType<Window>().FirstOrDefault(window => window.IsActive)
        ?? Application.Current.MainWindow;
}
