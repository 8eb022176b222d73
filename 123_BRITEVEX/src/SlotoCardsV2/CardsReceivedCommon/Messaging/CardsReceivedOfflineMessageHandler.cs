/*
 * Handles offline cards-received messages once. It subscribes to the message name through the
 * messenger, disposes the subscription as soon as the awaited Subscribe call returns, and logs any
 * exception instead of rethrowing it. For each message handed to the callback whose payload names
 * an album at or above the minimum supported album, it logs every set and album completion to
 * analytics. It also reserves each bonus in the balance, keyed by the set or album id as text.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using Monosyne;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.SlotoCardsV2.API.Model;
using SF.Common;
using BRITEVEX.SlotoCardsV2.CardsReceived.Analytics;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using XLog;
using Messaging;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging
{
  internal class CardsReceivedOfflineMessageHandler : ICardsReceivedOfflineMessageHandler
  {
    public const string CardsReceivedMessageName = "collectiblesCardsReceived";
    private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CardsReceivedOfflineMessageHandler));

    private readonly IBalanceProvider _balanceProvider;
    private readonly IMessenger _messenger;
    private readonly ICardsReceivedAnalytics _cardsReceivedAnalytics;
    
    /// <summary>
    /// Guards against running the offline pass more than once per instance.
    /// </summary>
    private bool _hanled;

    public CardsReceivedOfflineMessageHandler(IBalanceProvider balanceProvider, IMessenger messenger, ICardsReceivedAnalytics cardsReceivedAnalytics)
    {
      _balanceProvider = balanceProvider;
      _messenger = messenger;
      _cardsReceivedAnalytics = cardsReceivedAnalytics;
    }

    public async Task<Unit> HanleOfflineMessages()
    {
      if (_hanled)
      {
        return Unit.Nothing;
      }

      // Set before the work starts, so a later call returns at once even when the first attempt
      // threw.
      _hanled = true;
        
      try
      {
        Log.Info("Start hanlde offline Cards messages.");
        
        (await _messenger.Subscribe<CardsReceivedMessage>(OnClanCardsReceived, CardsReceivedMessageName)).Dispose();
        
        Log.Info("Finish hanlde offline Cards messages.");
      }
      catch (Exception e)
      {
        Log.Error("Something goes wrong with hanling cards offline messages: ", e);
      }
      
      return Unit.Nothing;
    }

    /// <summary>
    /// Every path returns false, whether the message was processed or skipped.
    /// </summary>
    private Task<bool> OnClanCardsReceived(Message<CardsReceivedMessage> message)
    {
      if (message.Payload == null || !VerifyMinimumSupportedAlbum(message.Payload, SlotoCardsV2Settings.MinimumSupportedAlbum))
      {
        return Task.FromResult(false);
      }
      
      Log.Info($"Received cards message {message.MessageId} offline.");
      
      var cardsPayload = message.Payload;

      // Set and album payload arrays are optional; a null array is skipped rather than iterated.
      if (cardsPayload.setPayloads != null)
      {
        foreach (var setComplete in cardsPayload.setPayloads)
        {
          _cardsReceivedAnalytics.LogSetCompletedOffline(setComplete.setId);
          // The reserve key is the set id as text, so set 12 reserves its bonus under "12"; album
          // ids below use the same form.
          _balanceProvider.Balance.ReserveBalance(setComplete.setId.ToString(), setComplete.bonusValue);
        }
      }

      if (cardsPayload.albumPayloads != null)
      {
        foreach (var albumComplete in cardsPayload.albumPayloads)
        {
          _cardsReceivedAnalytics.LogAlbumCompletedOffline(albumComplete.albumId);
          _balanceProvider.Balance.ReserveBalance(albumComplete.albumId.ToString(), albumComplete.bonusValue);
        }
      }
      
      return Task.FromResult(false);
    }
    
    /// <summary>
    /// Unlike the observer's check, a null payload or a null album list counts as unsupported
    /// instead of throwing.
    /// </summary>
    private bool VerifyMinimumSupportedAlbum(CardsReceivedMessage message, int minimumSupportedAlbum)
    {
      if (message?.affectedAlbums == null)
      {
        return false;
      }

      return message.affectedAlbums.Any(id => id >= minimumSupportedAlbum);
    }
  }
}
