/*
 * Drives per-reel anticipation icons through their state machine. Start posts "twink" to the icon
 * at the given reel and index, Stop posts "default", and AnimationDuration reads how long the
 * "twink" state lasts. Engine must be assigned before any call, because every lookup goes through
 * its icon model.
 */
using Monosyne.Scene.V3;
using ReelsEngine;
using Monosyne.Ext;

namespace BRITEVEX.Machines.Slots.Components
{
    internal class SeparateAnticipationIconActivator : IReelAnimationActivator
    {
        private readonly int[] _anticipationIcons;
        
        public ReelEngine Engine { get; set; }

        public SeparateAnticipationIconActivator(int[] anticipationIcons)
        {
            _anticipationIcons = anticipationIcons;
        }
        
        public void Start(IReelActivatorParameters parameters)
        {
            GetAnticipationIcon(parameters.ReelNumber, parameters.IconIndex).PostStateMachineEvent("twink");
        }
        
        public void Stop(IReelActivatorParameters parameters)
        {
            // An icon index of -1 resets every configured anticipation icon on that reel instead
            // of a single one.
            if (parameters.IconIndex == -1)
            {
                foreach (int index in _anticipationIcons)
                {
                    GetAnticipationIcon(parameters.ReelNumber, index).PostStateMachineEvent("default");
                }

                return;
            }

            GetAnticipationIcon(parameters.ReelNumber, parameters.IconIndex).PostStateMachineEvent("default");
        }

        public float AnimationDuration(IReelActivatorParameters parameters)
        {
            return GetAnticipationIcon(parameters.ReelNumber, parameters.IconIndex).FindStateDuration("twink");
        }
        
        private ControlNode GetAnticipationIcon(int reelIndex, int iconIndex)
        {
            // Assumes the icon node's first child is a ControlNode; the state events are posted to
            // that child, not to the icon itself.
            return (ControlNode) Engine.IconModel.Icon(reelIndex, iconIndex).Children[0];
        }
    }
}
