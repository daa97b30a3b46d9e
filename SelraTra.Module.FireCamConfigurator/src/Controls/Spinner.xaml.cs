/*
 * Code-behind of the spinner control; it only loads its XAML.
 */
using System.Windows.Controls;

namespace SelraTra.Module.FireCamConfigurator.Controls;

public partial class Spinner : UserControl
{
    public Spinner()
    {
        InitializeComponent();
    }
}
