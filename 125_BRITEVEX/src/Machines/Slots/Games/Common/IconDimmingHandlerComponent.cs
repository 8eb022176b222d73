/*
 * Darkens or restores the reels area in response to dimming events. By default it acts on the
 * parent node of the reels node, or on a node named by CustomHolder. The holder's color at
 * initialization is kept as the baseline: dimming scales every channel of it by FadeDepth, and
 * undimming restores it exactly. Repeated events asking for the current state are ignored, so the
 * color changes only on real transitions.
 */
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data;
using XLog;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public class IconDimmingHandlerComponent : SlotComponentBase
    {
        public static readonly Logger Log = LogManager.Default.GetLogger(nameof(IconDimmingHandlerComponent));

        /// <summary>
        /// When null, the holder is the parent of the node with id reels. Otherwise it is the node
        /// with this id.
        /// </summary>
        public string CustomHolder;

        /// <summary>
        /// Multiplies each channel, alpha included. For example, 255 becomes 204. A value that
        /// pushes a channel past 255 makes Convert.ToByte throw OverflowException.
        /// </summary>
        public double FadeDepth = 0.8;

        protected AbstractNode DimmingHolder;

        protected Color _defaultColor;
        /// <summary>
        /// Starts as false, so a disable event arriving before any enable event changes nothing.
        /// </summary>
        protected bool _currentDimmingState;

        protected override void OnInitialize()
        {
            base.OnInitialize();
            DimmingHolder = CustomHolder != null
                ? GameEnvironment.RootScene.FindById<AbstractNode>(CustomHolder)
                : GameEnvironment.RootScene.FindById<AbstractNode>("reels")?.Parent;
            // The holder must resolve to a node here. Its color at this moment becomes the
            // undimmed baseline.
            _defaultColor = DimmingHolder.TransformModel.Color;
        }

        protected override bool HandleEvent(Core.Controllers.Infra.Events.IEvent e)
        {
            var dimmingEvent = e as DimmingEvent;
            if (dimmingEvent != null) HandleDimming(dimmingEvent);

            return base.HandleEvent(e);
        }

        protected void HandleDimming(DimmingEvent dimmingEvent)
        {
            // Any dimming event whose Id is not EnableDimmingEvent is treated as a request to
            // undim.
            var desiredDimmerState = dimmingEvent.Id == "EnableDimmingEvent";
            if (desiredDimmerState == _currentDimmingState)
            {
                // required state is already set.
                return;
            }

            _currentDimmingState = desiredDimmerState;

            ChangeDimmingStateInternal(desiredDimmerState);
        }

        protected virtual void ChangeDimmingStateInternal(bool state)
        {
            Log.Info($"Dimming changed to {state}");
            // The color change runs as an action started on the root scene, not immediately on the
            // calling thread.
            GameEnvironment.RootScene.StartActionAsync(state ? DimIcons() : UndimIcons());
        }

        private AbstractIntervalAction DimIcons()
        {
            // The dimmed color is always computed from the stored baseline, so repeated dimming
            // cannot compound. Convert.ToByte rounds each product to the nearest value.
            return new FuncIntervalAction(() => { DimmingHolder.TransformModel.Color = new Color(System.Convert.ToByte(_defaultColor.A*FadeDepth), System.Convert.ToByte(_defaultColor.R*FadeDepth), System.Convert.ToByte(_defaultColor.G*FadeDepth), System.Convert.ToByte(_defaultColor.B*FadeDepth)); }, true);
        }

        private AbstractIntervalAction UndimIcons()
        {
            return new FuncIntervalAction(() => { DimmingHolder.TransformModel.Color = _defaultColor; }, true);
        }
    }
}
