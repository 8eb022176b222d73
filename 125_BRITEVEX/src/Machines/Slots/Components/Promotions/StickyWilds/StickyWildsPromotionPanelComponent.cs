/*
 * Shows a promotion indicator panel on the reel scene and hides it while general free spins run.
 * The view is initialized only when the panel exists and the game did not start inside free spins.
 * After that, slot state free-spin start and stop events toggle the panel.
 */
using System.Linq;
using Monosyne.Ext;
using SF.Common.Logging;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Infra.Base;

namespace BRITEVEX.Machines.Slots.Components.Promotions.StickyWilds
{
    internal class StickyWildsPromotionPanelComponent : SlotComponentBase
    {
        readonly StickyWildsPromotionRepository _promoInfo;
        StickyWildsPromotionPanelView _view;

        public StickyWildsPromotionPanelComponent(PromotionsRepositoryComponent repositoryComponent)
        {
            _promoInfo = repositoryComponent.GetRepository<StickyWildsPromotionRepository>();
        }

        protected override void OnInitialize()
        {
            if (!_promoInfo.PromoEnabled)
                return;

            _view = new StickyWildsPromotionPanelView(Scenes.ReelScene);
            if (_view.Valid && StartGameResponse.FreeSpins.Count == 0)
                _view.Init();
        }

        protected override void OnStart()
        {
            // The PromoEnabled check comes first, so _view, which is created only when the promo
            // is enabled, is not read otherwise.
            if (!_promoInfo.PromoEnabled || !_view.Valid) return;

            GameEnvironment.SlotState.StartGeneralFreeSpins += OnStartFreeSpins;
            GameEnvironment.SlotState.StopGeneralFreeSpins  += OnStopFreeSpins;
        }

        private void OnStartFreeSpins(SpinResponseEx response)
        {
            _view.Hide();
        }

        private void OnStopFreeSpins(SpinResponseEx response)
        {
            _view.Show();
        }

        protected override void OnStop()
        {
            GameEnvironment.SlotState.StartGeneralFreeSpins -= OnStartFreeSpins;
            GameEnvironment.SlotState.StopGeneralFreeSpins -= OnStopFreeSpins;
        }
    }

    internal class StickyWildsPromotionPanelView : BRITEVEX.Machines.Slots.Components.Promotions.Common.PromoPanelViewBase
    {
        private const string StickyWildsPromotionPanelId = "scatter_promo_indicator";

        public StickyWildsPromotionPanelView(Monosyne.Scene.V3.ContainerNode scene) : base(scene, StickyWildsPromotionPanelId)
        {
        }

        /// <summary>
        /// Posts start only when no active state has the id show, so the event is not posted again
        /// while the panel is already showing.
        /// </summary>
        public void Show()
        {
            var activeStates = Panel.StateMachine.GetActiveStates();
            if (activeStates.All(state => state.Id != "show"))
                Panel.PostStateMachineEvent("start");
        }

        /// <summary>
        /// Mirrors Show: end is posted only while no active state has the id default.
        /// </summary>
        public void Hide()
        {
            var activeStates = Panel.StateMachine.GetActiveStates();
            if (activeStates.All(state => state.Id != "default"))
                Panel.PostStateMachineEvent("end");
        }
    }
}
