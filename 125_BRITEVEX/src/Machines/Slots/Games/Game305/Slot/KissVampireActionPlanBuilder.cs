/*
 * Builds the reel win animations for a slot in which a block of stacked symbols plays a large
 * video before the usual line animations. Each build method asks SuperStackDetector for a block in
 * the visible reels and winning lines. With no valid block it defers to the base builder. With
 * one, it chains the block action before the base animation. The block action starts the video
 * through the injected activator, together with a looping icon animation and the icon's sound,
 * waits the video's length, then stops all three. In free spins the background sound node found at
 * construction is paused first and played again afterwards.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.Utils;
using System.Linq;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Lines;
// using ReelsEngine.Scene; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;
using BRITEVEX.Machines.Slots.Games.Game305.Slot;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.ReelsEngine;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Games.Game305.Slot
{
    internal class KissVampireActionPlanBuilder : RegularWildActionPlanBuilder
    {
        private readonly IReelAnimationActivator _bigVideoActivator;
        private readonly IIconModel _iconModel;
        private readonly SuperStackDetector _stackDetector;
        private readonly SoundPlayerNode _bgSound;
        public KissVampireActionPlanBuilder(
            ReelEngine engine,
            ISlotEventDispatcher slotEventDispatcher,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            string animationName,
            IReelAnimationActivator anticipatorActivator,
            IReelAnimationActivator wildActivator,
            IReelAnimationActivator featureActivator,
            List<int> wildIcons,
            List<int> scatterIcons,
            IWildEnumerator wildEnumerator,
            IReelAnimationActivator bigVideoActivator,
            SlotParams slotParams,
            IIconModel iconModel,
            ContainerNode rootScene)
            : base(engine, slotEventDispatcher, lineModel, lineRenderer, animationName, anticipatorActivator, wildActivator, featureActivator, wildIcons, scatterIcons, wildEnumerator)
        {
            _bigVideoActivator = bigVideoActivator;
            _iconModel = iconModel;

            // Expects a "reels_free_spin" node whose first child is a SoundPlayerNode; an empty
            // child list or a different node type makes construction throw.
            var bgSoundParentNode = rootScene.FindById<AbstractNode>("reels_free_spin");
            _bgSound = (SoundPlayerNode)bgSoundParentNode.Children.ElementAt(0);
            _stackDetector = new SuperStackDetector(new Size(3, 3), new Size(slotParams.SlotColumns, slotParams.SlotRows), slotParams.WildIcons);
        }

        public override AbstractIntervalAction BuildRegularLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
        {
            // An invalid result means no qualifying block, and the animation is exactly the base
            // one.
            var stack = _stackDetector.GetSuperStack(viewReels, winLines);
            if (!stack.IsValid)
            {
                return base.BuildRegularLineAnimation(winLines, viewReels, config, sounds);
            }

            return new SequenceInterval(
                global::ReelsEngine.BaseGame.ActionPlans.Sounds.Stop(sounds.GetStartSpinSound()),
                GetSuperStackAction(stack),
                base.BuildRegularLineAnimation(winLines, viewReels, config, sounds));
        }

        public override AbstractIntervalAction BuildFreeSpinsLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
        {
            var stack = _stackDetector.GetSuperStack(viewReels, winLines);
            if (!stack.IsValid)
            {
                return base.BuildFreeSpinsLineAnimation(winLines, viewReels, config, sounds);
            }

            // The free-spin background sound is paused during the block video and the line
            // animations, and is played again only after both finish.
            return new SequenceInterval(
                global::ReelsEngine.BaseGame.ActionPlans.Sounds.Pause(_bgSound),
                GetSuperStackAction(stack),
                base.BuildFreeSpinsLineAnimation(winLines, viewReels, config, sounds),
                new FuncIntervalAction(() => _bgSound.Play(), true));
        }

        /// <summary>
        /// Auto spins add the block video like regular spins and leave the free-spin background sound alone.
        /// </summary>
        public override AbstractIntervalAction BuildAutoSpinsLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
        {
            var stack = _stackDetector.GetSuperStack(viewReels, winLines);
            if (!stack.IsValid)
            {
                return base.BuildAutoSpinsLineAnimation(winLines, viewReels, config, sounds);
            }

            return new SequenceInterval(
                global::ReelsEngine.BaseGame.ActionPlans.Sounds.Stop(sounds.GetStartSpinSound()),
                GetSuperStackAction(stack),
                base.BuildAutoSpinsLineAnimation(winLines, viewReels, config, sounds));
        }

        public override AbstractIntervalAction BuildScatterLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IAnticipationConfig anticipatorConfig, IReelSoundModel sounds)
        {
            var superStack = _stackDetector.GetSuperStack(viewReels, winLines);
            AnimationLinesData linesData = new AnimationLinesData();
            AnimationLinesDataItem linesItem = new AnimationLinesDataItem();

            // A LineIndex of 0 marks the scatter entry, while other entries are 1-based pay lines,
            // hence the minus one before GetLine.
            foreach (var line in winLines.Where(p => p.LineIndex != 0))
            {
                linesItem.LinesBatch.Add(lineModel.GetLine(line.LineIndex - 1));
            }

            // Recorded before the scatter batch is built, so it reflects pay lines only.
            bool emptyReelLines = linesItem.LinesBatch.Count == 0;

            linesData.Add(linesItem);

            linesItem = new AnimationLinesDataItem();

            var scatterValue = winLines.FirstOrDefault(p => p.LineIndex == 0);

            if (scatterValue != null && scatterValue.IconsIndexes != null)
            {
                foreach (var index in scatterValue.IconsIndexes)
                {
                    linesItem.LinesBatch.Add(new ColoringLine(Color.Yellow, lineModel.GetSymbolBoundLine(index).Line));

                    // Icon indexes run row by row: with 5 reels, index 7 is reel 2, row 1.
                    int reelNumber = index % reelCount; //column number
                    int reelPosition = index / reelCount; // row number
                    int iconIndex = viewReels[reelNumber][reelPosition];

                    linesItem.IconsBatch.Add(new IconIndex(reelNumber, reelPosition, iconIndex, true));
                }
            }

            linesData.Add(linesItem);

            var actionsList = new List<AbstractIntervalAction>();

            if (superStack.IsValid)
            {
                actionsList.Add(GetSuperStackAction(superStack));
            }

            // The start-spin sound is stopped here only when the win holds no pay lines, only
            // scatter.
            if (emptyReelLines)
            {
                actionsList.Add(global::ReelsEngine.BaseGame.ActionPlans.Sounds.Stop(sounds.GetStartSpinSound()));
            }

            // Line blinking and the line sound run side by side, after any block video has
            // finished.
            actionsList.Add(
                new ParallelInterval(
                    global::ReelsEngine.BaseGame.ActionPlans.Line.StartLineAnimations(engine, lineRenderer, linesData, animationName, (float)config.BlinkDuration, config.BlinkIterations, WildIcons, WildEnumerator, viewReels, wildActivator),
                    Common.RegularWildActionPlans.Sounds.StartLineSound(engine, linesData, animationName, config.BlinkDuration, config.BlinkIterations, sounds, WildIcons, false)));

            return new SequenceInterval(actionsList);
        }

        private AbstractIntervalAction GetSuperStackAction(SuperStackDescription superStack)
        {
            // The activator parameter packs the block size as width times 10 plus height, so a 3
            // by 3 block gives 33, which KissVampireBigVideoActivator splits back into 3 and 3.
            var startActionsList = new List<AbstractIntervalAction>
                                   {
                                       new FuncIntervalAction(() =>
                                           _bigVideoActivator.Start(new ReelActivatorParameters(superStack.Position.X, superStack.Position.Y, superStack.IconId, superStack.Size.Width * 10 + superStack.Size.Height)), true)
                                   };
            var endActionsList = new List<AbstractIntervalAction>
                                 {
                                     new FuncIntervalAction(() =>
                                         _bigVideoActivator.Stop(new ReelActivatorParameters(superStack.Position.X, superStack.Position.Y, superStack.IconId, superStack.Size.Width * 10 + superStack.Size.Height)), true)
                                 };

            foreach (var icon in superStack.AdditionalIcons)
            {
                // "repeated" is the looping action KissVampireIconModel registers on its low
                // icons, and it is stopped in the matching end list.
                startActionsList.Add(global::ReelsEngine.BaseGame.ActionPlans.Line.StartAnimationOnIcon(engine, icon.ReelId, icon.RowId, "repeated"));
                endActionsList.Add(global::ReelsEngine.BaseGame.ActionPlans.Line.StopAnimationOnIcon(engine, icon.ReelId, icon.RowId, "repeated"));
            }

            startActionsList.Add(global::ReelsEngine.BaseGame.ActionPlans.Sounds.Play(_iconModel.GetIconSound(superStack.IconId)));
            endActionsList.Add(global::ReelsEngine.BaseGame.ActionPlans.Sounds.Stop(_iconModel.GetIconSound(superStack.IconId)));

            var superStackStartAction = new ParallelInterval(startActionsList);
            // The Beginning handler sends the same start event as the first start action, so the
            // video state is entered as soon as the parallel group begins.
            superStackStartAction.Beginning += () =>
                                               _bigVideoActivator.Start(new ReelActivatorParameters(superStack.Position.X, superStack.Position.Y, superStack.IconId, superStack.Size.Width * 10 + superStack.Size.Height));

            var superStackEndAction = new ParallelInterval(endActionsList);

            // The delay equals the video state's enter-action duration; if that state is not
            // found, the duration is 0 and the stop actions follow at once.
            return new SequenceInterval(
                superStackStartAction,
                global::ReelsEngine.BaseGame.ActionPlans.Delay(_bigVideoActivator.AnimationDuration(new ReelActivatorParameters(superStack.Position.X, superStack.Position.Y, superStack.IconId, superStack.Size.Width * 10 + superStack.Size.Height))),
                superStackEndAction);
        }
    }
}
