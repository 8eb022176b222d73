/*
 * Fetches simple info for the player's own clan, builds participant clan models from it, and
 * writes them into the mutable participants storage. Returns true only when the fetch gives a
 * non-null result and the builder gives a non-empty model set. Otherwise it logs an error and
 * returns false without touching storage. The stop token is handed to the fetch only, and
 * cancellation is not checked afterwards.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.Common.Command;
using BRITEVEX.ClansTournaments.Common.ModelBuilder;
using BRITEVEX.ClansTournaments.Common.Storage;
using Linq.Extras;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Command
{
	public class ClansTournamentsRefreshClanInfoCommand : IClansTournamentsRefreshClanInfoCommand
	{
		private readonly ITournamentParticipantsClanInfoStorageMutable _tournamentParticipantsClanInfoStorage;
		private readonly IGetTournamentParticipantsClanSimpleInfoCommand _getTournamentParticipantsClanSimpleInfoCommand;
		private readonly ITournamentParticipantClanInfoModelBuilder _modelBuilder;
		
		/// <summary>
		/// Entries from this command are logged under the name given here, not under this class's
		/// name.
		/// </summary>
		private static readonly Logger Log = LogManager.Default.GetLogger(
			"ClansTournamentsLoadMembersAvatarsInteractor");

		public ClansTournamentsRefreshClanInfoCommand(ITournamentParticipantsClanInfoStorageMutable tournamentParticipantsClanInfoStorage,
			IGetTournamentParticipantsClanSimpleInfoCommand getTournamentParticipantsClanSimpleInfoCommand,
			ITournamentParticipantClanInfoModelBuilder modelBuilder)
		{
			_tournamentParticipantsClanInfoStorage = tournamentParticipantsClanInfoStorage;
			_getTournamentParticipantsClanSimpleInfoCommand = getTournamentParticipantsClanSimpleInfoCommand;
			_modelBuilder = modelBuilder;
		}

		public async Task<bool> Execute(string ownClanId, CancellationToken stopToken)
		{
			// The fetch command accepts a collection of clan ids; only the own clan id is sent.
			var simpleInfos = await _getTournamentParticipantsClanSimpleInfoCommand.Execute(new[] { ownClanId }, stopToken);

			if (simpleInfos == null)
			{
				Log.Error("Failed to get ParticipantsClanSimpleInfo. simpleInfos is null.");
				return false;
			}

			// The own clan id is passed again alongside the fetched infos.
			var clanInfoModels = _modelBuilder.BuildModels(simpleInfos, ownClanId);

			if (clanInfoModels.IsNullOrEmpty())
			{
				Log.Error("Failed to build models. clanInfoModels IsNullOrEmpty.");
				return false;
			}
			
			// Storage is written only after both checks pass, so a failed refresh leaves
			// previously stored models in place.
			_tournamentParticipantsClanInfoStorage.SetParticipantsClanModels(clanInfoModels);
			return true;
		}
	}
}
