/*
 * Builds and stores a clan-info model for each participant of the context tournament. Execute
 * reads the participant clan ids from storage. LoadClansInfoSafe then fetches, concurrently, the
 * current clan id and the simple infos for those ids. Each fetch writes its result into an
 * instance field, and BuildAndSaveData reads both fields to build the models. The fields must
 * therefore be filled by a successful load before building. Exceptions from either fetch become a
 * false result, and a build that yields nothing clears the participants storage.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Context;
using BRITEVEX.ClansTournaments.Common.Command;
using BRITEVEX.ClansTournaments.Common.Command.Rewards;
using BRITEVEX.ClansTournaments.Common.Config;
using BRITEVEX.ClansTournaments.Common.ModelBuilder;
using BRITEVEX.ClansTournaments.Common.Storage;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Command
{
    public class UpdateTournamentParticipantsClanInfoCommand : IUpdateTournamentParticipantsClanInfoCommand
    {
        private static readonly XLog.Logger Log = LogManager.Default.GetLogger("UpdateTournamentParticipantsClanInfoCommand");

        private readonly IClansTournamentStorage _tournamentsStorage;
        private readonly ITournamentParticipantsClanInfoStorageMutable _participantsClanInfoStorage;
        private readonly ITournamentParticipantClanInfoModelBuilder _modelBuilder;
        private readonly IClansTournamentsGetCurrentClanIdCommand _getCurrentClanIdCommand;
        private readonly IGetTournamentParticipantsClanSimpleInfoCommand _getTournamentParticipantsClanSimpleInfoCommand;
        
        private readonly IClansTournamentsArenaContext _arenaContext;

        public UpdateTournamentParticipantsClanInfoCommand(
            IClansTournamentStorage tournamentsStorage,
            ITournamentParticipantsClanInfoStorageMutable participantsClanInfoStorage,
            ITournamentParticipantClanInfoModelBuilder modelBuilder,
            IClansTournamentsGetCurrentClanIdCommand getCurrentClanIdCommand,
            IGetTournamentParticipantsClanSimpleInfoCommand getTournamentParticipantsClanSimpleInfoCommand,
            IClansTournamentsArenaContext arenaContext
        )
        {
            _tournamentsStorage = tournamentsStorage;
            _participantsClanInfoStorage = participantsClanInfoStorage;
            _modelBuilder = modelBuilder;
            _getCurrentClanIdCommand = getCurrentClanIdCommand;
            _getTournamentParticipantsClanSimpleInfoCommand = getTournamentParticipantsClanSimpleInfoCommand;
            _arenaContext = arenaContext;
        }

        /// <summary>
        /// These fields are written by GetOwnClanId and GetClansSimpleInfos and read only by
        /// BuildAndSaveData. They keep their last values between runs until overwritten.
        /// </summary>
        private string _ownClanId;
        private Contracts.ClanSimpleInfoDto[] _simpleInfoDtos;
        
        
        public async Task<bool> Execute(CancellationToken stopToken)
        {
            if (!_tournamentsStorage.HasTournament(_arenaContext.TournamentId))
            {
                Log.Error("Can not UpdateTournamentParticipantsClanInfo. Because no Tournament with TournamentId=" + _arenaContext.TournamentId);
                return false;
            }
            // Participant clan ids are taken as stored, with no filtering of nulls or duplicates.
            var participantsIds = _tournamentsStorage.GetTournamentInfoModel(_arenaContext.TournamentId)
                .TournamentParticipantsModels.Select(participant => participant.ClanId)
                .ToArray();
            // A tournament with no participants fails before any clan request is made.
            if (participantsIds.IsNullOrEmpty())
            {
                Log.Error("Can not UpdateTournamentParticipantsClanInfo. Because no participants in info model");
                return false;
            }
            
            // A failed or cancelled load skips building, so storage keeps whatever it held before.
            if (!await LoadClansInfoSafe(participantsIds, stopToken))
            {
                return false;
            }
            
            return BuildAndSaveData();
        }

        private bool BuildAndSaveData()
        {
            var participantClanInfoModels =
                _modelBuilder.BuildModels(_simpleInfoDtos, _ownClanId);
            // A null or empty build clears the storage rather than leaving models from an earlier
            // run, and still reports failure.
            if (participantClanInfoModels.IsNullOrEmpty())
            {
                Log.Error("Can not build TournamentParticipantsClansInfos. Saving empty array");
                _participantsClanInfoStorage.ClearData();
                return false;
            }

            _participantsClanInfoStorage.SetParticipantsClanModels(participantClanInfoModels);
            return true;
        }

        private async Task<bool> LoadClansInfoSafe(string[] participantsIds, CancellationToken stopToken)
        {
            try
            {
                // WhenAll rethrows an exception from either fetch, and the catch below turns it
                // into false.
                await Task.WhenAll(
                    GetOwnClanId(stopToken),
                    GetClansSimpleInfos(participantsIds, stopToken)
                );
                // The cancellation check runs only when both fetches completed without throwing.
                if (stopToken.IsCancellationRequested)
                {
                    Log.Info("UpdateTournamentParticipantsClanInfoCommand. stopToken.IsCancellationRequested");
                    return false;
                }
            }
            catch (Exception exc)
            {
                Log.Error($"Can not UpdateTournamentParticipantsClanInfo. Problem on Clan module side. Exception:{exc}");
                return false;
            }

            return true;
        }

        /// <summary>
        /// The result is assigned to a field rather than returned, so both fetches can be passed to
        /// WhenAll as plain Tasks.
        /// </summary>
        private async Task GetOwnClanId(CancellationToken stopToken)
        {
            _ownClanId = await _getCurrentClanIdCommand.Execute(stopToken);
        }

        private async Task GetClansSimpleInfos(string[] clanIds, CancellationToken stopToken)
        {
            _simpleInfoDtos = await _getTournamentParticipantsClanSimpleInfoCommand.Execute(clanIds, stopToken);
        }
    }
}
