/*
 * Wraps a native AI model. The constructor allocates the native object and loads a model file from
 * the given path into it. Disposal frees that same object. The native status is checked after each
 * of these native calls.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.AI;
using FenleRel.Internal.Utils;

namespace FenleRel.Internal.ACSWrappers.AI;

internal class AiModelACS : DisposableObject
{
    private readonly nint nativeModel;

    public AiModelACS(string path)
    {
        // Allocation comes first and its status is checked before loading, so a failed allocation
        // is reported here rather than handing its result to the load call.
        nativeModel = AiModelImport.ACS_AiModel_alloc();
        ErrorException.CheckExceptionStatus();

        var pathUtf8 = CStringMarshaler.ToUtf8CString(path);
        AiModelImport.ACS_AiModel_loadModel(nativeModel, pathUtf8);
        ErrorException.CheckExceptionStatus();
    }

    protected override void DisposeUnmanagedResources()
    {
        AiModelImport.ACS_AiModel_free(nativeModel);
        ErrorException.CheckExceptionStatus();

        base.DisposeUnmanagedResources();
    }
}
