/*
 * Prism pub-sub event whose payload carries a single integer progress value.
 */
using Prism.Events;

namespace SelraTra.Module.FireCamConfigurator.Helpers
{
    public class ProgressBarEvent : PubSubEvent<ProgressBarEventParameters> { };

    public class ProgressBarEventParameters
    {
        public int ProgressValue { get; set; }
    }
}
