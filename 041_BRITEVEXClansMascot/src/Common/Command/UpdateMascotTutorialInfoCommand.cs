/*
 * Finds the current step of a mascot tutorial and records it in the mutable tutorial storage under
 * the given tutorial type. Calls to the tutorial service are cached as tasks and reused across
 * Execute calls until the cache token changes or a cached task has faulted. When the tutorial is
 * not available, the Empty step model is stored and the active step is never queried.
 */
using System;
using BRITEVEX.ClansMascot.Common.Storage;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Tutorial.Api.Api;
using BRITEVEX.Tutorial.Api.Model;
using BRITEVEX.ClansMascot.Character.Tutorial.Model;
using BRITEVEX.ClansMascot.Common.Model;
using XLog;

namespace BRITEVEX.ClansMascot.Common.Command
{
	internal class UpdateMascotTutorialInfoCommand: IUpdateMascotTutorialInfoCommand
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(UpdateMascotTutorialInfoCommand));

		private readonly ITutorialServiceProxy                   _tutorialService;
		private readonly IMascotTutorialStorageMutable           _tutorialStorage;
		
		/// <summary>
		/// Cached service tasks, which are reset when the cache token held in storage changes.
		/// </summary>
		private Task <bool>                     _cacheHasTutorial;
		private Task <TutorialStepModel> _cacheStepModel;
		
		public UpdateMascotTutorialInfoCommand (ITutorialServiceProxy tutorialService,
		                                        IMascotTutorialStorageMutable   tutorialStorage)
		{
			_tutorialService = tutorialService;
			_tutorialStorage = tutorialStorage;
		}

		public async Task <bool> Execute(
			string tutorialName, // TutorialType
			MascotTutorialType tutorialType,
			string cacheToken,
			CancellationToken stopToken)
		{
			// A new cache token drops both cached tasks and is written to storage, so the next
			// lookups go to the service again.
			if (_tutorialStorage.CacheToken != cacheToken)
				ClearCache(cacheToken);
			
			// The service calls take no stop token; cancellation is only checked after each await.
			var hasTutorial = await GetHasTutorial(tutorialName);
			if (stopToken.IsCancellationRequested)
			{
				Log.Info("Can not UpdateMascotTutorialInfo, stopToken.IsCancellationRequested. isAvailable");
				return false;
			}

			if (!hasTutorial)
			{
				// Storing the Empty step still returns true, so callers treat a missing tutorial
				// as a valid state.
				_tutorialStorage.SetCurrentState(tutorialType, TutorialStepModel.Empty);
				return true;
			}

			var activeStep = await GetActiveStep(tutorialName);
			if (stopToken.IsCancellationRequested)
			{
				Log.Info("Can not UpdateMascotTutorialInfo, stopToken.IsCancellationRequested. activeStep");
				return false;
			}

			_tutorialStorage.SetCurrentState (tutorialType, activeStep);
			return true;
		}

		
		private Task <TutorialStepModel> GetActiveStep (
			string tutorialType)
		{
			// A faulted task is replaced by a fresh request; any other task, whether pending or
			// finished, is returned as it is.
			if (_cacheStepModel != null && !_cacheStepModel.IsFaulted)
				return _cacheStepModel;

			_cacheStepModel = _tutorialService.GetActiveStep (tutorialType);
			
			return _cacheStepModel;
		}

		private Task <bool> GetHasTutorial (string tutorialType)
		{
			// Follows the same caching rule as GetActiveStep, so a faulted HasTutorial request is
			// retried on the next call.
			if (_cacheHasTutorial != null && !_cacheHasTutorial.IsFaulted)
				return _cacheHasTutorial;

			_cacheHasTutorial = _tutorialService.HasTutorial (tutorialType, false);
			
			return _cacheHasTutorial;
		}
		
		private void ClearCache(string cacheToken)
		{
			// Storing the token here lets later Execute calls with the same token reuse the fresh
			// cache.
			_tutorialStorage.CacheToken = cacheToken;
			_cacheHasTutorial = null;
			_cacheStepModel = null;
		}
	}
}
