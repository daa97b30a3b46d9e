/*
 * Turns callback-style calls into tasks. Two base methods create a TaskCompletionSource, hand the
 * action a success callback and an error callback, and return the task. Every other overload binds
 * its arguments into a lambda and forwards to one of them, and the snapshot forms just forward
 * with their string paths.
 */
namespace FenleRel.Internal.Utils;

/// <summary>
/// Turns the callback overloads of the ACS wrappers into tasks. A callback may fire before the
/// call returns; an exception thrown by the call itself also ends up in the task.
/// </summary>
internal static class TaskWrapper
{
    internal static Task CreateTask(Action<Action, Action<Exception>> action)
    {
        // The TrySet calls let the first outcome win: if the action calls the success callback and
        // then throws, TrySetException returns false and the task stays completed.
        var tcs = new TaskCompletionSource();
        try { action(() => tcs.TrySetResult(), e => tcs.TrySetException(e)); }
        catch (Exception e) { tcs.TrySetException(e); }
        return tcs.Task;
    }

    internal static Task<T> CreateTask<T>(Action<Action<T>, Action<Exception>> action)
    {
        var tcs = new TaskCompletionSource<T>();
        try { action(r => tcs.TrySetResult(r), e => tcs.TrySetException(e)); }
        catch (Exception e) { tcs.TrySetException(e); }
        return tcs.Task;
    }

    /// <summary>
    /// The value is bound before the call, so a setter runs as action(value, onCompletion,
    /// onError).
    /// </summary>
    internal static Task CreateTask<T>(Action<T, Action, Action<Exception>> action, T value)
    {
        return CreateTask((onCompletion, onError) => action(value, onCompletion, onError));
    }

    internal static Task<TResult> CreateTask<TResult, TArg>(
        Action<TArg, Action<TResult>, Action<Exception>> action, TArg arg)
    {
        return CreateTask<TResult>((onReceived, onError) => action(arg, onReceived, onError));
    }

    internal static Task CreateTask<TValue, TArg>(
        Action<TArg, TValue, Action, Action<Exception>> action, TArg arg, TValue value)
    {
        return CreateTask((onCompletion, onError) => action(arg, value, onCompletion, onError));
    }

    internal static Task<TResult> CreateTask<TResult, T1, T2>(
        Action<T1, T2, Action<TResult>, Action<Exception>> action, T1 arg1, T2 arg2)
    {
        return CreateTask<TResult>((onReceived, onError) => action(arg1, arg2, onReceived, onError));
    }

    internal static Task<T> CreateSnapshotTask<T>(Action<string, Action<T>, Action<Exception>> action, string path)
    {
        return CreateTask<T, string>(action, path);
    }

    internal static Task<T> CreateSnapshotTask<T>(
        Action<string, string, Action<T>, Action<Exception>> action, string path1, string path2)
    {
        return CreateTask<T, string, string>(action, path1, path2);
    }
}
