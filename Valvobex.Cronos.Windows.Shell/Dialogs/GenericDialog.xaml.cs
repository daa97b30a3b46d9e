using System.Windows;

namespace Valvobex.Cronos.Windows.Shell.Dialogs;

/// <summary>A modal window hosting a view, with Yes/No, OK or no buttons; ShowDialog is true for Yes or OK.</summary>
public partial class GenericDialog : Window
{
    public GenericDialog(GenericDialogViewModel viewModel)
    {
        InitializeComponent();
        DataContext = viewModel;
        // Clearing the data context releases the hosted view, so a later dialog can host it.
        Closed += (_, _) => DataContext = null;
    }

    private void Accept_Click(object sender, RoutedEventArgs e) => DialogResult = true;
}
