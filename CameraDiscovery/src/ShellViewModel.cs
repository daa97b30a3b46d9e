/*
 * Empty view model that serves as the shell window's DataContext.
 */
using Valvobex.Cronos.Windows.Shell.Dialogs;

internal sealed class ShellViewModel : WindowBehaviourViewModel
{
    public ShellViewModel()
    {
    }
}
