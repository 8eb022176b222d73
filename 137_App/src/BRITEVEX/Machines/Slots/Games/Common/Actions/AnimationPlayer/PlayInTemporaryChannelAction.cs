// The machines' action that plays another in a temporary channel of the animation player
// (BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer.PlayInTemporaryChannelAction), written from its callers:
// begun, it hands its action to the player's temporary channel, and it lasts until that action is done.
using BRITEVEX.AnimationPlayer.Contracts;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer
{
    public class PlayInTemporaryChannelAction : AbstractIntervalAction
    {
        private readonly AbstractIntervalAction _action;
        private readonly IChannelControllable _animationPlayer;

        /// <param name="arg2">The third argument its callers pass (true at every call); nothing the player takes.</param>
        public PlayInTemporaryChannelAction(AbstractIntervalAction action, IChannelControllable animationPlayer, bool arg2)
        {
            _action = action;
            _animationPlayer = animationPlayer;
        }

        public override void Begin()
        {
            base.Begin();
            _animationPlayer.PlayInTemporaryChannel(_action);
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime) => _action == null || _action.IsDone;
    }
}
