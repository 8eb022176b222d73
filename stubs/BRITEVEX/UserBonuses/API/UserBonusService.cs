// Stand-in for the framework's user bonus service (BRITEVEX.UserBonuses.API): one per signed-in session. The player's
// bonuses are the game server's (client API service): Refresh reads the list (GET user_bonuses with the session's
// user_id and session_id), Collect collects one (POST user_bonuses/{bonusId}/collect) and reads what it granted. A
// collected bonus leaves the list. A refresh announces each bonus it brings (BonusReady). Nothing is granted here:
// only what the server answers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Contracts.Session;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using Core.Http;
using Newtonsoft.Json;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.UserBonuses.API.Frontend.Dto;
using XLog;

namespace BRITEVEX.UserBonuses.API
{
    public class UserBonusService : IUserBonusServiceInjectable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(UserBonusService));

        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;
        private readonly object _lock = new object();
        private List<UserBonus> _bonuses = new List<UserBonus>();
        private readonly HashSet<string> _collecting = new HashSet<string>();

        public UserBonusService(IRequestConveyor requestConveyor, IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
        }

        public event Action OnBonusesChanged;

        public event Action<UserBonus> BonusReady;

        public UserBonus GetBonusInfo(BonusTypeId bonusType, string bonusId) =>
            Waiting().FirstOrDefault(b => b.BonusType == bonusType && b.BonusId == bonusId);

        public void RemoveBonus(BonusTypeId bonusType, string bonusId)
        {
            bool removed;
            lock (_lock)
                removed = _bonuses.RemoveAll(b => b.BonusType == bonusType && b.BonusId == bonusId) > 0;
            if (removed)
                OnBonusesChanged?.Invoke();
        }

        public IEnumerable<UserBonus> AvailableBonuses => Waiting().Where(b => b.IsAvailableToCollect).ToList();

        public bool IsBonusAvailable(BonusTypeId bonusType) => Waiting().Any(b => b.BonusType == bonusType);

        public IEnumerable<UserBonus> GetBonusesInfo(BonusTypeId bonusType) => Waiting().Where(b => b.BonusType == bonusType).ToList();

        public IEnumerable<UserBonus> GetBonuses(BonusTypeId bonusType) => GetBonusesInfo(bonusType);

        public IEnumerable<UserBonus> GetBonuses(BonusTypeId[] bonusTypes) => GetBonusesByTypes(bonusTypes, false);

        /// <summary>The bonuses not being collected.</summary>
        private List<UserBonus> Waiting()
        {
            lock (_lock)
                return _bonuses.Where(b => !_collecting.Contains(b.BonusId)).ToList();
        }

        public async Task Refresh()
        {
            var list = await _requestConveyor.MakeRequest<UserBonusesList>(
                new RpcAddress(ServerCommunicator.Infrastructure, "user_bonuses", RequestPlacement.Url, HttpMethod.Get),
                SessionFields, new RequestExecutionParams(true));
            var bonuses = (list?.Bonuses ?? new UserBonus[0]).Where(b => b?.BonusId != null).ToList();
            bool changed;
            List<UserBonus> arrived;
            lock (_lock)
            {
                changed = !bonuses.Select(b => b.BonusId).SequenceEqual(_bonuses.Select(b => b.BonusId));
                arrived = bonuses.Where(b => _bonuses.All(known => known.BonusId != b.BonusId)).ToList();
                _bonuses = bonuses;
            }
            if (changed)
                OnBonusesChanged?.Invoke();
            foreach (var bonus in arrived)
                BonusReady?.Invoke(bonus);
        }

        public Task<CollectUserBonusResponse> CollectBonusAsync(string bonusId)
        {
            UserBonus bonus;
            lock (_lock)
                bonus = _bonuses.FirstOrDefault(b => b.BonusId == bonusId);
            return Collect(bonusId, bonus?.BonusType ?? BonusTypeId.Undefined, bonus?.ReceivedFromNewBonusFrontend ?? false);
        }

        public async Task<CollectUserBonusResponse> Collect(string bonusId, BonusTypeId bonusType = BonusTypeId.Undefined, bool receivedFromNewBonusFrontend = false, bool addToSkuModel = false, bool silent = false)
        {
            lock (_lock)
                _collecting.Add(bonusId);
            bool removed;
            try
            {
                var response = await _requestConveyor.MakeRequest<CollectUserBonusResponse>(
                    new RpcAddress(ServerCommunicator.Infrastructure, $"user_bonuses/{Uri.EscapeDataString(bonusId)}/collect", RequestPlacement.Body, HttpMethod.Post),
                    () => SessionFields()
                        .WithField("bonusType", bonusType.ServerName())
                        .WithField("receivedFromNewBonusFrontend", receivedFromNewBonusFrontend),
                    new RequestExecutionParams(false));
                Log.Info($"Bonus {bonusId} collected");
                if (response != null)
                {
                    response.BonusId = response.BonusId ?? bonusId;
                    if (response.BonusType == BonusTypeId.Undefined)
                        response.BonusType = bonusType;
                }
                lock (_lock)
                    removed = _bonuses.RemoveAll(b => b.BonusId == bonusId) > 0;
                if (removed)
                    OnBonusesChanged?.Invoke();
                return response;
            }
            finally
            {
                lock (_lock)
                    _collecting.Remove(bonusId);
            }
        }

        /// <summary>
        /// Takes the bonuses another service sent (the profile's Inbox details) as the waiting ones; they are there for
        /// the player to collect, so none is told as newly ready.
        /// </summary>
        public Task RefreshInjected(UserBonusDto[] bonuses)
        {
            var injected = (bonuses ?? new UserBonusDto[0]).Where(b => b?.BonusId != null).Cast<UserBonus>().ToList();
            bool changed;
            lock (_lock)
            {
                changed = !injected.Select(b => b.BonusId).SequenceEqual(_bonuses.Select(b => b.BonusId));
                _bonuses = injected;
            }
            if (changed)
                OnBonusesChanged?.Invoke();
            return Task.CompletedTask;
        }

        public IEnumerable<UserBonus> GetBonusesByTypes(BonusTypeId[] bonusTypes, bool includeInjected) =>
            Waiting().Where(b => bonusTypes.Contains(b.BonusType)).ToList();

        public async Task<CollectUserBonusResponse[]> BatchCollect(string[] bonusIds)
        {
            var responses = new List<CollectUserBonusResponse>();
            foreach (var bonusId in bonusIds)
            {
                UserBonus bonus;
                lock (_lock)
                    bonus = _bonuses.FirstOrDefault(b => b.BonusId == bonusId);
                var response = await Collect(bonusId, bonus?.BonusType ?? BonusTypeId.Undefined, bonus?.ReceivedFromNewBonusFrontend ?? false);
                if (response != null)
                    responses.Add(response);
            }
            return responses.ToArray();
        }

        private UniformRequest SessionFields() =>
            new UniformRequest().WithUserIdUnderscore(_gameSession.UserId).WithSessionIdUnderscore(_gameSession.SessionId);

        private class UserBonusesList
        {
            [JsonProperty("bonuses")]
            public UserBonus[] Bonuses { get; set; }
        }
    }

    public class UserBonusServiceModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<UserBonusService>().As<IUserBonusService>().As<IUserBonusServiceInjectable>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<SkuModelConverter.SkuModelConverter>().As<SkuModelConverter.ISkuModelConverter>();
        }
    }
}
