/*
 * Runs extra bonus games on request and credits their rewards to the balance. WaitPlayBonus turns
 * an "AwaitAndPlayBonus" request into an "AwaitInitializeEngine" request and records the bonus
 * GameUid while that request is pending. It publishes "DisposeEngine" once the request completes
 * or fails. OnBonusReward credits an "ArtEngineBonusRewarded" payload only when it holds an entry
 * for the recorded GameUid.
 */
using ArtEngine.Base.ArtEngine.Exec;
using ArtEngine.Platform.Contracts;
using ArtEngine.Platform.Dto;
using EventBus;
using EventBus.Events.Data;
using JsonParser.Implementation;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Bonus;
using BRITEVEX.Shared;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ArtEngine.Platform.Controller
{
    public class ArtEngineBonusController : ControllerBase
    {
        private const string ArtEngineTopic = "BRITEVEX.ArtEnginePlatform";
        private const string ArtEngineBonusRewarded = "ArtEngineBonusRewarded";

        private readonly IBalanceProvider _balanceProvider;
        private List<IDisposable> _subscriptions;
        private readonly IEventBusService _eventBusService;

        /// <summary>
        /// Holds the GameUid of the bonus in progress; WaitPlayBonus sets it and resets it to empty
        /// in its finally block.
        /// </summary>
        private string _activeBonusGuid = string.Empty;
        public ArtEngineBonusController(IEventBusService eventBusService, IBalanceProvider balanceProvider)
        {
            _eventBusService = eventBusService;
            _balanceProvider = balanceProvider;
        }

        /// --------------------------------------------------------------------
        /// Lifecycle:

        protected override void OnInitialize()
        {
            // Both subscriptions are kept so OnDispose can release them together.
            _subscriptions = new List<IDisposable>();
            _subscriptions.Add(_eventBusService.SubscribeRequest<ArtEngineAdditionalBonusDto, UnitSerializable>("BRITEVEX.ArtEngine", "AwaitAndPlayBonus", WaitPlayBonus));
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<UniversalEventBusDto>("BRITEVEX.ArtEngine", ArtEngineBonusRewarded, OnBonusReward));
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
            _subscriptions.Clear();
        }

        private async Task<UnitSerializable> WaitPlayBonus(ArtEngineAdditionalBonusDto data, CancellationTokenSource token)
        {
            var initData = new InitArtEngineDto
            {
                ResourceTag = data.ArtEngineBonusDto.ResourceTag,
                ResourcePath = data.ArtEngineBonusDto.ResourcePath,
            };

            initData.Message.Add("GameUid", data.ArtEngineBonusDto.GameUid);
            initData.Message.Add("LaunchMode", data.ArtEngineBonusDto.LaunchMode);
            // AdditionalInfo is converted with JsonObject.FromObject when present; otherwise a
            // null entry is still added, so the key always exists.
            initData.Message.Add("AdditionalInfo", data.AdditionalInfo != null ? JsonObject.FromObject(data.AdditionalInfo) : null);
            initData.Message.Add("InitOverlay", true);
            // This is set before the request is published, so OnBonusReward can match a reward
            // that arrives while the request is pending.
            _activeBonusGuid = data.ArtEngineBonusDto.GameUid;
            try
            {
                // The handler stays pending as long as this request does, and the finally block
                // runs on success, failure or cancellation.
                await _eventBusService.PublishRequest<UnitSerializable>(ArtEngineTopic, "AwaitInitializeEngine", initData).Task;
            }
            finally
            {
                // DisposeEngine carries the same identifier the engine was started with, and is
                // published only while this controller is still alive.
                if (this.IsAlive())
                {
                    _eventBusService.SerializeAndPublish(ArtEngineTopic, "DisposeEngine", initData.Id);
                }

                _activeBonusGuid = string.Empty;
            }
            return UnitSerializable.Nothing;
        }

        /// <summary>
        /// The dto's dictionary maps GameUid keys to amounts, and each value must be a boxed double
        /// for the cast. For example, a RealBalance of 100 and an amount of 10 set the real balance
        /// to 110, pass 10 as the second argument, and then call DecreaseDelta(10).
        /// </summary>
        private void OnBonusReward(UniversalEventBusDto dto)
        {
            var d = dto.Serialize();
            if (d.ContainsKey(_activeBonusGuid))
            {
                var money = (double) d[_activeBonusGuid];
                _balanceProvider.Balance.SetRealBalanceSilent(_balanceProvider.Balance.RealBalance + money, money);
                _balanceProvider.Balance.DecreaseDelta(money);
            }
        }
    }
}
