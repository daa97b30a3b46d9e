/*
 * Native library name shared by DllImport attributes such as those in AiModelImport.
 */
namespace FenleRel.Internal.ACSWrappers
{
    internal static class CLibSettings
    {
        public const string Name = "atlas_c_sdk.dll";
    }
}
