// A small replacement of Prism written for this project.
namespace Prism.Events;

public interface IEventAggregator
{
    T GetEvent<T>() where T : new();
}

/// <summary>One instance of each event type.</summary>
internal sealed class EventAggregator : IEventAggregator
{
    private readonly Dictionary<Type, object> events = new();

    public T GetEvent<T>() where T : new()
    {
        lock (events)
        {
            if (!events.TryGetValue(typeof(T), out var found))
            {
                events[typeof(T)] = found = new T();
            }
            return (T)found;
        }
    }
}

/// <summary>
/// Handlers run on the publisher's thread, in subscription order. As in Prism, a subscriber is held
/// weakly (its target weakly, plus the method); a delegate without a target is kept as it is.
/// </summary>
public class PubSubEvent<TPayload>
{
    private readonly List<Subscription> subscribers = new();

    public void Subscribe(Action<TPayload> action) => Add(action);

    private protected void Add(Delegate action)
    {
        lock (subscribers) subscribers.Add(new Subscription(action));
    }

    public void Publish(TPayload payload)
    {
        var handlers = new List<Delegate>();
        lock (subscribers)
        {
            foreach (var subscription in subscribers.ToArray())
            {
                if (subscription.Handler() is { } handler) handlers.Add(handler);
                else subscribers.Remove(subscription);
            }
        }
        foreach (var handler in handlers)
        {
            if (handler is Action<TPayload> withPayload) withPayload(payload);
            else ((Action)handler)();
        }
    }

    private sealed class Subscription
    {
        private readonly Delegate kept;
        private readonly WeakReference target;
        private readonly System.Reflection.MethodInfo method;
        private readonly Type type;

        public Subscription(Delegate action)
        {
            if (action.Target == null)
            {
                kept = action;
                return;
            }
            target = new WeakReference(action.Target);
            method = action.Method;
            type = action.GetType();
        }

        /// <summary>The delegate, or null once its target is gone.</summary>
        public Delegate Handler() => kept ?? (target.Target is { } alive ? method.CreateDelegate(type, alive) : null);
    }
}

/// <summary>An event without payload.</summary>
public class PubSubEvent : PubSubEvent<object>
{
    public void Subscribe(Action action) => Add(action);

    public void Publish() => Publish(null);
}
