/*
 * Builds the animation in which particles leave stopped icons on reel 0 and fly to a progress-step
 * node. The response stored by SetResponse decides the destination step. Without a stored
 * response, CreateParticleAnimation yields an empty action. Each particle moves through show_0,
 * show_1, a flight and hide, and all particles play in parallel.
 */
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using ReelsEngine;
using System.Collections.Generic;
using System.Linq;
using ReelsEngine.Components;

namespace BRITEVEX.Machines.Slots.Games.Game298.Slot
{
    public class CrystalSpellsParticleAnimator
    {
        /// <summary>
        /// Flight time in milliseconds.
        /// </summary>
        private const int FlyDuration = 750;

        private const string ParticleState1 = "show_0";
        private const string ParticleState2 = "show_1";
        private const string ParticleStateOff = "hide";

        /// <summary>
        /// Number of progress-step nodes; any higher progress maps to the last one.
        /// </summary>
        private const int MaxProgress = 8;

        private readonly AbstractNode[] _particles;
        private readonly AbstractNode[] _destHolders;

        private SpinResponseEx _response;
        private readonly ReelEngine _engine;
        private readonly Vector2D _offset;

        public CrystalSpellsParticleAnimator(ReelEngine engine, AbstractNode[] particles, AbstractNode[] destHolders, Vector2D offset)
        {
            _particles = particles;
            _destHolders = destHolders;
            _engine = engine;
            _offset = offset;
        }
        public AbstractIntervalAction CreateParticleAnimation(SetArray<int> reel, List<int> viewReel)
        {
            // No reel data or no response yet gives an empty action.
            if (reel == null || _response == null)
            {
                return new EmptyIntervalAction();
            }

            var actions = new List<AbstractIntervalAction>();
            // Each position uses the particle with the same index, so reel.Array must not be
            // longer than the particle array.
            for (var i = 0; i < reel.Array.Length; i++)
            {
                var particle = _particles[i] as ControlNode;

                var iconEntity = _engine.GetStopedEntity(0, reel.Array[i]);

                // Positions whose pre-fall icon has no node on reel 0 get no particle.
                if (_engine.IconModel.Icon(0, viewReel[i]) != null)
                {
                    // The position is set while the plan is built, not when it plays. It is read
                    // from the entity's Position component, falling back to the zero vector, with
                    // the offset added.
                    var iconPosition = iconEntity.TryGetEntityIndex(_engine.EntitiesEngine.GetComponentIndex(ComponentNames.Position), default(Vector2D)) + _offset;
                    particle.TransformModel.Position = iconPosition;

                    var singleParticleActions = new List<AbstractIntervalAction>();
                    var curlingState = particle.StateMachine.FindStateById(ParticleState1);
                    singleParticleActions.Add(new FuncIntervalAction(() => particle.StateMachine.SendEvent(new ParamEvent<string>(curlingState.Id))));
                    // Waits for show_0's enter action to finish before switching to show_1.
                    singleParticleActions.Add(new EmptyIntervalAction().WithDuration(curlingState.EnterAction.DurationInMilliseconds));
                    singleParticleActions.Add(new FuncIntervalAction(() => particle.StateMachine.SendEvent(new ParamEvent<string>(ParticleState2))));
                    // Uses the first active progressive state, so at least one must be active.
                    var dest = _destHolders[GetDestIndex(_response.ProgressiveStates.First(p => p.isActive).currentProgress)];
                    var fly = new MoveToObject(particle, dest).WithInterpolateFunction(Vector2D.LinearInterpolation).WithDuration(FlyDuration);
                    singleParticleActions.Add(fly);
                    singleParticleActions.Add(new FuncIntervalAction(() => particle.StateMachine.SendEvent(new ParamEvent<string>(ParticleStateOff))));
                    actions.Add(new SequenceInterval(singleParticleActions));
                }
            }

            return new ParallelInterval(actions);
        }

        public void SetResponse(SpinResponseEx response)
        {
            _response = response;
        }

        /// <summary>
        /// Maps progress to a zero-based step index clamped to 0..7: progress 0 or 1 gives 0, 5
        /// gives 4, 8 or 12 give 7, and negatives give 0.
        /// </summary>
        private int GetDestIndex(int progress)
        {
            var res = 0;
            if (progress > 0)
            {
                res = progress - 1;
            }

            if (progress >= MaxProgress)
            {
                res = MaxProgress - 1;
            }

            return res;
        }
    }
}
