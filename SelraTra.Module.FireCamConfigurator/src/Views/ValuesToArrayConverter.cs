using System;
using System.Globalization;
using System.Windows.Data;

namespace SelraTra.Module.FireCamConfigurator.Views;

/// <summary>
/// Packs a MultiBinding's values into the object[] {SettingType, value...} that ApplySettingsCommand takes.
/// </summary>
public class ValuesToArrayConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) => values.Clone();

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
