/*
 * Starts loading groups of dashes assets when certain bus events arrive. The first slot spin loads
 * the arena assets, and each game launch loads the machine icon assets. ArenaOpened, published by
 * DashesArenaController, loads the rewards, dash max offer and info assets. All subscriptions are
 * made in OnInitialize and disposed in OnDispose, and every load is given DisposeToken.
 */
using System;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using Monosyne.Utils;
using SF.Common.Controllers.Infra;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Dashes.Common.Assets;
using BRITEVEX.Ext;
using BRITEVEX.Shared.Machines.Dto;

namespace BRITEVEX.Dashes.Controller
{
    public class DashesAssetsController: ControllerBase
    {
        private readonly IEventBusSubscriber _subscriber;
        private readonly DashesAssetsLoader _assetsLoader;
        
        private IDisposable[] _subscriptions;
        /// <summary>
        /// Kept in its own field, as well as in the array, so that it can be disposed on its own
        /// after the first spin.
        /// </summary>
        private IDisposable _spinSubscription;

        public DashesAssetsController(IEventBusSubscriber subscriber, DashesAssetsLoader assetsLoader)
        {
            _subscriber = subscriber;
            _assetsLoader = assetsLoader;
        }

        protected override void OnInitialize()
        {
            _spinSubscription = _subscriber.Subscribe<SlotSpinDto>("BRITEVEX.Machines:MachinesActivity", "StartSpin", OnSpinStarted);
            _subscriptions = new[]
            {
                _spinSubscription,
                _subscriber.SubscribeSimple("BRITEVEX.Shared:Games", "StartGameLaunch", OnGameLaunch),
                _subscriber.SubscribeSimple(DashesEventBusInternalEvents.InternalTopic, DashesEventBusInternalEvents.ArenaOpened, OnArenaOpened)
            };
        }

        private void OnSpinStarted(SlotSpinDto dto)
        {
            // The spin subscription is dropped on the first spin, so the arena assets are
            // requested from a spin only once; game launches and arena openings keep triggering
            // loads every time.
            _spinSubscription.DisposeIfNotNull();
            _assetsLoader.Load(DashesFeatureAsset.Arena, DisposeToken);
        }

        private void OnGameLaunch()
        {
            _assetsLoader.Load(DashesFeatureAsset.MachineIcon, DisposeToken);
        }

        private void OnArenaOpened()
        {
            _assetsLoader.Load(DashesFeatureAsset.Rewards, DisposeToken);
            _assetsLoader.Load(DashesFeatureAsset.DashMaxOffer, DisposeToken);
            _assetsLoader.Load(DashesFeatureAsset.Info, DisposeToken);
        }

        protected override void OnStart()
        {
            
        }

        protected override void OnStop()
        {
            
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
        }
    }
}
