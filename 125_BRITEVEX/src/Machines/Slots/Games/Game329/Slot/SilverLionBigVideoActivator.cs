/*
 * Positions and shows the multiplier overlay and low-icon background that go with a super-stack
 * big video, and forwards start and stop to the video itself. Start shifts both nodes by the
 * stack's column and posts state-machine events built from the stack's icon, width and multiplier.
 * Stop returns both nodes to the default state. AnimationDuration exposes the video's length,
 * which the action-plan builder uses for all its waits.
 */
using System.Linq;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.BigVideo;
using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;

namespace BRITEVEX.Machines.Slots.Games.Game329.Slot
{
    public class SilverLionBigVideoActivator
    {
        private const string DefaultStateTemplate = "default";
        private const string MultStateTemplate = "multip_{0}_{1}";
        private const string BgStateTemplate = "show_{0}";

        private readonly IBigVideoObject _bigVideo;

        private readonly ControlNode _multContainer;
        private readonly ControlNode _multAmount;
        private readonly ControlNode _lowIconBg;
        private readonly Vector2D _symbolSize;

        /// <summary>
        /// Captured once at construction, so each Start offsets from the original position instead
        /// of adding to the previous one.
        /// </summary>
        private readonly Vector2D _multInitPosition;
        private readonly Vector2D _bgInitPosition;

        public SilverLionBigVideoActivator(IBigVideoObject silverLionBigVideo, ControlNode multiplier, ControlNode lowIconBg, Vector2D symbolSize)
        {
            _bigVideo = silverLionBigVideo;
            _multContainer = multiplier;
            _lowIconBg = lowIconBg;
            _symbolSize = symbolSize;
            _multInitPosition = _multContainer.TransformModel.Position;
            _bgInitPosition = _lowIconBg.TransformModel.Position;
            // Fallback multiplier node, used when no icon-specific size node exists.
            _multAmount = multiplier.FindById<ControlNode>("size");
        }

        public void Start(BigVideoParameters parameters)
        {
            // Only X is offset: a symbol width of 200 and a stack at column 2 move the nodes 400
            // to the right.
            var posOffset = new Vector2D(_symbolSize.X * parameters.SuperStack.Position.X, 0f);
            var isOneComponent = !SilverLionUtils.HighIcons.Contains(parameters.SuperStack.IconId);
            // Only low icons (those not in HighIcons) get the background; for a stack of width 3
            // the event is "show_3".
            if (isOneComponent)
            {
                _lowIconBg.TransformModel.Position = _bgInitPosition + posOffset;
                _lowIconBg.PostStateMachineEvent(string.Format(BgStateTemplate, parameters.SuperStack.Size.Width));
            }

            // Restarting first clears any state left from a previous stack before the new events
            // are posted.
            _multContainer.RestartStateMachine();
            // A child named size_icon_ plus the icon id, such as size_icon_7, takes priority over
            // the shared "size" node. A multiplier of 5 posts "x5", and a width-2 stack of icon 7
            // posts "multip_7_2".
            var multAmount = _multContainer.FindById<ControlNode>("size_icon_"+parameters.SuperStack.IconId) ?? _multAmount;
            multAmount.PostStateMachineEvent($"x{parameters.SuperStack.Multiplier}");
            _multContainer.PostStateMachineEvent(string.Format(MultStateTemplate, parameters.SuperStack.IconId, parameters.SuperStack.Size.Width));
            _multContainer.TransformModel.Position = _multInitPosition + posOffset;

            _bigVideo.Start(parameters);
        }

        public void Stop(BigVideoParameters parameters)
        {
            // Both nodes get "default" whatever the icon type, even when the background was never
            // shown.
            _multContainer.PostStateMachineEvent(DefaultStateTemplate);
            _lowIconBg.PostStateMachineEvent(DefaultStateTemplate);

            _bigVideo.Stop(parameters);
        }

        public int AnimationDuration()
        {
            return _bigVideo.Duration;
        }
    }
}
