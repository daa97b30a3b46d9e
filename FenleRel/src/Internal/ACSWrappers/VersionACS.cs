/*
 * Reports the native library's version as major, minor and patch numbers and as a string, each
 * read by a direct native call with no error status check.
 */
using FenleRel.Internal.DllImport.Tools;
using FenleRel.Internal.Utils;

namespace FenleRel.Internal.ACSWrappers;

internal static class VersionACS
{
    internal static int Major()
    {
        return VersionImport.ACS_Version_getMajor();
    }

    internal static int Minor()
    {
        return VersionImport.ACS_Version_getMinor();
    }

    internal static int Patch()
    {
        return VersionImport.ACS_Version_getPatch();
    }

    internal static string VersionString()
    {
        return CStringMarshaler.ToString(VersionImport.ACS_Version_getString());
    }
}
