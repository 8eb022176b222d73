/*
 * Do-nothing wheel and sound action factories. Each method ignores its arguments and returns a new
 * zero-duration empty interval action, so animation steps that use wheels or sounds finish at once
 * and have no effect.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;

namespace BRITEVEX.SocialBonus.Common
{
    public class StubWheelActionFactory : IWheelActionFactory
    {
        public AbstractIntervalAction Start(string objectId)
        {
            return new EmptyIntervalAction(0.0f);
        }

        public AbstractIntervalAction Stop(string objectId, int sectorIndex)
        {
            return new EmptyIntervalAction(0.0f);
        }

        public AbstractIntervalAction Init(string objectId, int startSectorIndex)
        {
            return new EmptyIntervalAction(0.0f);
        }
    }

    /// <summary>
    /// SocialBonusGameActionFactoryContainerProvider puts this factory in place of the real sound
    /// factory when its in-room flag is true.
    /// </summary>
    public class StubSoundActionFactory : ISoundActionFactory
    {
        public AbstractIntervalAction CreatePlaySoundAction(string objectId, bool waitForSoundEnd = false)
        {
            return new EmptyIntervalAction(0.0f);
        }

        public AbstractIntervalAction CreateStopSoundAction(string objectId)
        {
            return new EmptyIntervalAction(0.0f);
        }

        public AbstractIntervalAction CreateSubscribeSoundButtonAction(string objectId, string upState = null, string disState = null)
        {
            return new EmptyIntervalAction(0.0f);
        }
    }
}
