/*
 * Mirrors progress values published through the event aggregator's ProgressBarEvent into a
 * bindable percentage for a progress view.
 */
using Prism.Events;
using Prism.Mvvm;
using SelraTra.Module.FireCamConfigurator.Helpers;


namespace SelraTra.Module.FireCamConfigurator.ViewModels.CameraConfiguration
{
    public class ConfigurationProgressViewModel : BindableBase
    {
        private int progress;

        /// <summary>
        /// Progress in %
        /// </summary>
        public int Progress
        {
            get => progress;

            // This setter raises no change notification; ProgressReceived raises it explicitly
            // after assigning.
            private set => progress = value;
        }

        /// <summary>
        /// Without an aggregator there is no subscription, so Progress stays 0 for this instance.
        /// </summary>
        public ConfigurationProgressViewModel()
        {

        }

        public ConfigurationProgressViewModel(IEventAggregator eventAggregator)
        {
            eventAggregator.GetEvent<ProgressBarEvent>().Subscribe(ProgressReceived);
        }

        private void ProgressReceived(ProgressBarEventParameters args)
        {
            Progress = args.ProgressValue;
            RaisePropertyChanged("Progress");
        }
    }
}
