// Stand-in for the free-fall machines' start-of-free-spins win action (BRITEVEX.ReelsEngine.FreeFallBeginFreeSpinLineAction),
// written from its callers: the win sound plays while all the won lines blink, then the scatter cells (the scatter icons on the
// view reels) blink with their own sound.
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.ReelNetAPI;
using BRITEVEX.Machines.Slots.Components.Actions.Lines;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;

namespace BRITEVEX.ReelsEngine
{
    public class FreeFallBeginFreeSpinLineAction : BaseAnimWinLineAction
    {
        protected readonly SoundPlayerNode SpinSound;
        protected readonly List<int> ScatterIcons;

        public FreeFallBeginFreeSpinLineAction(global::ReelsEngine.ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines,
            global::ReelsEngine.Lines.ILineModel lineModel, IReelsLinesObject lineRenderer, global::ReelsEngine.BaseGame.Config.ISpinConfig config,
            string animation, SoundPlayerNode winLinesSound, SoundPlayerNode spinSound, IEnumerable<int> scatterIcons)
            : base(engine, winLines, viewReels, lineModel, lineRenderer, config, winLinesSound, animation)
        {
            SpinSound = spinSound;
            ScatterIcons = scatterIcons?.ToList() ?? new List<int>();
        }

        protected override AbstractIntervalAction Build() =>
            new SeriesAction(
                new PlaySoundAction(WinSound),
                AllLinesBlinkAction(),
                new StopSoundAction(WinSound),
                CreateSingleLineSoundBlinkAction(CreateAnimationItem()));

        protected virtual AbstractIntervalAction AllLinesBlinkAction() => new AllLinesBlinkAction(Engine, GetColoringLines(), LineRenderer, Config);

        /// <summary>The cells of the view reels that show a scatter icon.</summary>
        protected virtual AnimationLinesDataItem CreateAnimationItem()
        {
            var item = new AnimationLinesDataItem();
            for (var reel = 0; reel < ViewReels.Count; reel++)
            {
                for (var row = 0; row < ViewReels[reel].Count; row++)
                {
                    var icon = ViewReels[reel][row];
                    if (ScatterIcons.Contains(icon))
                        item.IconsBatch.Add(new IconIndex(reel, row, icon, true));
                }
            }
            return item;
        }

        protected virtual AbstractIntervalAction CreateSingleLineSoundBlinkAction(AnimationLinesDataItem animationItem) =>
            new SingleLineSoundBlinkAction(Engine, WinLines, LineModel, LineRenderer, Config, Animation, animationItem, new List<int>());
    }
}
