/*
 * The constructor loads this WPF user control's XAML markup, and the code holds no other
 * behaviour.
 */
using System.Windows.Controls;

namespace SelraTra.Module.FireCamConfigurator.Views;

public partial class RestoreFactoryDefaultsConfirmationView : UserControl
{
    public RestoreFactoryDefaultsConfirmationView()
    {
        InitializeComponent();
    }
}
