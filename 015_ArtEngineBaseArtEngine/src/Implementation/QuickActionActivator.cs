/*
 * Extends the action activator so that QuickStart calls Start and then runs one OnUpdate
 * immediately, within the same call.
 */
using Monosyne;
using Monosyne.Actions;

namespace ArtEngine.Base.ArtEngine.Implementation
{
    public class QuickActionActivator : ActionActivator
    {
        public QuickActionActivator(IFramePulse pulse, AbstractAction action = null) : base(pulse, action)
        {
        }

        public void QuickStart()
        {
            Start();
            OnUpdate();
        }
    }
}
