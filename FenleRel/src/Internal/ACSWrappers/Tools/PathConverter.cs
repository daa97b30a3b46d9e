/*
 * Converts a managed file path to a pointer taken from a native string built from the path's ASCII
 * bytes.
 */
using System;
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Tools;

namespace FenleRel.Internal.ACSWrappers.Tools
{
    internal class PathConverter
    {
        internal static nint ToNativePath(string filePath)
        {
            // The appended "\0" terminates the byte array; the ASCII encoder replaces non-ASCII
            // characters with '?'.
            var path = CommonImport.ACS_NativeString_get(CommonImport.ACS_NativeString_createFrom(System.Text.Encoding.ASCII.GetBytes(filePath + "\0")));
            ErrorException.CheckExceptionStatus();
            return path;
        }
    }
}
