using System.Windows.Controls;

namespace Valvobex.Cronos.Windows.Shell.Dialogs;

/// <summary>What a GenericDialog shows: its title, the hosted view and which answer buttons.</summary>
public class GenericDialogViewModel
{
    public string Title { get; set; }

    public UserControl Content { get; set; }

    /// <summary>No is the default answer.</summary>
    public bool IsWarning { get; set; }

    /// <summary>No buttons: the dialog is closed by code.</summary>
    public bool IsBusy { get; set; }

    /// <summary>Yes and No instead of OK.</summary>
    public bool AskYesNo { get; set; }

    public bool ShowYesNo => AskYesNo && !IsBusy;

    public bool ShowOk => !AskYesNo && !IsBusy;

    public bool YesIsDefault => !IsWarning;
}
