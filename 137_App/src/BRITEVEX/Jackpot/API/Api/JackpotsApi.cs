// Written from the program's callers (the jackpot requestor, the jackpot repository): the jackpot service's data, asked on the
// communicator the tree maps to "stage_data:jackpot_server_path". The endpoint ("jackpots") and its answer's shape are not in
// the tree and were named to fit (ours). Asked without the conveyor's retries: its requestor asks again by itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.Extensions;
using BRITEVEX.Shared.Common.Model;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;

namespace BRITEVEX.Jackpot.API.Api
{
    public class JackpotsApi
    {
        private static readonly RpcAddress GetJackpotsRpc =
            new RpcAddress(ServerCommunicator.JackPot, "jackpots", RequestPlacement.Query, HttpMethod.Get);

        private readonly GameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;

        public JackpotsApi(GameSession gameSession, IRequestConveyor requestConveyor)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
        }

        public Task<JackpotsDto> GetJackpots()
        {
            return _requestConveyor.MakeRequest<JackpotsDto>(GetJackpotsRpc,
                () => new UniformRequest()
                    .WithUserIdCamelCase(_gameSession.Session.UserId)
                    .WithSessionIdCamelCase(_gameSession.Session.SessionId)
                    .Fields,
                new RequestExecutionParams(false));
        }
    }

    /// <summary>
    /// The jackpot service's answer: whether the feature is on, the jackpots with their pools, the games playing for them, and
    /// the player's jackpot progression (none when the service sends none).
    /// </summary>
    public class JackpotsDto
    {
        public bool enabled;
        public JackpotDto[] jackpots;
        public JackpotGameDto[] games;
        public BRITEVEX.Jackpot.API.Dto.JackpotProgressionInfoModel progression;

        /// <summary>The jackpots' data as the repository keeps it; the feature shows the kinds of the jackpots given, and the
        /// eligibility screen of those whose jackpot asks for it, with the screens each game is given.</summary>
        public JackpotCollection ToCollection(JackpotFeature feature)
        {
            var infos = (jackpots ?? new JackpotDto[0]).Select(j => j.ToInfo()).ToList();
            if (enabled)
                feature.Enable(infos.Select(i => i.JackpotKind),
                    (jackpots ?? new JackpotDto[0]).Where(j => j.eligibility_screen).Select(j => j.ToInfo().JackpotKind));
            else
                feature.Disable();
            var gamesById = new Dictionary<int, JackpotGame>();
            foreach (var game in games ?? new JackpotGameDto[0])
                gamesById[game.machine_id] = new JackpotGame
                {
                    Jackpot = infos.FirstOrDefault(i => i.Id == game.jackpot_id),
                    EligibilityScreens = game.eligibility_screens ?? new BRITEVEX.Jackpot.API.Dto.JackpotEligibilityScreenDto[0]
                };
            return new JackpotCollection(gamesById, infos, feature);
        }
    }

    public class JackpotDto
    {
        public int id;
        public string kind;
        public bool eligibility_screen;
        public long? timestamp;
        public JackpotPoolDto[] pools;

        public JackpotInfo ToInfo() => new JackpotInfo
        {
            Id = id,
            JackpotKind = Enum.TryParse(kind, true, out JackpotKind k) ? k : JackpotKind.SuperJackpot,
            Timestamp = timestamp,
            Pools = (pools ?? new JackpotPoolDto[0]).Select(p => new Monosyne.Ext.JackpotPool
            {
                Type = Enum.TryParse(p.type, true, out JackpotPoolType t) ? t : JackpotPoolType.Minor,
                Name = p.name ?? p.type,
                Prize = p.prize,
                MinBetAmount = p.min_bet_amount
            }).ToArray()
        };
    }

    public class JackpotPoolDto
    {
        public string type;
        public string name;
        public double prize;
        public double min_bet_amount;
    }

    public class JackpotGameDto
    {
        public int machine_id;
        public int jackpot_id;
        public BRITEVEX.Jackpot.API.Dto.JackpotEligibilityScreenDto[] eligibility_screens;
    }
}
