/*
 * Prism pub-sub event carrying no payload, only the notification itself.
 */
using Prism.Events;

namespace SelraTra.Module.FireCamConfigurator.Helpers
{
    public class CameraDisconnectedEvent : PubSubEvent { };
}
