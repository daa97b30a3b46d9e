using Prism.Events;

namespace Valvobex.Cronos.Windows.Shell.Infrastructure.Events;

/// <summary>Published when the display language changes; the payload is the new language.</summary>
public class LanguageChangedEvent : PubSubEvent<object> { }
