using System.Windows;

namespace Valvobex.Cronos.Windows.Shell.Dialogs;

/// <summary>A modal window hosting a view, with Yes/No, OK or no buttons.</summary>
public partial class GenericDialog : Window
{
    public GenericDialog(GenericDialogViewModel viewModel)
    {
        InitializeComponent();
        DataContext = viewModel;
        // Clearing the data context releases the hosted view, so a later dialog can host it.
        Closed += (_, _) => DataContext = null;
    }

    /// <summary>True for Yes or OK, false for No or any other close.</summary>
    public new bool? ShowDialog() => base.ShowDialog() ?? false;

    private void Accept_Click(object sender, RoutedEventArgs e) => DialogResult = true;

    private void Decline_Click(object sender, RoutedEventArgs e) => DialogResult = false;
}
