using System.Collections.Concurrent;

namespace FenleRel.Internal.Utils;

/// <summary>
/// Keeps the delegates that native code holds for one call that answers later referenced until
/// its answer arrives, so the garbage collector cannot free them before native code calls them.
/// </summary>
internal sealed class PendingCall
{
    private static readonly ConcurrentDictionary<PendingCall, byte> Pending = new();
    private readonly List<Delegate> callbacks = new();

    internal PendingCall()
    {
        Pending[this] = 0;
    }

    /// <summary>Keeps a delegate handed to native code for this call.</summary>
    internal T Keep<T>(T callback) where T : Delegate
    {
        callbacks.Add(callback);
        return callback;
    }

    /// <summary>Wraps an answer so that it releases the call's delegates, then runs.</summary>
    internal Action<T> Answer<T>(Action<T> answer) => value =>
    {
        Pending.TryRemove(this, out _);
        answer(value);
    };

    internal Action Answer(Action answer) => () =>
    {
        Pending.TryRemove(this, out _);
        answer();
    };
}
