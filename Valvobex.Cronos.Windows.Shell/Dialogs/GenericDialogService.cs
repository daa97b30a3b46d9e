using System.Windows;
using System.Windows.Controls;

namespace Valvobex.Cronos.Windows.Shell.Dialogs;

public class GenericDialogService
{
    /// <summary>
    /// A dialog hosting the content. isBusy: no buttons and no title bar, closed by code. isOwned:
    /// owned by and centred over the main window. askYesNo: Yes and No instead of OK. isWarning
    /// changes nothing here.
    /// </summary>
    public GenericDialog Create(string title, UserControl content, bool isWarning, bool isBusy, bool isOwned, bool askYesNo, int width, int height)
    {
        var viewModel = new GenericDialogViewModel
        {
            Title = title,
            Content = content,
            ShowYesNo = askYesNo && !isBusy,
            ShowOk = !askYesNo && !isBusy,
        };
        var dialog = new GenericDialog(viewModel)
        {
            Width = width,
            Height = height,
            WindowStyle = isBusy ? WindowStyle.None : WindowStyle.SingleBorderWindow,
            WindowStartupLocation = isOwned ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen,
        };
        if (isOwned)
        {
            dialog.Owner = Application.Current.MainWindow;
        }
        return dialog;
    }
}
