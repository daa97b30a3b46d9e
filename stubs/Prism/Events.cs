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

/// <summary>Handlers run on the publisher's thread, in subscription order.</summary>
public class PubSubEvent<TPayload>
{
    private readonly List<Action<TPayload>> subscribers = new();

    public void Subscribe(Action<TPayload> action)
    {
        lock (subscribers) subscribers.Add(action);
    }

    public void Publish(TPayload payload)
    {
        Action<TPayload>[] handlers;
        lock (subscribers) handlers = subscribers.ToArray();
        foreach (var handler in handlers) handler(payload);
    }
}

/// <summary>An event without payload.</summary>
public class PubSubEvent : PubSubEvent<object>
{
    public void Subscribe(Action action) => Subscribe(_ => action());

    public void Publish() => Publish(null);
}
