/*
 * Remote focus contract: one-shot autofocus, and distance moves started at a FocusSpeed with a
 * separate DistanceStop call. It also exposes distance, calculation method and position values
 * with get, set and Task forms; distance and position can also be subscribed to.
 */
using System;
using System.Threading.Tasks;
using FenleRel.Internal.ACSWrappers;
namespace FenleRel.Interfaces.Live.RemoteControl
{
    public interface IFocus
    {
        void AutoFocus();
        Task AutoFocusAsync();
        /// <summary>
        /// Increase and decrease take only a speed, not an amount; DistanceStop is the matching end
        /// call.
        /// </summary>
        void DistanceStartIncrease(FocusSpeed speed);
        Task DistanceStartIncreaseAsync(FocusSpeed speed);
        void DistanceStartDecrease(FocusSpeed speed);
        Task DistanceStartDecreaseAsync(FocusSpeed speed);
        void DistanceStop();
        Task DistanceStopAsync();

        double GetDistance();
        Task<double> GetDistanceAsync();
        void SetDistance(double newValue);
        Task SetDistanceAsync(double newValue);
        void SubscribeDistance(Action<double> onReceived);
        void UnsubscribeDistance();

        FocusCalculationMethod GetCalculationMethod();
        Task<FocusCalculationMethod> GetCalculationMethodAsync();
        void SetCalculationMethod(FocusCalculationMethod newValue);
        Task SetCalculationMethodAsync(FocusCalculationMethod newValue);

        /// <summary>
        /// Position is an int, separate from the double focus distance above.
        /// </summary>
        int GetPosition();
        Task<int> GetPositionAsync();
        void SetPosition(int newValue);
        Task SetPositionAsync(int newValue);
        void SubscribePosition(Action<int> onReceived);
        void UnsubscribePosition();
    }
}
