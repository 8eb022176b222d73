/*
 * When the stacked scatter promo is enabled, this component takes over the reel stop animation at
 * game start. It registers a factory under the "default" key for four stop-request transitions:
 * regular spin, scatter, free spin and bonus. Each factory builds a
 * StackedScatterPromoSlotStopAction when its transition runs, using the responses current at that
 * moment. The spin config and sound model are chosen by whether the spin belongs to free spins.
 */
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Animations;
using BRITEVEX.Machines.Slots.Components.Animations.AnimationEvents;
using BRITEVEX.Machines.Slots.Components.Events;

namespace BRITEVEX.Machines.Slots.Components.Promotions.StackedScatter
{
    internal class StackedScatterPromoAnimationComponent : AnimationComponentBase
    {
        private readonly StackedScatterPromoRepository _repository;

        public StackedScatterPromoAnimationComponent(PromotionsRepositoryComponent repositoryComponent)
        {
            _repository = repositoryComponent.GetRepository<StackedScatterPromoRepository>();
        }

        protected override void OnStart()
        {
            // The promo stop action needs both the anticipation config and the activator, so
            // without them the default stop animations are left in place.
            if (!_repository.PromoEnabled || GameEnvironment.GameConfig.AnticipationConfig == null
                || GameEnvironment.AnticipatorActivator == null)
            {
                return;
            }

            ApplyScatterPromo();
        }

        private void ApplyScatterPromo()
        {
            // The lambdas read CurrentResponse and PreviousResponse when the animation is created,
            // not when it is registered.
            GameEnvironment.SlotEventDispatcher.Dispatch(
                new RegisterTransitionAnimationEvent("MakeRequestToStopRegularSpin", "default",
                    () => CreateSlotStopAction(CurrentResponse, PreviousResponse)));
            GameEnvironment.SlotEventDispatcher.Dispatch(
                new RegisterTransitionAnimationEvent("MakeRequestToStopScatter", "default",
                    () => CreateSlotStopAction(CurrentResponse, PreviousResponse)));
            GameEnvironment.SlotEventDispatcher.Dispatch(
                new RegisterTransitionAnimationEvent("MakeRequestToStopFreeSpin", "default",
                    () => CreateSlotStopAction(CurrentResponse, PreviousResponse)));
            GameEnvironment.SlotEventDispatcher.Dispatch(
                new RegisterTransitionAnimationEvent("MakeRequestToStopBonus", "default",
                    () => CreateSlotStopAction(CurrentResponse, PreviousResponse)));
        }

        protected virtual AbstractIntervalAction CreateSlotStopAction(SpinResponseEx response, SpinResponseEx previous)
        {
            // Since && binds tighter than ||, this is a free spin when a previous response exists
            // and either free spins begin now after none before, or free spins were already
            // running. For example, previous Count 0 with IsBegin true gives free spin config, and
            // a null previous always gives the regular config.
            var isFreeSpin = previous != null &&
                             (previous.FreeSpins.Count == 0 && response.FreeSpins.IsBegin || previous.FreeSpins.Count > 0);
            var spinConfig = isFreeSpin ? GameEnvironment.GameConfig.FreeSpinConfig : GetRegularSpinConfig();
            var soundModel = isFreeSpin ? GameEnvironment.FreeSpinSoundModel : GetRegularSoundModel();
            
            // Only the first configured scatter icon gets the promo stop treatment.
            return new StackedScatterPromoSlotStopAction(Params.ScatterIcons[0], GameEnvironment.ReelEngine,
                response.ViewReels, spinConfig, GameEnvironment.GameConfig.AnticipationConfig, soundModel,
                GameEnvironment.AnticipatorActivator);
        }
    }
}
