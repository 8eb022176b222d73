/*
 * Refreshes the arena's tournament data in two stages and returns true only if every stage
 * succeeds. It first reloads the tournament state for the context clan. Only after that refresh
 * reports success does it check storage for the context tournament. If the tournament is found, it
 * updates the tournament's main assets and the participants' clan info at the same time.
 * Cancellation, a failed refresh or a missing tournament each stop the run before either update
 * starts.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Context;
using BRITEVEX.ClansTournaments.Common.Storage;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Command
{
    public class RefreshClansTournamentsInfoCommand : IRefreshClansTournamentsInfoCommand
    {
        private static readonly XLog.Logger Log = LogManager.Default.GetLogger("RefreshClansTournamentsInfoCommand");
        
        private readonly IRefreshTournamentsStateCommand _refreshTournamentsStateCommand;
        private readonly IUpdateTournamentsMainAssetsCommand _updateTournamentsMainAssetsCommand;
        private readonly IUpdateTournamentParticipantsClanInfoCommand _updateTournamentParticipantsClanInfoCommand;

        private readonly IClansTournamentStorage _storage;
        private readonly IClansTournamentsArenaContext _arenaContext;
        
        public RefreshClansTournamentsInfoCommand(
            IRefreshTournamentsStateCommand refreshTournamentsStateCommand,
            IUpdateTournamentsMainAssetsCommand updateTournamentsMainAssetsCommand,
            IUpdateTournamentParticipantsClanInfoCommand updateTournamentParticipantsClanInfoCommand,
            
            IClansTournamentStorage storage,
            IClansTournamentsArenaContext arenaContext
        )
        {
            _refreshTournamentsStateCommand = refreshTournamentsStateCommand;
            _updateTournamentsMainAssetsCommand = updateTournamentsMainAssetsCommand;
            _updateTournamentParticipantsClanInfoCommand = updateTournamentParticipantsClanInfoCommand;
            
            _storage = storage;
            _arenaContext = arenaContext;
        }
        
        public async Task<bool> Execute(CancellationToken stopToken)
        {
            // The clan id comes from the arena context. Any empty-id check happens inside the
            // refresh command, which then returns false.
            var isStateRefreshed = await _refreshTournamentsStateCommand.Execute(_arenaContext.ClanId, stopToken);
            
            // Cancellation is checked before the refresh result. A stop request therefore ends the
            // run with an Info log and false, even when the refresh itself succeeded.
            if (stopToken.IsCancellationRequested)
            {
                Log.Info("Failed to RefreshClansTournamentsInfo. stopToken.IsCancellationRequested");
                return false;
            }

            if (!isStateRefreshed)
            {
                Log.Error("Failed to RefreshClansTournamentsInfo. isStateRefreshed == false");
                return false;
            }
            
            if (!_storage.HasTournament(_arenaContext.TournamentId))
            {
                Log.Error("No info about tournamentId=" + _arenaContext.TournamentId);
                return false;
            }

            // Both tasks are created before anything is awaited, so the two updates run
            // concurrently. UpdateAssets can return an already completed false task when the asset
            // id is empty.
            var updateAssetsTask = UpdateAssets(stopToken);
            var updateParticipantsTask = UpdateParticipantsClanInfos(stopToken);

            await Task.WhenAll(updateAssetsTask, updateParticipantsTask);
            // Result does not block here because WhenAll has already awaited both tasks. If either
            // task faults, WhenAll rethrows, so Execute throws instead of returning false.
            return updateAssetsTask.Result && updateParticipantsTask.Result;
        }

        private Task<bool> UpdateAssets(CancellationToken stopToken)
        {
            // Execute has already confirmed the tournament exists before this runs, so the lookup
            // targets a stored tournament.
            var mainAsset = _storage.GetTournamentInfoModel(_arenaContext.TournamentId).AssetId;
            // A missing main asset id fails only the asset half. The participants update still
            // runs, but Execute's combined result becomes false.
            if (string.IsNullOrEmpty(mainAsset))
            {
                Log.Error("Failed to RefreshClansTournamentsInfo. mainAsset IsNullOrEmpty");
                return Task.FromResult(false);
            }
            
            return _updateTournamentsMainAssetsCommand.Execute(mainAsset, stopToken);
        }

        private Task<bool> UpdateParticipantsClanInfos(CancellationToken stopToken)
        {
            return _updateTournamentParticipantsClanInfoCommand.Execute(stopToken);
        }
    }
}
