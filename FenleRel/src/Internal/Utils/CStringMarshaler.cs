using System.Runtime.InteropServices;
using System.Text;

namespace FenleRel.Internal.Utils;

internal static class CStringMarshaler
{
    /// <summary>
    /// Copies a native NUL-terminated UTF-8 string into a new managed string; a null pointer gives
    /// an empty string.
    /// </summary>
    internal static string ToString(nint p)
    {
        return Marshal.PtrToStringUTF8(p) ?? string.Empty;
    }

    /// <summary>
    /// UTF-8 bytes of the string followed by a NUL terminator.
    /// </summary>
    internal static byte[] ToUtf8CString(this string s) => Encoding.UTF8.GetBytes(s + "\0");
}
