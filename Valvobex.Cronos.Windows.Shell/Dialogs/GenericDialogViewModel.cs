using System.Windows.Controls;

namespace Valvobex.Cronos.Windows.Shell.Dialogs;

/// <summary>What a GenericDialog shows: its title, the hosted view and which answer buttons.</summary>
public class GenericDialogViewModel
{
    public string Title { get; set; }

    public UserControl Content { get; set; }

    /// <summary>Yes and No.</summary>
    public bool ShowYesNo { get; set; }

    /// <summary>OK alone; with neither, the dialog is closed by code.</summary>
    public bool ShowOk { get; set; }
}
