/*
 * Waits a configured number of seconds for a trigger type and, if the wait finishes, records that
 * trigger in the triggers storage. The cancellation token source field also acts as the "timer
 * active" flag: StartCheck creates it, StopCheck cancels it, and Dispose cancels and releases it.
 * Because of this, only one wait can run at a time. StartCheck is async void, so callers learn
 * that a wait completed only through the storage.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.PersonalOffers.API.Model;
using BRITEVEX.QuickBuyOffer.Service;
using BRITEVEX.QuickBuyOffer.Settings;
using XLog;

namespace BRITEVEX.QuickBuyOffer
{
  public class QuickBuyOfferTimeTrackingComponent : IQuickBuyOfferTimeTrackingComponent, IDisposable
  {
    #region Statics

    private static readonly Logger Log = LogManager.Default.GetLogger("QuickBuyOfferTimeTrackingComponent");

    #endregion

    #region Readonly & Static Fields

    private readonly IQuickBuyOfferTriggersStorage _triggersStorage;
    private readonly QuickBuyOfferTriggerSettings _triggerSettings;

    #endregion

    #region Fields

    private CancellationTokenSource _cancellationTokenSource;

    #endregion

    #region Constructor

    public QuickBuyOfferTimeTrackingComponent(
      IQuickBuyOfferTriggersStorage triggersStorage,
      QuickBuyOfferTriggerSettings triggerSettings)
    {
      _triggersStorage = triggersStorage;
      _triggerSettings = triggerSettings;
    }

    #endregion

    #region Public

    /// <summary>
    /// Example: if the settings give 30 for a trigger, that trigger is added 30 seconds later
    /// unless StopCheck or Dispose runs first. A second call during those 30 seconds logs an error
    /// and is ignored, even when it is for a different trigger type.
    /// </summary>
    public async void StartCheck(TriggerType triggerType)
    {
      if (_cancellationTokenSource != null)
      {
        Log.Error($"Timer for trigger {triggerType} is active.");
        return;
      }

      var result = _triggerSettings.GetTimeByTriggerType(triggerType);
      // A result of zero counts as "not configured", so a configured delay of 0 cannot mean "fire
      // at once".
      if (result == 0)
      {
        Log.Error($"Time configuration is not found for trigger: {triggerType}");
        return;
      }

      try
      {
        _cancellationTokenSource = new CancellationTokenSource();
        await Task.Delay(TimeSpan.FromSeconds(result), _cancellationTokenSource.Token);
      }
      catch (OperationCanceledException)
      {
        Log.Error($"Waiting for trigger {triggerType} was cancelled");
        return;
      }
      finally
      {
        // Clearing the field after either completion or cancellation lets StartCheck run again.
        // The null check covers the case where Dispose has already disposed and cleared the field
        // before this continuation runs.
        if (_cancellationTokenSource != null)
        {
          _cancellationTokenSource.Dispose();
          _cancellationTokenSource = null;
        }
      }
      
      // This line is reached only when the delay ran to the end without being cancelled.
      _triggersStorage.AddTrigger(triggerType);
    }

    public void StopCheck()
    {
      if (_cancellationTokenSource != null)
        _cancellationTokenSource.Cancel();
    }

    public void Dispose()
    {
      if (_cancellationTokenSource != null)
      {
        _cancellationTokenSource.Cancel();
        _cancellationTokenSource.Dispose();
        _cancellationTokenSource = null;
      }
    }

    #endregion
  }
}
