/*
 * Blinks one winning line using a prepared AnimationLinesDataItem. It starts the win animation on
 * each animated icon, draws the line pieces, blinks them, stops the animations and clears the
 * lines, all in sequence. SingleLineSoundBlinkAction wraps that sequence in a sound picked from
 * the line's icons at construction, preferring non-wild icons. It can also run a supplied action
 * in place of the blink. The data item must already hold its icon and line batches when Create
 * runs.
 */
namespace BRITEVEX.Machines.Slots.Components.Actions.Lines
{
    using global::ReelsEngine.BaseGame;
    using global::ReelsEngine.BaseGame.Config;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Ext.Actions;
    using global::ReelsEngine.Lines;
    using System.Collections.Generic;
    using ReelNetAPI = global::ReelsEngine.BaseGame.ReelNetAPI;
    using ReelEngine = global::ReelsEngine.ReelEngine;
    using System.Linq;
    using Monosyne.Scene.V3;
    using BRITEVEX.ReelsEngine;
    using Sounds;

    internal class SingleLineBlinkAction : BaseAnimWinLineAction, ISkippableAction
    {
        protected readonly AnimationLinesDataItem AnimationData;
        protected readonly string SingleAnimName;

        public SingleLineBlinkAction(ReelEngine engine,
            IEnumerable<ReelNetAPI.Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            string animation,
            AnimationLinesDataItem animationData,
            string singleAnimName = null)
            : base(engine, winLines, lineModel, lineRenderer, config, animation)
        {
            AnimationData = animationData;
            // A null name is stored as an empty string. This name is the animation key whose
            // length sets the blink time.
            SingleAnimName = singleAnimName ?? string.Empty;
        }

        protected override AbstractIntervalAction Build()
        {
            return Create();
        }

        protected virtual AbstractIntervalAction Create()
        {
            var actions = new List<AbstractIntervalAction>();
            var iconsEndActions = new List<AbstractIntervalAction>();

            // durationAnim ends as the longest SingleAnimName animation among the animated icons,
            // or 0 when none has that animation.
            float durationAnim = 0.0f;
            for (int k = 0; k < AnimationData.IconsBatch.Count; k++)
            {
                IconIndex iconIndex = AnimationData.IconsBatch[k];

                // Icons not flagged IsAnimated get no start or stop action and do not count toward
                // the duration.
                if (iconIndex.IsAnimated)
                {
                    var iconNode = Engine.IconModel.Icon(0, iconIndex.DrawableIndex);

                    AbstractAction anim;
                    if (iconNode != null && iconNode.Actions.TryGetValue(SingleAnimName, out anim)
                            && anim.DurationInMilliseconds > durationAnim)
                    {
                        durationAnim = anim.DurationInMilliseconds;
                    }

                    actions.Add(StartAnimationOnIcon(iconIndex.Reel, iconIndex.Line));
                    // Stop actions are collected separately so every animation stops only after
                    // the blink, in the order they started.
                    iconsEndActions.Add(StopAnimationOnIcon(iconIndex.Reel, iconIndex.Line));
                }
            }

            // Lines are drawn before the blink, animations stop after it, and the renderer is
            // cleared last, so the next step starts with no lines drawn.
            actions.Add(AddDrawableLines(AnimationData.LinesBatch));
            actions.Add(GetLineBlinkAction(durationAnim));
            actions.AddRange(iconsEndActions);
            actions.Add(new ClearLinesAction(LineRenderer));

            return new SequenceInterval(actions);
        }

        /// <summary>
        /// The ISkippableAction hook; it ends this action at once through End().
        /// </summary>
        public void Skip()
        {
            End();
        }

        protected virtual AbstractIntervalAction GetLineBlinkAction(float durationAnim)
        {
            // Example: with animations of 1200 and 800 ms, the blink is wrapped in a 1200 ms
            // TimedIntervalAction. With 0 it runs on its configured duration and iterations.
            var action = new LineBlinkAction(LineRenderer, Config.BlinkDuration, Config.BlinkIterations, false);
            return durationAnim > 0.0f ? new TimedIntervalAction(action, durationAnim) : (AbstractIntervalAction)action;
        }
    }

    internal class SingleLineSoundBlinkAction : SingleLineBlinkAction
    {
        protected SoundPlayerNode Sound;
        /// <summary>
        /// When set, this runs between sound start and stop in place of Create().
        /// </summary>
        private readonly AbstractIntervalAction _noSoundAction;

        public SingleLineSoundBlinkAction(ReelEngine engine,
            IEnumerable<ReelNetAPI.Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            string animation,
            AnimationLinesDataItem animationData,
            IEnumerable<int> wildIcons,
            string singleAnimName = null)
            : base(engine, winLines, lineModel, lineRenderer, config, animation, animationData, singleAnimName)
        {
            // Drawable ids not in wildIcons, made distinct by Except, are tried in order, and the
            // first one with a sound wins. All icons are tried only when every one is wild.
            // Example: ids [3,7,3] with wild {7} try 3 alone, so if 3 has no sound, Sound stays
            // null even if 7 has one.
            if (animationData.IconsBatch.Count > 0)
            {
                var nonWildIcons = animationData.IconsBatch.Select(p => p.DrawableIndex).Except(wildIcons).ToList();
                if (nonWildIcons.Count > 0)
                {
                    foreach (int drawableIndex in nonWildIcons)
                    {
                        Sound = engine.IconModel.GetIconSound(drawableIndex);
                        if (Sound != null)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    foreach (IconIndex iconIndex in animationData.IconsBatch)
                    {
                        Sound = engine.IconModel.GetIconSound(iconIndex.DrawableIndex);
                        if (Sound != null)
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same, with no icon taken for a wild: the sound of the first icon on the line that has one.
        /// </summary>
        public SingleLineSoundBlinkAction(ReelEngine engine,
            IEnumerable<ReelNetAPI.Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            string animation,
            AnimationLinesDataItem animationData)
            : this(engine, winLines, lineModel, lineRenderer, config, animation, animationData, new int[0])
        {
        }

        public SingleLineSoundBlinkAction(ReelEngine engine,
            IEnumerable<ReelNetAPI.Line> winLines,
            AnimationLinesDataItem animationData,
            IEnumerable<int> wildIcons,
            AbstractIntervalAction noSoundAction)
            : this(engine, winLines, null, null, null, null, animationData, wildIcons)
        {
            _noSoundAction = noSoundAction;
        }

        protected override AbstractIntervalAction Build()
        {
            // The sound starts before the blink or the supplied action and is stopped after it.
            return new SequenceInterval(
                new PlaySoundAction(Sound),
                _noSoundAction ?? Create(),
                new StopSoundAction(Sound)
            );
        }
    }
}
