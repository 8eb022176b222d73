/*
 * Stops one reel and, when anticipation is on for it, arms one-shot anticipation effects for that
 * reel. Build lays out a series: wait StopDelay, stop the reel on its icons, then one subscription
 * step per anticipation icon shown on the reel. Each subscription waits for this reel's ReelStoped
 * event, starts the anticipator activator and plays an anticipator sound. The sound set depends on
 * where this reel sits among the reels that show bonus icons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components.Actions.Stop;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using Monosyne.Scene.V3;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Game357.Slot.Animations
{
    internal class XinFuReelStopAction : SingleReelStopAction
    {
        /// <summary>
        /// One flag per view reel, true where that reel shows any bonus icon, as built by
        /// XinFuSlotStopAction.
        /// </summary>
        private readonly bool[] _bonusIconsOnReels;

        public XinFuReelStopAction(ReelEngine engine, int reelId, IEnumerable<int> iconsOnReel, int stopDelay, bool showAnticipation, IAnticipationConfig config, bool accelerateReel, IReelSoundModel sounds, IReelAnimationActivator anticipatorActivators, bool[] bonusIconsOnReels) : base(engine, reelId, iconsOnReel, stopDelay, showAnticipation, config, accelerateReel, sounds, anticipatorActivators)
        {
            _bonusIconsOnReels = bonusIconsOnReels;
        }

        protected override AbstractIntervalAction Build()
        {
            var actions = new List<AbstractIntervalAction>();
            actions.Add(new DelayAction(StopDelay));
            actions.Add(new ReelStopAction(Engine, ReelId, IconsOnReel));
            if (ShowAnticipation)
            {
                for (var i = 0; i < Config.AnticipationIcons.Length; i++)
                {
                    actions.AddRange(ShowAnticipator(i));
                }
            }
            return new SeriesAction(actions);
        }

        protected override IEnumerable<AbstractIntervalAction> ShowAnticipator(int index)
        {
            var result = new List<AbstractIntervalAction>();
            var anticipatedIconId = Config.AnticipationIcons[index];
            if (!IconsOnReel.Contains(anticipatedIconId))
            {
                return result;
            }

            Action<int> onReelDirectionChange = null;
            onReelDirectionChange = (r) =>
            {
                // ReelStoped fires for every reel, so other reels are ignored. The handler removes
                // itself on its own reel, which is why it is declared as null first, letting the
                // lambda refer to itself.
                if (r != ReelId) return;
                Engine.ReelStoped -= onReelDirectionChange;
                var localIconId = IconsOnReel.First(x => x == anticipatedIconId);
                AnticipatorActivators.Start(new ReelActivatorParameters(ReelId, localIconId, anticipatedIconId, index));
                var bonusIconsCount = _bonusIconsOnReels.Count(i => i);
                // Set 0 is used when this reel is the first bonus reel. Set 2 is used when it is
                // the last one and the bonus reel count reaches MinIconsForWin; otherwise set 1.
                // Example with flags {true,false,true,true} and minimum 3: reel 0 gives 0, reel 2
                // gives 1, reel 3 gives 2.
                var soundSetNumber = Array.IndexOf(_bonusIconsOnReels, true) == ReelId
                    ? 0
                    : (bonusIconsCount >= Config.MinIconsForWin[index] && Array.LastIndexOf(_bonusIconsOnReels, true) == ReelId ? 2 : 1);
                var sound = Sounds.GetAnticipatorSound(soundSetNumber, index);
                sound.Stop();
                sound.Play();
            };

            result.Add(new FuncIntervalAction(() => { Engine.ReelStoped += onReelDirectionChange; }));

            return result;
        }
    }
}
