namespace FenleRel.Internal.Utils;

/// <summary>
/// Base for wrappers that own native resources: they are released once, on the first Dispose.
/// </summary>
public class DisposableObject : IDisposable
{
    private bool disposed;

    public void Dispose()
    {
        if (disposed) return;
        disposed = true;
        DisposeUnmanagedResources();
    }

    protected virtual void DisposeUnmanagedResources()
    {
    }
}
