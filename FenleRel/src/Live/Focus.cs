/*
 * Controls the lens focus through the focus handle of a remote-control wrapper. Focus is exposed
 * in two ways, as a double distance and as an int position, and each can be read, written and
 * watched through a callback. A calculation method can also be read and set, and the distance can
 * be driven in either direction at a chosen speed. Every operation forwards to the native handle,
 * and each has a Task twin built by TaskWrapper.
 */
using FenleRel.Interfaces.Live.RemoteControl;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Internal.ACSWrappers.Live;
using FenleRel.Internal.Utils;


namespace FenleRel.Live
{
    public class Focus : IFocus
    {
        internal Focus(RemoteControlACS remote)
        {
            focus = remote.Focus;
        }

        public void AutoFocus()
        {
            focus.DoAutoFocus();
        }

        public Task AutoFocusAsync()
        {
            // Methods that take no argument and return no result use the non-generic
            // TaskWrapper.CreateTask.
            return TaskWrapper.CreateTask(focus.DoAutoFocus);
        }

        public void DistanceStartIncrease(FocusSpeed speed)
        {
            // Only the speed is forwarded here; stopping is a separate DistanceStop call.
            focus.DistanceStartIncrease(speed);
        }

        public Task DistanceStartIncreaseAsync(FocusSpeed speed)
        {
            return TaskWrapper.CreateTask<FocusSpeed>(focus.DistanceStartIncrease, speed);
        }

        public void DistanceStartDecrease(FocusSpeed speed)
        {
            focus.DistanceStartDecrease(speed);
        }

        public Task DistanceStartDecreaseAsync(FocusSpeed speed)
        {
            return TaskWrapper.CreateTask<FocusSpeed>(focus.DistanceStartDecrease, speed);
        }

        public void DistanceStop()
        {
            focus.DistanceStop();
        }

        public Task DistanceStopAsync()
        {
            return TaskWrapper.CreateTask(focus.DistanceStop);
        }

        public double GetDistance()
        {
            return focus.GetDistance();
        }

        public Task<double> GetDistanceAsync()
        {
            // For getters the TaskWrapper type argument is the result type; for setters such as
            // SetDistanceAsync it is the type of the value passed on.
            return TaskWrapper.CreateTask<double>(focus.GetDistance);
        }

        public void SetDistance(double newValue)
        {
            focus.SetDistance(newValue);
        }

        public Task SetDistanceAsync(double newValue)
        {
            return TaskWrapper.CreateTask<double>(focus.SetDistance, newValue);
        }

        public void SubscribeDistance(Action<double> onReceived)
        {
            // The callback goes to the native side as it is; UnsubscribeDistance takes no
            // argument, so it cannot name a specific callback to drop.
            focus.SubscribeDistance(onReceived);
        }

        public void UnsubscribeDistance()
        {
            focus.UnsubscribeDistance();
        }

        public FocusCalculationMethod GetCalculationMethod()
        {
            return focus.GetCalculationMethod();
        }

        public Task<FocusCalculationMethod> GetCalculationMethodAsync()
        {
            return TaskWrapper.CreateTask<FocusCalculationMethod>(focus.GetCalculationMethod);
        }

        public void SetCalculationMethod(FocusCalculationMethod newValue)
        {
            focus.SetCalculationMethod(newValue);
        }

        public Task SetCalculationMethodAsync(FocusCalculationMethod newValue)
        {
            return TaskWrapper.CreateTask<FocusCalculationMethod>(focus.SetCalculationMethod, newValue);
        }

        public int GetPosition()
        {
            // Position is an int, kept apart from the double distance, with its own get, set and
            // subscription calls.
            return focus.GetPosition();
        }

        public Task<int> GetPositionAsync()
        {
            return TaskWrapper.CreateTask<int>(focus.GetPosition);
        }

        public void SetPosition(int newValue)
        {
            focus.SetPosition(newValue);
        }

        public Task SetPositionAsync(int newValue)
        {
            return TaskWrapper.CreateTask<int>(focus.SetPosition, newValue);
        }

        public void SubscribePosition(Action<int> onReceived)
        {
            focus.SubscribePosition(onReceived);
        }

        public void UnsubscribePosition()
        {
            focus.UnsubscribePosition();
        }

        private readonly FocusACS focus;
    }
}
