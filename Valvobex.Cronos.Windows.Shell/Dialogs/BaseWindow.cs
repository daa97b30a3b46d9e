using System.Windows;

namespace Valvobex.Cronos.Windows.Shell.Dialogs;

/// <summary>The base of the application's windows (root of their XAML).</summary>
public class BaseWindow : Window { }
