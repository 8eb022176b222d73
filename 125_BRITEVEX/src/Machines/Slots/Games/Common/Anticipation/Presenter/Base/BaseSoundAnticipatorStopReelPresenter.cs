/*
 * Plays a stop sound, optionally with a vibration request, when a reel stops under an active
 * anticipator. Init collects sound nodes per anticipator and reel from scene nodes named by
 * anticipator id and reel, and moves them under AnticipatorsRenderObject. Each stopped reel then
 * builds actions for every anticipator whose stop-reel sound id matches, playing each field and
 * reel at most once until the next Init. EndAnim returns an action that removes and disposes all
 * collected sounds, so sounds exist only between Init and that action running.
 */
using EventBus;
using EventBus.Events.Data;
using Monosyne.Actions;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Logging;
using BRITEVEX.AnimationActions.EventBus;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Components.Utils;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using Monosyne.Actions.Interval;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Base
{
    public abstract class BaseSoundAnticipatorStopReelPresenter
        : BaseAnticipatorReelPresenter
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(BaseSoundAnticipatorStopReelPresenter));
        private readonly bool _isWithVibration;
        /// <summary>
        /// Anticipators this presenter plays sounds for; its length also sets the initial capacity
        /// of Sounds, so it must not be null.
        /// </summary>
        protected readonly int[] AnticipatorsIds;
        /// <summary>
        /// Sound nodes keyed by anticipator id, then by reel index; filled by InitializeSounds and
        /// emptied by Dispose.
        /// </summary>
        protected readonly Dictionary<int, Dictionary<int, SoundNode>> Sounds;
        /// <summary>
        /// Keys of the form gameFieldIndex * 10 + reelIndex for reels whose stop sound has already
        /// been queued; Init resets it, Dispose does not.
        /// </summary>
        private List<int> _soundedReelsIndexes;

        protected BaseSoundAnticipatorStopReelPresenter(
            int[] anticipatorsIds,
            bool isWithVibration = true)
            : base(isBackgroundHolderUsage: false)
        {
            AnticipatorsIds = anticipatorsIds;
            _isWithVibration = isWithVibration;
            Sounds = new Dictionary<int, Dictionary<int, SoundNode>>(AnticipatorsIds.Length);
            _soundedReelsIndexes = new List<int>();
        }

        public override AbstractIntervalAction StartAnim(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            // Nothing happens at start; sounds are queued per reel and released through EndAnim.
            return new EmptyIntervalAction(0);
        }

        public override AbstractIntervalAction EndAnim(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            // Dispose runs when the returned action executes, not when EndAnim is called.
            return new FuncIntervalAction(Dispose, true);
        }

        public override void Init(BaseAnticipatorInitContext context)
        {
            base.Init(context);
            // Clearing the played-reel keys here lets every reel sound again after
            // re-initialisation.
            _soundedReelsIndexes = new List<int>();
            InitializeSounds(context.AnticipationResourceConfigs, context.SceneObjectSource);
        }

        protected virtual AbstractIntervalAction EachReelAnimInternal(int gameFieldIndex,
                                                                      int stoppedReelIndex,
                                                                      IFeatureBuilderViewInfo featureBuilderViewInfo,
                                                                      IActionFeatureContext actionFeatureContext,
                                                                      IEventBusPublisher eventBusPublisher)
        {
            // Only the list's last event is checked; with events built in reel order that is the
            // highest reel, so isLastReelStopped is true for the final reel, and an empty list
            // leaves it false.
            var anticipationReelModel = ((AnticipationModelDto)featureBuilderViewInfo.CurrentFeatureViewDto).AnticipationEvents.LastOrDefault();
            var isLastReelStopped = false;
            if (anticipationReelModel != null)
            {
                isLastReelStopped = anticipationReelModel.ReelIndex == stoppedReelIndex;
            }
            return PlaySoundByReel(gameFieldIndex,
                                   stoppedReelIndex,
                                   isLastReelStopped,
                                   featureBuilderViewInfo,
                                   actionFeatureContext,
                                   eventBusPublisher);
        }

        protected void InitializeSounds(IReadOnlyList<AnticipationResourceConfig> anticipationResourceConfigs, AbstractNode sceneObjectSource)
        {
            // With no scene source or no resource configs nothing is loaded and Sounds stays
            // empty.
            if (sceneObjectSource != null && anticipationResourceConfigs != null && anticipationResourceConfigs.Count > 0)
            {
                foreach (var anticipatorId in AnticipatorsIds)
                {
                    // The inner dictionary is created before the config lookup, so an anticipator
                    // without a config still gets an empty entry.
                    Sounds.AddIfKeyNotExists(anticipatorId, new Dictionary<int, SoundNode>());
                    // Only the first config with this anticipator id is used.
                    var gameField = anticipationResourceConfigs.FirstOrDefault(e => e.AnticipatorId == anticipatorId);
                    if (gameField == null)
                    {
                        Log.Error(LogCategory.Machine, $"AnticipationResourceConfig for {anticipatorId} not found");
                        // This continues, so anticipators listed after a missing config still
                        // get their sounds loaded.
                        continue;
                    }
                    AddSoundForReelIndexes(sceneObjectSource, anticipatorId, gameField);
                }
            }
        }

        protected void AddSound(int anticipatorId, int reelIndex, SoundNode sound)
        {
            // Relies on InitializeSounds having created the inner dictionary for anticipatorId;
            // otherwise Sounds[anticipatorId] throws KeyNotFoundException.
            Sounds[anticipatorId].AddIfKeyNotExists(reelIndex, sound);
            // The node is moved under the holder on every call, whatever the dictionary step did.
            AddToHolder(sound);
        }

        protected virtual SoundPlayerNode GetAnticipatorSoundObject(AnticipationEvent stoppedReelEvent,
                                                                    int soundOfStoppedSoundAnticipatorId,
                                                                    int stoppedReelIndex,
                                                                    int anticipatorId)
        {
            // The indexers throw KeyNotFoundException when no sound was collected for that
            // anticipator and reel.
            return Sounds[soundOfStoppedSoundAnticipatorId][stoppedReelIndex];
        }

        /// <summary>
        /// An event anticipator id of -1 matches every anticipator.
        /// </summary>
        private static bool CheckAnticipatorIdIfActual(AnticipationEvent e, int anticipatorId)
        {
            return e.AnticipatorId == -1 || e.AnticipatorId == anticipatorId;
        }

        private void AddSoundForReelIndexes(AbstractNode node, int anticipatorId, AnticipationResourceConfig anticipationResourceConfig)
        {
            foreach (var reelIndex in anticipationResourceConfig.AnticipationReelIndexes)
            {
                // Example: anticipator 3 and reel 2 look up the node named
                // sound_anticipator_3_reel_2 under the scene source.
                var fullAnticipatorName = $"sound_anticipator_{anticipationResourceConfig.AnticipatorId}_reel_{reelIndex}";
                var anticipatorSceneObject = node.BfSearch(fullAnticipatorName);
                if (anticipatorSceneObject == null)
                {
                    Log.Error(LogCategory.Machine | LogCategory.Resources, $"Anticipation resource {fullAnticipatorName} not found");
                    // Skips only the missing resource, so the later reels of this
                    // anticipator are still loaded.
                    continue;
                }
                AddSoundAnticipatorForReelIndex(anticipatorSceneObject, anticipatorId, reelIndex);
            }
        }

        /// <summary>
        /// Uses the node itself when it is a SoundPlayerNode, else the first SoundPlayerNode that
        /// FindByType yields from it; returns true only when a sound was registered, and a
        /// childless non-sound node is skipped without logging.
        /// </summary>
        private bool AddSoundAnticipatorForReelIndex(AbstractNode resource, int anticipatorId, int reelIndex)
        {
            var isNotAdded = false;
            AbstractNode anticipatorSoundNode = resource;
            if (anticipatorSoundNode is SoundPlayerNode)
            {
                AddSound(anticipatorId, reelIndex, (SoundNode)anticipatorSoundNode);
                isNotAdded = true;
            }
            else if (resource.Children.Any())
            {
                anticipatorSoundNode = resource.FindByType<SoundPlayerNode>().FirstOrDefault();
                if (anticipatorSoundNode != null)
                {
                    AddSound(anticipatorId, reelIndex, (SoundNode)anticipatorSoundNode);
                    isNotAdded = true;
                }
            }
            return isNotAdded;
        }

        private AbstractIntervalAction PlaySoundByReel(int gameFieldIndex,
                                                       int stoppedReelIndex,
                                                       bool isLastReelStopped,
                                                       IFeatureBuilderViewInfo featureBuilderViewInfo,
                                                       IActionFeatureContext actionFeatureContext,
                                                       IEventBusPublisher eventBusPublisher)
        {
            // Actions for all matching anticipators go into this one builder in the order of
            // AnticipatorsIds.
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            var anticipationReelsEvents = ((AnticipationModelDto)featureBuilderViewInfo.CurrentFeatureViewDto).AnticipationEvents;
            foreach (var anticipatorId in AnticipatorsIds)
            {
                // Picks the first event on this field and reel whose anticipator id matches or is
                // -1.
                var stoppedReelEvent = anticipationReelsEvents.FirstOrDefault(e => e.GameFieldIndex == gameFieldIndex &&
                                                                                   e.ReelIndex == stoppedReelIndex &&
                                                                                   CheckAnticipatorIdIfActual(e, anticipatorId));
                if (stoppedReelEvent != null)
                {
                    // States is indexed by the stopped reel index, so the event must hold more
                    // states than that index.
                    var soundOfStoppedSoundAnticipatorId = stoppedReelEvent.States[stoppedReelIndex].SoundStopReel;
                    // Only the anticipator named in SoundStopReel plays, and -1 means no stop
                    // sound for this reel.
                    if (soundOfStoppedSoundAnticipatorId != -1 && anticipatorId == soundOfStoppedSoundAnticipatorId)
                    {
                        var sound = GetAnticipatorSoundObject(stoppedReelEvent,
                                                              soundOfStoppedSoundAnticipatorId,
                                                              stoppedReelIndex,
                                                              anticipatorId);
                        // Example: field 1 and reel 3 give key 13; once added, later stops of that
                        // reel queue nothing until Init clears the list, while a null sound is
                        // skipped without marking the reel.
                        if (sound != null && !_soundedReelsIndexes.Contains(gameFieldIndex * 10 + stoppedReelIndex))
                        {
                            // Sound and vibration run in parallel; without vibration a zero-length
                            // empty action fills the second slot.
                            actionBuilder.Add(new ParallelInterval(PlaySoundCore(sound, isLastReelStopped),
                                              _isWithVibration
                                                    ? (AbstractIntervalAction)new PublishRequestAction<UnitSerializable>(eventBusPublisher, "Vibration", "Vibrate", new VibrateData { VibrateType = 4 })
                                                    : new EmptyIntervalAction(0)));
                            _soundedReelsIndexes.Add(gameFieldIndex * 10 + stoppedReelIndex);
                        }
                    }
                }
            }
            return actionBuilder.Build();
        }

        /// <summary>
        /// The last stopped reel plays through PlaySoundOnceAction; every other reel calls Play
        /// directly inside a FuncIntervalAction.
        /// </summary>
        private AbstractIntervalAction PlaySoundCore(SoundPlayerNode sound, bool isLastReelStopped)
        {
            if (!isLastReelStopped)
            {
                return new FuncIntervalAction(() => sound.Play(), true);
            }
            return new PlaySoundOnceAction(() => sound, true, true);

        }

        /// <summary>
        /// Detaches the node from its current parent before adding it under
        /// AnticipatorsRenderObject; both parents are cast to ContainerNode.
        /// </summary>
        private void AddToHolder(SoundNode sound)
        {
            if (sound != null)
            {
                if (sound.Parent != null)
                {
                    ((ContainerNode)sound.Parent).RemoveChild(sound, ComponentRemoveMode.Clear);
                }
                ((ContainerNode)AnticipatorsRenderObject).AddChild(sound);
            }
        }

        /// <summary>
        /// Removes each sound from the holder if it still has a parent and disposes it, then
        /// empties Sounds, so Init must run again before any more sounds can play.
        /// </summary>
        private void Dispose()
        {
            foreach (var dic in Sounds)
            {
                foreach (var sound in dic.Value)
                {
                    if (sound.Value.Parent != null)
                    {
                        ((ContainerNode)AnticipatorsRenderObject)
                            .RemoveChild(sound.Value,
                                         ComponentRemoveMode.Clear);
                    }
                    sound.Value.DisposeIfNotNull();
                }
            }
            Sounds.Clear();
        }
    }
}
