/*
 * Turns win-popup messages from the messenger into models and hands each one to MessageReceived
 * listeners on the game thread. It then waits for a listener to report the outcome through the
 * TaskCompletionSource carried in the model. Subscribe and Unsubscribe open and close the
 * messenger subscription, and the _subscribed flag lets a message still in flight see that the
 * service was closed. Message ids are recorded under a lock so that a repeated id is skipped. An
 * id is removed again whenever handling ends with false, so the same id can be handled later.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Messaging;
using Monosyne.Threading;
using Monosyne.Threading.Tasks;
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Dto;
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Model;
using BRITEVEX.Messaging;
using BRITEVEX.ThreadingAPI;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Service
{
  public class ClansTournamentsWinNotificationsService : IClansTournamentsWinNotificationsService
  {
    private const string PopupReceivedMessage = "clans.tournaments.win";
    private static readonly Logger Log = LogManager.Default.GetLogger("ClansTournamentsWinNotificationsService");
    private readonly ISlotomaniaMessagingService _messagingService;
    private readonly IThreadEnvironment _gameThreadEnvironment;
    private readonly IClansTournamentsWinModelBuilder _modelBuilder;
    private IDisposable _popupReceivedSubscription;
    /// <summary>
    /// Checked after the switch to the game thread, because the subscription may be closed while a
    /// message waits for that switch.
    /// </summary>
    private bool _subscribed;
    /// <summary>
    /// Holds the ids that are being handled or were handled successfully; an id leaves the list
    /// when handling returns false.
    /// </summary>
    private readonly List<string> _handledMessageIds = new List<string>();
    private readonly object _lockObject = new object();

    /// <summary>
    /// Starts with an empty handler, so raising the event with no listeners attached does not
    /// throw.
    /// </summary>
    public event Action<ClansTournamentsWinMessageModel> MessageReceived = b => { };

    public ClansTournamentsWinNotificationsService(
      ISlotomaniaMessagingService messagingService,
      Monosyne.Game game,
      IClansTournamentsWinModelBuilder modelBuilder)
    {
      this._messagingService = messagingService;
      this._modelBuilder = modelBuilder;
      this._gameThreadEnvironment = game.GameThreadEnvironment;
    }

    public async void Subscribe()
    {
      // Only a stored subscription counts as subscribed; a second call is logged and ignored.
      if (this._popupReceivedSubscription != null)
      {
        ClansTournamentsWinNotificationsService.Log.Warn("Already subscribed");
      }
      else
      {
        this._subscribed = true;
        this._popupReceivedSubscription = await this._messagingService.Messenger.Subscribe<ClansTournamentsWinMessageDto>(new Func<Message<ClansTournamentsWinMessageDto>, Task<bool>>(this.OnMessageReceived), "clans.tournaments.win", MessageReplayMode.ReplayCached);
      }
    }

    public void Unsubscribe()
    {
      this._subscribed = false;
      this._popupReceivedSubscription?.Dispose();
      this._popupReceivedSubscription = (IDisposable) null;
    }

    private async Task<bool> OnMessageReceived(Message<ClansTournamentsWinMessageDto> message)
    {
      string messageId = message.MessageId;
      ClansTournamentsWinNotificationsService.Log.Info("MessageReceived event, message id=" + messageId);
      // This early check avoids building a model for an id that is already known.
      lock (this._lockObject)
      {
        if (this.IsAlreadyProcessed(messageId))
        {
          ClansTournamentsWinNotificationsService.Log.Warn("Message with ID:" + messageId + " already processed. Skipping.");
          return true;
        }
      }
      TaskCompletionSource<bool> handlingCompletion = new TaskCompletionSource<bool>();
      ClansTournamentsWinMessageModel model = this._modelBuilder.BuildMessageModel(message.Payload, handlingCompletion, messageId);
      if (model == null)
      {
        ClansTournamentsWinNotificationsService.Log.Error("Can not process message id=" + messageId + ". Can not build model.");
        return true;
      }
      // Checked again because the model was built outside the lock, and another delivery of the
      // same id may have been recorded in the meantime. The check and the add happen under one
      // lock, so only one delivery goes on.
      lock (this._lockObject)
      {
        if (this.IsAlreadyProcessed(messageId))
        {
          ClansTournamentsWinNotificationsService.Log.Warn("Message with ID:" + messageId + " already processed. Skipping.");
          return true;
        }
        this._handledMessageIds.Add(messageId);
      }
      await SwitchContext.To(this._gameThreadEnvironment, false);
      // Unsubscribed meanwhile (its listener is gone, so nothing would complete the handle, and the messenger would wait
      // for it forever): the message is left unhandled, for the next subscriber.
      if (!this._subscribed)
      {
        lock (this._lockObject)
          this._handledMessageIds.Remove(messageId);
        return false;
      }
      ClansTournamentsWinNotificationsService.Log.Info("Sending event MessageReceived(model), message id=" + messageId);
      this.MessageReceived(model);
      // Waits until a listener sets the result on handlingCompletion; if no listener sets it, this
      // await never finishes.
      bool result = await handlingCompletion.Task;
      ClansTournamentsWinNotificationsService.Log.Info(string.Format("Message handling finished, message id={0}. Result={1}", (object) messageId, (object) result));
      // A failed handling frees the id, so a later delivery of it goes through the whole path
      // again.
      if (!result)
      {
        lock (this._lockObject)
        {
          if (this.IsAlreadyProcessed(messageId))
          {
            ClansTournamentsWinNotificationsService.Log.Warn("Message handling failed, so removing from processed list");
            this._handledMessageIds.Remove(messageId);
          }
        }
      }
      return result;
    }

    private bool IsAlreadyProcessed(string messageId) => this._handledMessageIds.Contains(messageId);
  }
}
