/*
 * Builds the action that plays when free-spin symbols land. Each matching cell animates its icon
 * while one shared number object shows the awarded count, flies to a placeholder and, on arrival,
 * bubbles an AddFreeSpinEvent up to the parent. OnInitialize must run first, because it looks up
 * the nodes, sounds and durations and precomputes the number offset. GetFreeSpinWinAction reads
 * the current spin response from the MakeRequest state and joins one parallel icon-and-flight
 * action per matching cell into a sequence. Which symbols count, and how many spins each adds,
 * comes from _freeSpinIconsWithWinValues.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ReelsEngine;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Controllers.Events;
using Core.Controllers.Infra.Events;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using static ReelsEngine.BaseGame.ActionPlans;

namespace BRITEVEX.Machines.Slots.Components
{
    public class FreeSpinMinigameComponent : SlotComponentBase
    {
        private AbstractNode _freeSpinsPlaceholder;
        private ControlNode _freeSpinsNumberObject;
        private BitmapTextNode _freeSpinsNumberText;
        private Vector2D _freeSpinsNumberOffset;

        /// <summary>
        /// Evaluated once, when the first flight is built. X comes from the placeholder itself and
        /// Y from the primary free-spin indicator's world position converted into reel-scene space,
        /// so later moves of the indicator are not followed.
        /// </summary>
        private Lazy<Vector2D> _movePlaceholder;

        private SoundPlayerNode _freeSpinsWin;
        private SoundPlayerNode _freeSpinsFlying;

        /// <summary>
        /// Move time for the number, taken from the enter action of the "duration" state; stays 0
        /// when that state is missing.
        /// </summary>
        protected float _moveDuration;
        protected float _flyAnimationDuration;

        /// <summary>
        /// Maps a symbol id to the free spins it awards. It starts empty, and with no entries no
        /// cell matches and GetFreeSpinWinAction returns an empty action.
        /// </summary>
        protected readonly Dictionary<int, int> _freeSpinIconsWithWinValues =
            new Dictionary<int, int>();

        /// <summary>
        /// Name of the animation started and stopped on each matching entity; empty by default.
        /// </summary>
        protected virtual string IconAnimationName => string.Empty;

        protected override void OnInitialize()
        {
            _freeSpinsPlaceholder = GameEnvironment.RootScene.FindById<AbstractNode>("fs_placeholder");

            _freeSpinsNumberObject = GameEnvironment.RootScene.FindById<ControlNode>("fs_numbers_object");
            _freeSpinsNumberText = _freeSpinsNumberObject.FindById<BitmapTextNode>("fs_numbers_text");

            var moveState = _freeSpinsNumberObject.StateMachine.FindStateById<BaseState>("duration");
            if (moveState != null)
                _moveDuration = moveState.EnterAction.DurationInMilliseconds;

            _flyAnimationDuration = _freeSpinsNumberObject.FindStateDuration("fly");

            // calc offset for fs number
            var iconsHolder = GameEnvironment.RootScene.FindById<AbstractNode>("icons_holder");
            var endPosition = iconsHolder.FindById<AbstractNode>("slot_end");
            var endSize = endPosition.BoundingRect.Size();

            _freeSpinsWin = GetSound("freespins_arriving");
            _freeSpinsFlying = GetSound("freespins_flying");

            _movePlaceholder = new Lazy<Vector2D>(() =>
            {
                return new Vector2D(_freeSpinsPlaceholder.TransformModel.Position.X,
                    Scenes.ReelScene.TransformModel.InvertTransformVector(
                        GameEnvironment.PrimaryFreeSpinIndicator.Node.TransformModel.WorldTransform
                            .Position).Y);
            });

            // Icons_holder world position plus the slot_end bounding size. A holder at (100, 50)
            // with a 20 by 30 end node gives (120, 80), which is added to each cell position.
            _freeSpinsNumberOffset = new Vector2D(
                iconsHolder.TransformModel.WorldTransform.Position.X + endSize.Width,
                iconsHolder.TransformModel.WorldTransform.Position.Y + endSize.Height);

            base.OnInitialize();
        }

        private SoundPlayerNode GetSound(string soundName)
        {
            // Breadth-first search of the sound tree; a missing name, or a node without a sound
            // player, yields null.
            var node = GameEnvironment.Sounds.BfSearch(soundName);
            if (node == null)
                return null;

            return node.FindByType<SoundPlayerNode>().FirstOrDefault();
        }

        private IEnumerable<AbstractIntervalAction> MakeFreeSpinWinIconsAnimation(ReelEngine engine,
            SpinResponseEx current)
        {
            var list = new List<AbstractIntervalAction>();
            var reels = current.ViewReels;
            for (int reelIndex = 0; reelIndex < reels.Count; reelIndex++)
            {
                for (int iconIndex = 0; iconIndex < reels[reelIndex].Count; iconIndex++)
                {
                    if (!_freeSpinIconsWithWinValues.ContainsKey(reels[reelIndex][iconIndex]))
                        continue;

                    Entity entity = engine.GetStopedEntity(reelIndex, iconIndex);
                    var entityIndex = engine.EntitiesEngine.GetComponentIndex(global::ReelsEngine.Components.ComponentNames.Position);
                    Vector2D position = entity.TryGetEntityIndex<Vector2D>(entityIndex);

                    // Icon animation and number flight run together for each cell, while the outer
                    // sequence plays the cells one after another because all of them reuse the one
                    // number object.
                    var sequence = new ParallelInterval(
                        new SequenceInterval(GetIconAnimation(engine, entity).ToList()),
                        new SequenceInterval(
                            GetFlyAnimation(position,
                                _freeSpinIconsWithWinValues[reels[reelIndex][iconIndex]])
                                .ToList()));

                    list.Add(sequence);
                }
            }

            return list;
        }

        private IEnumerable<AbstractIntervalAction> GetIconAnimation(ReelEngine engine, Entity entity)
        {
            yield return new FuncIntervalAction(() =>
            {
                engine.StartAnimation(entity, IconAnimationName);
            }, true);

            yield return global::ReelsEngine.BaseGame.ActionPlans.Sounds.Play(GetIconSound(engine, entity));

            // Holds the icon animation for the duration found for the empty action name.
            yield return new EmptyIntervalAction(0f)
                .WithDuration(GetFreeSpinIconAnimationDuration(string.Empty));

            yield return new FuncIntervalAction(() =>
            {
                engine.StopAnimation(entity, IconAnimationName);
            }, true);
        }

        private float GetFreeSpinIconAnimationDuration(string animationName)
        {
            var time = 0f;
            // Reads the reel-0 icon of the first key; this is reached only after a key matched, so
            // Keys.First() has an element. Returns 0 when the icon or the named action is missing.
            var icon = GameEnvironment.ReelEngine.IconModel.Icon(0, _freeSpinIconsWithWinValues.Keys.First(), true);
            AbstractAction animation;
            if (icon != null && ((ControlNode) icon).Actions.TryGetValue(animationName, out animation))
            {
                if (((AbstractIntervalAction) animation).DurationInMilliseconds > time)
                    time = ((AbstractIntervalAction) animation).DurationInMilliseconds;
            }

            return time;
        }

        public AbstractIntervalAction GetFreeSpinWinAction()
        {
            // The cast requires MakeRequest to be a ResponseState<SpinResponseEx>.
            var actions = new List<AbstractIntervalAction>(MakeFreeSpinWinIconsAnimation(GameEnvironment.ReelEngine,
                ((ResponseState<SpinResponseEx>) StateMachine.MakeRequest).CurrentResponse));

            if (actions.Any())
                return new SequenceInterval(actions);

            return new EmptyIntervalAction(0f);
        }

        private IEnumerable<AbstractIntervalAction> GetFlyAnimation(Vector2D position, int freeSpinWinCount)
        {
            // Runs when the iterator is enumerated, which the ToList in
            // MakeFreeSpinWinIconsAnimation does while the action is built, not when it plays. The
            // lambdas below run only at play time.
            _freeSpinsPlaceholder.TransformModel.Position = _movePlaceholder.Value;

            yield return new FuncIntervalAction(() =>
            {
                _freeSpinsNumberObject.PostStateMachineEvent("default");

                _freeSpinsNumberText.TextLineRenderer.Text = freeSpinWinCount.ToString();
                _freeSpinsNumberObject.TransformModel.Position = position + _freeSpinsNumberOffset;
            }, true);

            // Waits 70 percent of the icon animation before showing the number; a 1000 ms
            // animation gives a 700 ms wait.
            yield return new EmptyIntervalAction(0f)
                .WithDuration((int) Math.Round(0.7f * GetFreeSpinIconAnimationDuration(string.Empty)));

            var showDuration = _freeSpinsNumberObject.FindStateDuration("show");
            yield return new FuncIntervalAction(() =>
            {
                _freeSpinsNumberObject.PostStateMachineEvent("show");
            }, true);

            yield return new EmptyIntervalAction(0f).WithDuration(showDuration);

            // The fly state, the flying sound and the move to the placeholder over _moveDuration
            // start together, alongside a delay of the fly state's duration.
            yield return new ParallelInterval(
                Delay(_flyAnimationDuration),
                global::ReelsEngine.BaseGame.ActionPlans.Sounds.Play(_freeSpinsFlying),
                new FuncIntervalAction(() =>
                {
                    _freeSpinsNumberObject.PostStateMachineEvent("fly");
                }, true),

                new MoveToObject(_freeSpinsNumberObject, _freeSpinsPlaceholder)
                    .WithInterpolateFunction(Vector2D.LinearInterpolation)
                    .WithDuration(_moveDuration)
            );

            yield return new FuncIntervalAction(() =>
            {
                _freeSpinsNumberObject.PostStateMachineEvent("hide");
            }, true);

            // The flying sound is swapped for the arrival sound once the number is hidden.
            yield return global::ReelsEngine.BaseGame.ActionPlans.Sounds.Stop(_freeSpinsFlying);
            yield return global::ReelsEngine.BaseGame.ActionPlans.Sounds.Play(_freeSpinsWin);

            yield return new FuncIntervalAction(() =>
            {
                // The awarded count leaves this component only through this bubbling event, fired
                // after the flight.
                Parent.DispatchBubblingEvent(new AddFreeSpinEvent(freeSpinWinCount));
            }, true);
        }

        private static SoundPlayerNode GetIconSound(ReelEngine engine, Entity entity)
        {
            var iconIndex = engine.EntitiesEngine.GetComponentIndex(global::ReelsEngine.Components.ComponentNames.DrawableIndex);
            // When the entity has no drawable-index component, -1 is passed to the sound lookup.
            return engine.IconModel.GetIconSound(entity.TryGetEntityIndex(iconIndex, -1));
        }
    }
}
