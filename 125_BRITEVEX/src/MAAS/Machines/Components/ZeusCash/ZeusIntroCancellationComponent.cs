/*
 * Hides the parent of the scene's "zeus" control node after the slot state initializes, either at
 * once or when a touch hook is canceled. On the init event it creates the hook. If the next spin
 * will be a free spin, it hides the node right away without adding or subscribing to the hook;
 * otherwise it waits for the hook's Canceled event. The init event is consumed and not passed to
 * the base handler. Disposal detaches the handler and disposes the hook.
 */
using Core.Controllers.Infra.Events;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;

namespace BRITEVEX.MAAS.Machines.Components.ZeusCash
{
    public class ZeusIntroCancellationComponent: SlotComponentBase
    {
        private readonly TouchHook.Factory _touchHookFactory;
        private TouchHook _touchHook;

        public ZeusIntroCancellationComponent(TouchHook.Factory touchHookFactory)
        {
            _touchHookFactory = touchHookFactory;
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (e is SlotStateInitEvent)
            {
                OnSlotStateInitEvent();
                // Returning false here keeps the init event from the base handler.
                return false;
            }

            return base.HandleEvent(e);
        }

        protected override void OnDispose()
        {
            if (_touchHook != null)
            {
                _touchHook.Canceled -= OnCancelled;
                _touchHook.Dispose();
            }

            base.OnDispose();
        }

        private void OnSlotStateInitEvent()
        {
            _touchHook = _touchHookFactory.Invoke(nameof(ZeusIntroCancellationComponent));
            if (CurrentResponse.Spin.NextSpinWillBeFreeSpin)
            {
                OnCancelled();
                return;
            }

            _touchHook.Canceled += OnCancelled;
            _touchHook.Add();
        }

        private void OnCancelled()
        {
            var zeusScene = GameEnvironment.RootScene.BfSearch<Monosyne.Scene.V3.ControlNode>("zeus").Parent;
            zeusScene.Visible = false;
        }
    }
}
