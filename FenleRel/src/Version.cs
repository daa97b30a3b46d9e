using FenleRel.Internal.ACSWrappers;

namespace FenleRel
{
    /// <summary>
    /// Reports the version of the native SDK and not of this wrapper; every member forwards to
    /// VersionACS.
    /// </summary>
    public class Version
    {
        /// <summary>
        /// Returns the current SDK MAJOR version
        /// </summary>
        /// <returns>SDK MAJOR version</returns>
        public static int Major()
        {
            return VersionACS.Major();
        }

        /// <summary>
        /// Returns the current SDK MINOR version
        /// </summary>
        /// <returns>SDK MINOR version</returns>
        public static int Minor()
        {
            return VersionACS.Minor();
        }

        /// <summary>
        /// Returns the current SDK PATCH version
        /// </summary>
        /// <returns>SDK PATCH version</returns>
        public static int Patch()
        {
            return VersionACS.Patch();
        }

        /// <summary>
        /// Returns the current SDK version as string
        /// </summary>
        /// <returns>SDK version in the format: Major.Minor.Patch</returns>
        public static string VersionString()
        {
            // Returns the string from the native layer; nothing here builds it from Major, Minor
            // and Patch.
            return VersionACS.VersionString();
        }
    }
}
