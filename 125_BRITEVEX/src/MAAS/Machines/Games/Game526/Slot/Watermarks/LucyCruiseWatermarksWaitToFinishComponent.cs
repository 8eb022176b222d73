/*
 * A feature step that holds the feature flow until the watermark animation channel finishes. Run
 * marks the status Ran, waits on the channel named from the watermark key and animation type, then
 * sets the status back to Idle. Because Run is async void, a caller can follow its completion only
 * through Status.State.
 */
using BRITEVEX.AnimationPlayer;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.MAAS.Machines.Utils.Extensions;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Configuration;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Type;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;

namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.Watermarks
{
    public class LucyCruiseWatermarksWaitToFinishComponent: SlotComponentBase, IFeature
    {
        private readonly IChannelControllable _animationPlayer;
        private ISlotsComponents526Configuration _configuration;

        public FeatureIdentifier Identifier { get; }
        public FeatureStatus Status { get; }
        
        public LucyCruiseWatermarksWaitToFinishComponent(AnimationPlayerComponent animationPlayer)
        {
            Identifier = new FeatureIdentifier("WaitWatermarksToEndFeature", 0);
            Status = new FeatureStatus();
            _animationPlayer = animationPlayer.AnimationPlayer;
        }
        
        public void AddConfiguration(ISlotsComponents526Configuration configuration)
        {
            _configuration = configuration;
        }
        
        public void OnSpinResponse(SpinResponseEx spinResponse)
        {
        }

        public void TrySkip()
        {
            // skipping of this behaviour is not available
        }

        public async void Run(string actionName = null)
        {
            Status.State = FeatureState.Ran;

            // Example: key "WM" with animation type "Fly" gives "WM_Fly_IconWatermarkChannels".
            // Key and type come from the same settings the updater stores.
            string channelWatermarks =
                $"{_configuration.WatermarksKey}_{_configuration.WatermarksAnimationType}_IconWatermarkChannels";
            await _animationPlayer.WaitForChannelFinished(channelWatermarks, DisposeToken);
            Status.State = FeatureState.Idle;
        }
    }
}
