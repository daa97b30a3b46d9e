/*
 * Code-behind whose sole job is loading this user control's XAML content at construction.
 */
using System.Windows.Controls;

namespace SelraTra.Module.FireCamConfigurator.Views;

public partial class ConfigurationProgressView : UserControl
{
    public ConfigurationProgressView()
    {
        InitializeComponent();
    }
}
