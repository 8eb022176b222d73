/*
 * Builds the progress meter and counter message for each spin, and keeps a cached PuzzleCoins
 * balance plus a premium flag in the shared DataBuilder. Build hands the response to
 * CreateProgressiveModelDto. That method reads the meter (id 0) and the counter (id 1) from the
 * response's Progressive data. It derives previous, left and duration values, checks progressive
 * feature triggers and adds a random sound id. The balance is read from the service only when
 * SaveSecondBalance runs. That happens in the constructor, after a wheel or FTUE bonus game ends,
 * and after a successful store purchase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ArtEngine.Core;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using BonusGame.Api.Model.Dto;
using EventBus;
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.SlotEngine.FeatureEngine.Contract;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;

namespace BRITEVEX.Machines.SlotEngine.Builders.CubsAndJoyes
{
  public class CubsAndJoeysProgressiveDataBuilder : IArtBuilder, IDisposable
  {
    /// <summary>
    /// Meter and counter ids are passed to the Progressive getters, and they are also compared with
    /// a feature's TriggerId to tell a quest win (0) from a loss (1).
    /// </summary>
    private const int ProgressiveMeterId = 0;
    private const int ProgressiveCounterId = 1;
    private const string ProgressBarModeKey = "ProgressBarMode";
    private const string WheelBonusGameType = "CubsAndJoeysWheel";
    private const string FtueBonusGameType = "CubsAndJoeysFTUE";
    private const string PremiumSegmentId = "machine-cubs-and-joeys.release-5";

    private readonly IFeatureProvider _featureProvider;
    private readonly ISecondCurrencyBalanceService _balanceService;
    private readonly IEventBusService _subscriber;
    private readonly List<IDisposable> _subscriptions;
    private readonly DataBuilder _builder;
    private readonly Random _random;
    /// <summary>
    /// Build reads this cached copy. It does not query the balance service on every spin.
    /// </summary>
    private double _puzzleCoinsSecondBalance;

    public CubsAndJoeysProgressiveDataBuilder(IFeatureProvider featureProvider,
      ISecondCurrencyBalanceService balanceService, IEventBusService subscriber,
      DataBuilder builder,
      Game game)
    {
      _featureProvider = featureProvider;
      _balanceService = balanceService;
      _subscriber = subscriber;
      _builder = builder;
      _random = game.Random;

      _subscriptions = new List<IDisposable>();
      _subscriptions.Add(_subscriber.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameEnded", OnBonusGameFinished));
      
      _subscriptions.Add(_subscriber.Subscribe<bool>("BRITEVEX.InGameStoreTopic", "BRITEVEX.InGameStoreClosed",
        OnInGameStoreClosed));
      // Both values are saved once at construction, so the DataBuilder holds them before any spin
      // or event.
      SaveSecondBalance();
      SavePremiumSegment();
    }

    public void OnInitialize(StartGameResponseEx startGameResponse)
    {

    }

    public IDataMessage Build(SpinResponseEx response, SpinResponseEx prevResponse, IDataMessage resp)
    {
      return CreateProgressiveModelDto(response);
    }

    public void Dispose()
    {
      _subscriptions.DisposeAll();
    }
    
    private IDataMessage CreateProgressiveModelDto(SpinResponseEx currentResponse)
    {
      // Worked example: size 20, state 12, delta 3 gives previous 9, left 8 and duration (12 - 9)
      // * 50 = 150.
      var progressSize = currentResponse.Progressive.GetProgressSize(ProgressiveMeterId);
      var progressValueFirst = currentResponse.Progressive.GetProgressState(ProgressiveMeterId);
      var progressDelta = currentResponse.Progressive.GetProgressDelta(ProgressiveMeterId);
      var progressValuePrevious = progressValueFirst - progressDelta;
      var progressLeft = progressSize - progressValueFirst;
      var progressDuration = GetProgressDuration(progressValueFirst, progressValuePrevious);

      var newProgressValueSecond = currentResponse.Progressive.GetProgressState(ProgressiveCounterId);
      var progressDeltaSecond = currentResponse.Progressive.GetProgressDelta(ProgressiveCounterId);
      var progressValuePreviousSecond = newProgressValueSecond - progressDeltaSecond;
      // The counter has no duration value, only previous, now and left.
      var progressLeftSecond = currentResponse.Progressive.GetProgressSize(ProgressiveCounterId) - newProgressValueSecond;

      var progressiveCollectionIconId = GetProgressCollectionIconId(currentResponse);

      // A feature must match both the trigger type string and the Progressive win type.
      var progressiveFeatures = currentResponse.FeaturesTrigger.Where(feature => feature.TriggerType == "PROGRESSIVE_FEATURE" && feature.WinType == FeaturesType.Progressive);

      // Only the first matching feature is checked. When none match, both flags are false, and the
      // two flags can never both be true.
      var isProgressiveQuestWon = progressiveFeatures.Any() && progressiveFeatures.First().TriggerId == ProgressiveMeterId;
      var isProgressiveQuestLose = progressiveFeatures.Any() && progressiveFeatures.First().TriggerId == ProgressiveCounterId;

      // Random.Next(3) returns 0, 1 or 2 and is drawn from the game's shared Random on every
      // build.
      var soundRandomVoId = _random.Next(3);
      
      return new Message(new Dictionary<string, object>
      {
        {"progressMeter_size", progressSize},
        {"progressMeter_now", progressValueFirst},
        {"progressMeter_previous", progressValuePrevious},
        {"progressMeter_left", progressLeft },
        {"progressMeter_duration", progressDuration},
        {"progressCounter_previous", progressValuePreviousSecond},
        {"progressCounter_now", newProgressValueSecond},
        {"progressCounter_left", progressLeftSecond },
        {"progressCollectionIconId", progressiveCollectionIconId },
        {"isProgressiveQuestWon", isProgressiveQuestWon },
        {"isProgressiveQuestLose", isProgressiveQuestLose },
        {"puzzleCoinsSecondBalance", _puzzleCoinsSecondBalance },
        {"randomSoundVoId", soundRandomVoId },
      });
    }

    private static int GetProgressCollectionIconId(SpinResponseEx response)
    {
      // First throws InvalidOperationException when no FEATURE_MODE state exists. The
      // ProgressBarMode value is converted with Convert.ToInt32.
      var featureMode = response.FeatureStates.First(feature => feature.FeatureType == "FEATURE_MODE");
      var progressBarMode = featureMode.GetFeatureStateValue(ProgressBarModeKey, Convert.ToInt32);
      return progressBarMode;
    }

    private static int GetProgressDuration(int currentProgressValue, int previousProgressValue)
    {
      // Because the caller computes previous as current minus delta, this always equals the meter
      // delta. A negative delta gives a negative duration.
      var progressDelta = currentProgressValue - previousProgressValue;

      // Calculate the duration of each 'jump' to the next value
      // so the progress bar will appear to be filling incrementally 
      var progressDuration = progressDelta * 50;
      return progressDuration;
    }

    private void OnBonusGameFinished(BonusGameData bonusGameData)
    {
      // This runs for every bonus game that ends, before the type filter. It saves true only for
      // the FTUE type and false for all others.
      _builder.Save("isNeedOpenStoreAfterBonus", bonusGameData.Type == FtueBonusGameType);
      
      // Only wheel and FTUE games refresh the cached balance. No launch-mode check is made here.
      if (bonusGameData.Type != WheelBonusGameType && bonusGameData.Type != FtueBonusGameType)
      {
        return;
      }

      SaveSecondBalance();
    }

    private void OnInGameStoreClosed(bool wasSuccessfulPurchase)
    {
      // Closing the store without a purchase leaves the cached balance as it was.
      if (wasSuccessfulPurchase)
      {
        SaveSecondBalance();
      }
    }

    private void SaveSecondBalance()
    {
      // The balance is read synchronously, without a refresh call first.
      _puzzleCoinsSecondBalance = _balanceService.GetCurrencyBalance(CurrencyId.PuzzleCoins);
      _builder.Save("puzzleCoinsUpdatedSecondBalance", _puzzleCoinsSecondBalance);
    }

    private void SavePremiumSegment()
    {
      // The result is saved once, from the constructor only.
      bool isPremium = _featureProvider.IsFeatureIdEnabled(GameFeatureString.CubsAndJoeysPremiumIndication);
      _builder.Save("isPremiumSegmentActive", isPremium);
    }
  }
}
