using Prism.Events;

namespace Valvobex.Cronos.Windows.Shell.Infrastructure.Events;

/// <summary>Published once the shell window is loaded.</summary>
public class ApplicationStartedEvent : PubSubEvent<object> { }
