/*
 * Builds the progress meter and counter message for each spin, and keeps a cached PetCoins balance
 * in the shared DataBuilder. Build hands the response to CreateProgressiveModelDto. That method
 * reads the meter (id 0) and the counter (id 1) from the response's Progressive data. It derives
 * previous, left and duration values and flags a quest win or loss from the first progressive
 * trigger. The balance is re-read in the constructor and after a successful store purchase. It is
 * also re-read after a Normal-mode wheel bonus game ends, once the service has refreshed it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ArtEngine.Core;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using BonusGame.Api.Model.Dto;
using EventBus;
using Monosyne.Ext;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.SlotEngine.FeatureEngine.Contract;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;

namespace BRITEVEX.Machines.SlotEngine.Builders.HappyPaws
{
  public class HappyPawsProgressiveDataBuilder: IArtBuilder, IDisposable
  {
    private const int ProgressiveMeterId = 0;
    private const int ProgressiveCounterId = 1;
    private const string ProgressBarModeKey = "ProgressBarMode";
    private const string WheelBonusGameType = "HappyPawsWheel";
    
    private readonly ISecondCurrencyBalanceService _balanceService;
    private readonly IEventBusService _subscriber;
    private readonly List<IDisposable> _subscriptions;
    private readonly DataBuilder _builder;
    /// <summary>
    /// This cached value goes into every built message and changes only inside SaveSecondBalance.
    /// </summary>
    private double _petCoinsSecondBalance;

    public HappyPawsProgressiveDataBuilder(ISecondCurrencyBalanceService balanceService, IEventBusService subscriber,
      DataBuilder builder)
    {
      _balanceService = balanceService;
      _subscriber = subscriber;
      _builder = builder;

      _subscriptions = new List<IDisposable>();
      _subscriptions.Add(_subscriber.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameEnded", OnBonusGameFinished));
      _subscriptions.Add(_subscriber.Subscribe<bool>("BRITEVEX.InGameStoreTopic", "BRITEVEX.InGameStoreClosed",
        OnInGameStoreClosed));
      // The balance is saved at construction, so the DataBuilder holds it before any event fires.
      SaveSecondBalance();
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
      // Worked example: size 30, state 10, delta 4 gives previous 6, left 20 and duration 200.
      var progressSize = currentResponse.Progressive.GetProgressSize(ProgressiveMeterId);
      var progressValueFirst = currentResponse.Progressive.GetProgressState(ProgressiveMeterId);
      var progressDelta = currentResponse.Progressive.GetProgressDelta(ProgressiveMeterId);
      var progressValuePrevious = progressValueFirst - progressDelta;
      var progressLeft = progressSize - progressValueFirst;
      var progressDuration = GetProgressDuration(progressValueFirst, progressValuePrevious);

      var newProgressValueSecond = currentResponse.Progressive.GetProgressState(ProgressiveCounterId);
      var progressDeltaSecond = currentResponse.Progressive.GetProgressDelta(ProgressiveCounterId);
      var progressValuePreviousSecond = newProgressValueSecond - progressDeltaSecond;
      var progressLeftSecond = currentResponse.Progressive.GetProgressSize(ProgressiveCounterId) - newProgressValueSecond;

      var progressiveCollectionIconId = GetProgressCollectionIconId(currentResponse);

      // The filtering and the first-match rule match the CubsAndJoeys builder. No match means both
      // quest flags are false.
      var progressiveFeatures = currentResponse.FeaturesTrigger.Where(feature => feature.TriggerType == "PROGRESSIVE_FEATURE" && feature.WinType == FeaturesType.Progressive);

      var isProgressiveQuestWon = progressiveFeatures.Any() && progressiveFeatures.First().TriggerId == ProgressiveMeterId;
      var isProgressiveQuestLose = progressiveFeatures.Any() && progressiveFeatures.First().TriggerId == ProgressiveCounterId;
     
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
        {"petCoinsSecondBalance", _petCoinsSecondBalance },
      });
    }

    private static int GetProgressCollectionIconId(SpinResponseEx response)
    {
      // First throws InvalidOperationException when no FEATURE_MODE state is present.
      var featureMode = response.FeatureStates.First(feature => feature.FeatureType == "FEATURE_MODE");
      var progressBarMode = featureMode.GetFeatureStateValue(ProgressBarModeKey, Convert.ToInt32);
      return progressBarMode;
    }

    private static int GetProgressDuration(int currentProgressValue, int previousProgressValue)
    {
      // This equals the meter delta, since previous was derived as current minus delta, so each
      // unit adds 50.
      var progressDelta = currentProgressValue - previousProgressValue;

      // Calculate the duration of each 'jump' to the next value
      // so the progress bar will appear to be filling incrementally 
      var progressDuration = progressDelta * 50;
      return progressDuration;
    }

    /// <summary>
    /// The handler returns to the bus at the await. SaveSecondBalance runs only after
    /// RefreshBalance completes, so the saved value comes after the refresh.
    /// </summary>
    private async void OnBonusGameFinished(BonusGameData bonusGameData)
    {
      // Wheel games launched in any mode other than Normal skip the refresh.
      if (bonusGameData.LaunchMode != BonusLaunchModes.Normal || bonusGameData.Type != WheelBonusGameType)
      {
        return;
      }

      await _balanceService.RefreshBalance(BalanceUpdateType.Manual);
      SaveSecondBalance();
    }

    private void OnInGameStoreClosed(bool wasSuccessfulPurchase)
    {
      // Store closes without a purchase keep the old cached balance.
      if (wasSuccessfulPurchase)
      {
        SaveSecondBalance();
      }
    }

    private void SaveSecondBalance()
    {
      // The value read here is stored in the field and saved under the key, so the field and the
      // DataBuilder hold the same value.
      _petCoinsSecondBalance = _balanceService.GetCurrencyBalance(CurrencyId.PetCoins);
      _builder.Save("petCoinsUpdatedSecondBalance", _petCoinsSecondBalance);
    }
  }
  
}
