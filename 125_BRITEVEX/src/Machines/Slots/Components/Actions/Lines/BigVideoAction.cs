/*
 * Plays the big video effect for a super stack found in the spin response. Detection happens once
 * in the constructor; Build then returns an empty action when no valid stack exists, otherwise a
 * three-step sequence: a parallel group that starts the video activator, a looping icon animation
 * on every additional stack icon and the icon's sound; a delay of the activator's animation
 * duration; and a parallel group that stops the activator, those animations and the sound.
 */
using System.Collections.Generic;
using Core.Controllers.Infra.Events;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.BigVideo;
using BRITEVEX.Machines.Slots.Games.Common.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;

using static ReelsEngine.BaseGame.ActionPlans;
using BigVideoActivator = BRITEVEX.Machines.Slots.Games.Common.BigVideo.BigVideoActivator;

namespace BRITEVEX.Machines.Slots.Components.Actions.Lines
{
    internal class BigVideoAction : BaseAction
    {
        /// <summary>
        /// Animation name started and stopped on each additional super stack icon.
        /// </summary>
        private const string RepeatedActionName = "repeated";

        private readonly ReelEngine _reelEngine;
        private readonly IIconModel _iconModel;
        private readonly BigVideoActivator _bigVideoActivator;
        private readonly SuperStackDescription _superStack;

        public BigVideoAction(ReelEngine reelEngine,
                                 IIconModel iconModel,
                                 ResponseSuperStackDetector stackDetector,
                                 Networking.Model.SpinResponseEx response,
                                 BigVideoActivator bigVideoActivator)
        {
            _reelEngine = reelEngine;
            _iconModel = iconModel;
            _bigVideoActivator = bigVideoActivator;
            // The stack is read from the response passed in here, so the action presents this
            // response whenever it is later built.
            _superStack = stackDetector.GetSuperStack(response);
        }

        protected override AbstractIntervalAction Build()
        {
            if (!_superStack.IsValid)
                return new EmptyIntervalAction();

            // Start uses parameters built with false, while the stop step builds new ones from the
            // same stack with true.
            var parameters = new BigVideoParameters(_superStack, false);

            var startActions = new List<AbstractIntervalAction>
            {
                new FuncIntervalAction(() =>
                    {
                        _bigVideoActivator.Start(parameters);
                    }, true)
            };

            var endActions = new List<AbstractIntervalAction>
            {
                new FuncIntervalAction(() =>
                {
                    _bigVideoActivator.Stop(new BigVideoParameters(_superStack, true));
                }, true)
            };

            // The start and stop lists each get one entry per additional icon, addressed by reel
            // and row, so every animation started here is also stopped in the end group.
            foreach (var superStackIcon in _superStack.AdditionalIcons)
            {
                startActions.Add(StartAnimationOnIcon(superStackIcon.ReelId, superStackIcon.RowId, RepeatedActionName));
                endActions.Add(StopAnimationOnIcon(superStackIcon.ReelId, superStackIcon.RowId, RepeatedActionName));
            }
            SoundPlayerNode sound = _iconModel.GetIconSound(_superStack.IconId);
            // The sound is looked up once at build time; a null result is tolerated and simply
            // plays and stops nothing.
            startActions.Add(new FuncIntervalAction(() => { if (sound != null) sound.Play(); }, true));

            endActions.Add(new FuncIntervalAction(() => { if (sound != null) sound.Stop(); }, true));
            
            endActions.Add(global::ReelsEngine.BaseGame.ActionPlans.Sounds.Stop(_iconModel.GetIconSound(_superStack.IconId)));

            var startAction = new ParallelInterval(startActions);
            startAction.Beginning += () => _bigVideoActivator.Start(parameters);
            var endAction = new ParallelInterval(endActions);

            // AnimationDuration is read when Build runs, not when the delay begins, so the wait
            // matches the activator's duration at that moment.
            return new SequenceInterval(startAction, Delay(_bigVideoActivator.AnimationDuration()), endAction);
            
        }

        /// <summary>
        /// The entity is resolved when the action runs, and the animation name is passed in rather
        /// than taken from a field.
        /// </summary>
        private AbstractIntervalAction StartAnimationOnIcon(int reelIndex, int lineIndex, string actionName)
        {
            return new FuncIntervalAction(() =>
            {
                Entity entity = _reelEngine.GetStopedEntity(reelIndex, lineIndex);


                _reelEngine.StartAnimation(entity, actionName);
            }, true);
        }

        private AbstractIntervalAction StopAnimationOnIcon(int reelIndex, int lineIndex, string actionName)
        {
            return new FuncIntervalAction(() =>
            {
                Entity entity = _reelEngine.GetStopedEntity(reelIndex, lineIndex);
                _reelEngine.StopAnimation(entity, actionName);
            }, true);
        }
    }
}
