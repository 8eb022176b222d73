// The machines' action that plays another in a named channel of the animation player
// (BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer.PlayInChannelAction), written from its callers: begun, it
// appends its action to the player's channel of that name (so others can wait for the channel to stop) and plays the
// channel, and it lasts until that action is done.
using BRITEVEX.AnimationPlayer.Contracts;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer
{
    public class PlayInChannelAction : AbstractIntervalAction
    {
        private readonly string _channelId;
        private readonly AbstractIntervalAction _channelAction;
        private readonly IChannelControllable _channelController;

        /// <param name="showAll">The flag some callers name showAll; nothing the player's channels take.</param>
        public PlayInChannelAction(string machineId, AbstractIntervalAction channelAction, IChannelControllable channelController, bool showAll = false)
        {
            _channelId = machineId;
            _channelAction = channelAction;
            _channelController = channelController;
        }

        public override void Begin()
        {
            base.Begin();
            _channelController.AddInChannel(_channelId, _channelAction);
            _channelController.PlayChannel(_channelId);
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime) => _channelAction == null || _channelAction.IsDone;
    }
}
