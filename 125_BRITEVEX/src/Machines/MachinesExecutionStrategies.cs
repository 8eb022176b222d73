namespace BRITEVEX.Machines {
  using System;
  using System.Linq;
  using System.Threading;
  using System.Threading.Tasks;

  using ApiCommunication.Exceptions;

  using Core;
  using Core.Utils;

  using Monosyne.Src.Utils;

  using XLog;

  using SF.Common.Controllers.Infra;
  using SF.Common.Logging;
  using SF.Common.UI;
  using SF.Common.Utils;
  using SF.Common.View;

  using BRITEVEX.Analytics;
  using BRITEVEX.Analytics.EventStreaming.Events;
  using BRITEVEX.AutofacExtensions.Factories;
  using BRITEVEX.CommonViews.Contracts.Command;
  using BRITEVEX.CommonViews.Popups;
  using BRITEVEX.Machines.MiniGames.Infra;
  using BRITEVEX.Machines.UI.Popups.BonusRestore;

  /// <summary>
  ///   Provides convenience methods, that can be used with <see cref="Controller" />s.
  /// </summary>
  public class MachinesExecutionStrategies : BasicExecutionStrategies {
    private readonly IMiniGameFactory _miniGameFactory;

    /// <summary>
    ///   Api server response codes for network specific errors, that would not only trigger the network error UI, but also
    ///   would show some network-specific UI
    /// </summary>
    private readonly long[] _bonusErrorCodes = {
                                                 // No network connection
                                                 -5,

                                                 // general error for second screen (RespError)
                                                 37,

                                                 // Could not retrieve bonus engine data from the database
                                                 1103,

                                                 // caught exception in GetBonus method
                                                 1104,

                                                 // unable to save il event bonus result
                                                 1105,

                                                 // unable to save bonus result details
                                                 8888
                                               };

    /// <summary>
    /// Searched with Array.BinarySearch, so keep these codes in ascending order.
    /// </summary>
    private readonly long[] _bonusAlreadyPlayedCodes = {

                                                        // c_EVERY_USER_IS_ALLOWED_TO_PLAY_BONUS_ONLY_ONCE
                                                        5,

                                                        // c_EVERY_USER_IS_ALLOWED_TO_PLAY_BONUS_ONLY_ONCE_IN_ONE_DEVICE
                                                        12,

                                                        // c_USER_IS_ALREADY_PLAYED_THE_BONUS
                                                        1101
                                                      };

    private readonly UIFactory _uiFactory;
    private readonly SlotomaniaAnalytics _analytics;
    private readonly CommandFactory _commandFactory;
    /// <summary>
    /// Searched with Array.BinarySearch, so it must stay sorted. While it is empty, every
    /// ApiResponseException in ShowBonusRestore is rethrown and the restore popup is never shown.
    /// </summary>
    private readonly long[] _bonusRestoreCodes = { };
    private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MachinesExecutionStrategies));

    public MachinesExecutionStrategies(UIFactory uiFactory,
                                           SlotomaniaAnalytics analytics,
                                           IMiniGameFactory miniGameFactory,
                                           CommandFactory commandFactory) {
      _uiFactory = uiFactory;
      _analytics = analytics;
      _miniGameFactory = miniGameFactory;
      _commandFactory = commandFactory;
    }

    /// <summary>
    /// Method, that executes func, that awaiting specific task like AwaitResponse; If we lose network connection,
    /// this method will show some Network specific error UI.
    /// </summary>
    /// <param name="func">func, that executes some function, that gives us response model</param>
    /// <param name="viewContext">context, that are used to show network error popup</param>
    /// <param name="defaultValue">default value that should return this function in case of cancelling token, or error</param>
    /// <param name="token">cancellation token</param>
    /// <typeparam name="T">model, that func returns</typeparam>
    /// <returns>model, that func returns after calling or defVal after handling error/business logic</returns>
    public async Task<T> ShowErrorOnConnectionLostInBonus<T>(Func<Task<T>> func,
                                                            IViewContext viewContext,
                                                            T defaultValue,
                                                            CancellationToken token) {
      // Must run on the main thread, because the popup is created and shown from here.
      Guard.EnsureThread(Guard.ThreadType.Main, string.Empty);
      try {
        // Only BadResponseException and NoResponseException are handled below. Any other exception
        // reaches the caller.
        return await func();
      }
      catch (BadResponseException e) {
        Log.Warn(LogCategory.Machine | LogCategory.Api, "Unable to Show error in connection lost in Bonus, because of incorrect response", e);
      }
      catch (NoResponseException e) {
        Log.Warn(LogCategory.Machine | LogCategory.Api, "Failed Show error in connection lost in Bonus, because of no response", e);
      }

      // Once cancelled, return the default at once and skip the popup.
      if (token.IsCancellationRequested) {
        return defaultValue;
      }

      // Cancellation is checked again after the popup is created, because creation is awaited and
      // the token may be cancelled meanwhile. The using block disposes the popup even when the
      // method returns early.
      using (var popup = await TaskUtils.Run(() => _uiFactory.CreateAndInitialize<ConnectionLostPopup>().SetLocalConnectionErrorText())) {
        if (token.IsCancellationRequested) {
          return defaultValue;
        }

        // The event is logged only when the popup is about to be shown, not when it is skipped on
        // cancellation.
        _analytics.LogEvent(ES.Event("CONNECTION_LOST_POPUP"));
        await viewContext.ShowModal(popup, token);
      }

      // The default is returned whether the popup was shown or skipped, so callers cannot tell a
      // failure from a cancellation by the result.
      return defaultValue;
    }

    ///  <summary>
    ///    Method, that executes func, that awaiting specific task like AwaitResponse, shows Bonus Restore popup (if func
    /// returns network exception that can be restored)
    ///  </summary>
    ///  <param name="funcOfTask">func, that executes some function, that gives us response model</param>
    ///  <param name="viewContext">context, that are used to show BonusRestorePopup popup</param>
    /// <param name="gameId">gameId to deallocate popup's background appropriately</param>
    ///  <param name="restoreBonus">implementation of restore bonus automaton</param>
    /// <param name="ignoreBonus">implementation of ingore bonus automaton</param>
    ///  <param name="defaultValue">default value that should return this function in case of cancelling token, or error</param>
    ///  <param name="token">cancellation token</param>
    ///  <typeparam name="T">model, that func returns</typeparam>
    ///  <returns>model, that func returns after calling or defVal after handling error/business logic</returns>
    public async Task<T> ShowBonusRestore<T>(Func<Task<T>> funcOfTask,
                                               IViewContext viewContext,
                                               int gameId,
                                               Action restoreBonus,
                                               Func<Task> ignoreBonus,
                                               T defaultValue,
                                               CancellationToken token) {
      Guard.EnsureThread(Guard.ThreadType.Main, string.Empty);
      // The loop shows the restore popup again each time it is dismissed without completing, and
      // calls funcOfTask again each pass, until the token is cancelled.
      do {
        try {
          return await funcOfTask();
        } catch (ApiResponseException exception) {
          Log.Warn(LogCategory.Machine | LogCategory.Api, "Failed showing Bonus restore", exception);
          // The error is rethrown unless the game has a mini game and its code is in
          // _bonusRestoreCodes.
          if (!_miniGameFactory.IsMinigameExists(gameId) || Array.BinarySearch(_bonusRestoreCodes, exception.ErrorCode) < 0)
            throw;
        }

        if (token.IsCancellationRequested) {
          return defaultValue;
        }

        OperationResult<BonusRestorePopupResult> result;
        using (var popup = await TaskUtils.Run(() => _uiFactory.CreateAndInitialize<BonusRestorePopup>())) {
          if (token.IsCancellationRequested) {
            return defaultValue;
          }

          result = await viewContext.ShowModal(popup, token);
        }

        // A completed result ends the loop and returns the default. Only StartBonus restores the
        // bonus, and any other completed choice ignores it.
        if (result.IsCompleted) {
          if (result.Result == BonusRestorePopupResult.StartBonus) {
            restoreBonus();
          }
          else {
            await ignoreBonus();
          }

          return defaultValue;
        }
      } while (!token.IsCancellationRequested);

      return defaultValue;
    }

    /// <summary>
    /// Method, that executes func, that awaiting specific task like AwaitResponse, shows error popup, if
    /// network exception code is one of the bonus error codes
    /// suitable to display
    /// </summary>
    /// <param name="funcOfTask">func, that executes some function, that gives us response model</param>
    /// <param name="viewContext">context, that are used to show contact support command if there are some errors</param>
    /// <param name="defVal">default value that should return this function in case of cancelling token, or error</param>
    /// <param name="token">cancellation token</param>
    /// <typeparam name="T">model, that func returns</typeparam>
    /// <returns>model, that func returns after calling or defVal after handling error/business logic</returns>
    public async Task<T> ShowErrorOnBonusResponseException<T>(Func<Task<T>> funcOfTask,
                                                               IViewContext viewContext,
                                                               T defVal,
                                                               CancellationToken token) {
      Guard.EnsureThread(Guard.ThreadType.Main, string.Empty);
      try {
        return await funcOfTask();
      }
      catch (ApiResponseException e) {
        Log.Warn(LogCategory.Machine | LogCategory.Api, "Failed Showing error on Bonus response", e);
        // Codes outside _bonusErrorCodes are rethrown to the caller. For example, 1104 shows the
        // popup, while 9999 is thrown.
        if (Array.BinarySearch(_bonusErrorCodes, e.ErrorCode) < 0)
          throw;
      }

      if (token.IsCancellationRequested) {
        return defVal;
      }

      PopupTextDescriptor popupText = new PopupTextDescriptor(
        BRITEVEX.TextResources.AppResources.Popups_title_OopsEMark,
        BRITEVEX.TextResources.AppResources.SomethingWentWrong,
        BRITEVEX.TextResources.AppResources.Popups_btnName_Ok);

      // The contact-support command is shown with the generic "something went wrong" texts.
      await _commandFactory.Get<IContactSupportCommand>().Execute(viewContext, token, popupText);

      return defVal;
    }

    /// <summary>
    /// Method, that executes func, that awaiting specific task like AwaitResponse, shows bonus error popup, if
    /// network exception code tells that the bonus was already played
    /// </summary>
    /// <param name="funcOfTask">func, that executes some function, that gives us response model</param>
    /// <param name="viewContext">context, that are used to show contact support command if there are some errors</param>
    /// <param name="defVal">default value that should return this function in case of cancelling token, or error</param>
    /// <param name="token">cancellation token</param>
    /// <typeparam name="T">model, that func returns</typeparam>
    /// <returns>model, that func returns after calling or defVal after handling error/business logic</returns>
    public async Task<T> ShowErrorOnBonusAlreadyPlayedResponseException<T>(Func<Task<T>> funcOfTask,
                                                                              IViewContext viewContext,
                                                                              T defVal,
                                                                              CancellationToken token) {
      Guard.EnsureThread(Guard.ThreadType.Main, string.Empty);
      try {
        return await funcOfTask();
      }
      catch (ApiResponseException e) {
        Log.Warn(LogCategory.Machine | LogCategory.Api, "Failed to show error on Bonus already played response", e);
        // Codes outside _bonusAlreadyPlayedCodes (5, 12, 1101) are rethrown.
        if (Array.BinarySearch(_bonusAlreadyPlayedCodes, e.ErrorCode) < 0)
          throw;
      }

      if (token.IsCancellationRequested) {
        return defVal;
      }

      PopupTextDescriptor popupText = new PopupTextDescriptor(
        BRITEVEX.TextResources.AppResources.Popups_title_Sorry,
        BRITEVEX.TextResources.AppResources.Popups_line_AlreadyPlayedBonus,
        BRITEVEX.TextResources.AppResources.Popups_btnName_Ok);

      // The contact-support command is shown with the "already played bonus" texts.
      await _commandFactory.Get<IContactSupportCommand>().Execute(viewContext, token, popupText);

      return defVal;
    }

    /// <summary>
    /// Method, that executes func, that awaiting specific task like AwaitResponse, shows error popup, if
    /// any ApiResponseException appears.
    /// </summary>
    /// <param name="funcOfTask">func, that executes some function, that gives us response model</param>
    /// <param name="viewContext">context, that are used to show contact support command if there are some errors</param>
    /// <param name="defaultValue">default value that should return this function in case of cancelling token, or error</param>
    /// <param name="token">cancellation token</param>
    /// <typeparam name="T">model, that func returns</typeparam>
    /// <returns>model, that func returns after calling or defVal after handling error/business logic</returns>
    public async Task<T> ShowErrorOnApiResponseException<T>(Func<Task<T>> funcOfTask, IViewContext viewContext, T defaultValue, CancellationToken token) {
      Guard.EnsureThread(Guard.ThreadType.Main, string.Empty);
      try {
        // Every ApiResponseException is swallowed here, whatever its code.
        return await funcOfTask();
      } catch (ApiResponseException e) {
        Log.Warn(LogCategory.Machine | LogCategory.Api, "Failed to show error on Api response", e);
      }

      if (token.IsCancellationRequested) {
        return defaultValue;
      }

      // The command is run without popup texts, unlike the bonus variants.
      await _commandFactory.Get<IContactSupportCommand>().Execute(viewContext, token);

      return defaultValue;
    }
  }
}
