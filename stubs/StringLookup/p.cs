// Stand-in: the string lookup that Live_GUIStrings.Designer.cs calls. It decodes nothing; each
// number stands for itself as the resource key.
namespace SelraTra.Module.FireCamConfigurator.Localization
{
    internal static class p
    {
        internal static string bq(int n) => n.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
