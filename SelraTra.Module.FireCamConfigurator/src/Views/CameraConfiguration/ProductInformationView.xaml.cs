/*
 * A WPF user control whose code only builds its XAML-declared content on construction.
 */
using System.Windows.Controls;

namespace SelraTra.Module.FireCamConfigurator.Views.CameraConfiguration;

public partial class ProductInformationView : UserControl
{
    public ProductInformationView()
    {
        InitializeComponent();
    }
}
