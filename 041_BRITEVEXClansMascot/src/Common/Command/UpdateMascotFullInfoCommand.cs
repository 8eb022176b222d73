/*
 * Runs the full mascot refresh for a clan: mascot info first, then challenge info and the intro
 * tutorial state in parallel. The info step must succeed before the others start, because the
 * intro tutorial name is read from the clan's stored info model. The overall result is true only
 * when all three steps report success and no cancellation was requested.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.Character.Tutorial.Model;
using BRITEVEX.ClansMascot.Common.Storage;

namespace BRITEVEX.ClansMascot.Common.Command
{
	public class UpdateMascotFullInfoCommand: IUpdateMascotFullInfoCommand
	{
		private readonly IUpdateClansMascotInfoCommand    _updateMascotInfoCommand;
		private readonly IUpdateMascotChallengeInfoCommand   _updateChallengeInfoCommand;
		private readonly IUpdateMascotTutorialInfoCommand _updateIntroTutorialInfoCommand;
		private readonly IClansMascotStorage              _mascotStorage;

		public UpdateMascotFullInfoCommand (IUpdateClansMascotInfoCommand    updateMascotInfoCommand,
		                                    IUpdateMascotChallengeInfoCommand   updateChallengeInfoCommand,
		                                    IUpdateMascotTutorialInfoCommand updateIntroTutorialInfoCommand,
		                                    IClansMascotStorage              mascotStorage)
		{
			_updateMascotInfoCommand       = updateMascotInfoCommand;
			_updateChallengeInfoCommand    = updateChallengeInfoCommand;
			_updateIntroTutorialInfoCommand = updateIntroTutorialInfoCommand;
			_mascotStorage                 = mascotStorage;
		}

		public async Task <bool> Execute (string clanId,
		                                   string cacheToken,
		                                   CancellationToken stopToken)
		{
			// A false result or a cancellation here stops the refresh before the dependent steps
			// start.
			var mascotInfoResult = await _updateMascotInfoCommand.Execute(clanId, cacheToken, stopToken);
			if (stopToken.IsCancellationRequested || !mascotInfoResult)
				return false;
			
			// The challenge task is started but not awaited, so it runs while the tutorial lookup
			// below is prepared and started.
			var challengeUpdateTask = _updateChallengeInfoCommand.Execute (clanId, cacheToken, stopToken);
			// Storage is read only after the info step returned true, and the tutorial name comes
			// from the model stored for this clan.
			var introTutorialName = _mascotStorage.GetClansMascotInfoModel(clanId).IntroTutorialName;
			var introTutorialUpdateTask   = _updateIntroTutorialInfoCommand.Execute (introTutorialName,
			                                                                         MascotTutorialType.Intro,
			                                                                         cacheToken,
			                                                                         stopToken);
			
			// Waits for both tasks; if either one throws, WhenAll rethrows and the result checks
			// below are skipped.
			await Task.WhenAll (challengeUpdateTask, introTutorialUpdateTask);
			
			// Reading Result does not block here, because both tasks have already finished.
			if (stopToken.IsCancellationRequested
			    || !challengeUpdateTask.Result
			    || !introTutorialUpdateTask.Result)
			{
				return false;
			}
			return true;
		}
	}
}
