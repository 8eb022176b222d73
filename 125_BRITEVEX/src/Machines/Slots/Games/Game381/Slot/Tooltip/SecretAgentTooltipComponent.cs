/*
 * Connects a touch area on the root scene to a tooltip popup. OnInitialize finds both nodes by
 * name with BfSearch and disables the touch area when the start response contains free spins. The
 * progressive meter enable and disable events then switch it back on or off. OnStart subscribes
 * the touch handler and OnStop removes it, so OnInitialize must have run before OnStart
 * dereferences the field.
 */
namespace BRITEVEX.Machines.Slots.Games.Game381.Slot.Tooltip
{
    using Monosyne.Events;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using BRITEVEX.Machines.Slots.Components;
    using BRITEVEX.Machines.Slots.Components.Infra;
    using BRITEVEX.Machines.Slots.Games.Common.Commands;
    using BRITEVEX.SlotEventDispatcher;

    using Scenes = BRITEVEX.Machines.Slots.Games.Common.Scenes;

    internal class SecretAgentTooltipComponent : SlotComponentBase
    {
        private WidgetNode _tooltipTouchArea;

        private ControlNode _tooltipMethaphora;

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _tooltipMethaphora = GameEnvironment.RootScene.BfSearch<ControlNode>("tooltip");
            _tooltipTouchArea = GameEnvironment.RootScene.BfSearch<WidgetNode>("tooltipToucharea");

            // For example, a start response holding 3 free spins leaves the area disabled until
            // ProgressiveMeterEnableEventId arrives.
            _tooltipTouchArea.Disabled = StartGameResponse.FreeSpins.Count != 0;
        }

        protected override bool HandleEvent(Core.Controllers.Infra.Events.IEvent e)
        {
            // Both meter event ids return false directly, so base.HandleEvent never sees them.
            if (SimpleEventWithId.IsSimpleEvent(e, "ProgressiveMeterEnableEventId"))
            {
                _tooltipTouchArea.Disabled = false;

                // To not disable some another things
                return false;
            }

            if (SimpleEventWithId.IsSimpleEvent(e, "ProgressiveMeterDisableEventId"))
            {
                _tooltipTouchArea.Disabled = true;

                // To not disable some another things
                return false;
            }

            return base.HandleEvent(e);
        }

        protected override void OnStart()
        {
            base.OnStart();

            _tooltipTouchArea.TouchEvent += TooltipTouchAreaOnTouchEvent;
        }

        protected override void OnStop()
        {
            // The handler is removed before base.OnStop, which keeps repeated start and stop
            // cycles from stacking subscriptions.
            _tooltipTouchArea.TouchEvent -= TooltipTouchAreaOnTouchEvent;

            base.OnStop();
        }

        private void TooltipTouchAreaOnTouchEvent(AbstractNode sceneObject, AbstractTouchEvent abstractTouchEvent)
        {
            // Only TouchEvent instances open the tooltip; other AbstractTouchEvent subclasses are
            // ignored, and each accepted touch builds and runs a new ShowToolTipCommand.
            if (abstractTouchEvent is TouchEvent)
            {
                new ShowToolTipCommand(_tooltipMethaphora, Scenes.PopupsScene, "show", "default")
                    .Execute();
            }
        }
    }
}
