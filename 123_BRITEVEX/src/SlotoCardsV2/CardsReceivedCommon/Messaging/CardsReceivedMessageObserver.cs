/*
 * Subscribes to one cards-received message name on the messaging service, choosing the
 * storage-service name when that feature is enabled, and forwards each passing message to the
 * CardsReceived handler. Initialize first disposes the previous subscription, then stores the
 * minimum album and at most one of two trigger type lists that OnCardsReceived applies. A message
 * passes only when the SlotoCardsV2 feature is on, its trigger type is not excluded, is included
 * when an include list is set, and an affected album id reaches the minimum. The handler's bool
 * becomes the callback's result, and false when any check fails.
 */
using System;
using System.Linq;
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.Segmentation.API;
using SF.Common;
using BRITEVEX.Segmentation.API.Extensions;
using BRITEVEX.SlotoCardsV2.API.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto;
using BRITEVEX.SlotoCardsV2.Common.Helper;
using XLog;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging
{
  internal class CardsReceivedMessageObserver : ICardsReceivedMessageObserver
  {
    #region MESSAGE NAME

    public const string CardsReceivedMessageName = "collectiblesCardsReceived";
    public const string CardsReceivedStorageServiceMessageName = "collectibles.storage.cardsReceived";

    #endregion

    #region SERVICES

    private readonly IMessagingService _messagingService;
    private readonly IFeatureProvider _featureProvider;

    #endregion

    #region FIELDS

    /// <summary>
    /// Holds the single subscription made by the last Initialize call.
    /// </summary>
    private IDisposable[] _subscriptions;

    #endregion

    #region EVENTS

    /// <summary>
    /// Only the handler's result is returned to the messaging service; with no handler attached,
    /// every message yields false.
    /// </summary>
    public event Func<CardsReceivedMessage, bool> CardsReceived;

    #endregion

    #region COSNTRUCTORS

    public CardsReceivedMessageObserver(IMessagingService messagingService, IFeatureProvider featureProvider)
    {
      _messagingService = messagingService;
      _featureProvider = featureProvider;
    }

    #endregion

    /// <summary>
    /// Read once per Initialize, so a change to this feature only takes effect on the next
    /// initialization.
    /// </summary>
    private bool IsStorageServiceAvailable => _featureProvider.IsFeatureIdEnabled(GameFeatureString.CollectiblesStorageService
    );

    #region PUBLIC METHODS

    /// <summary>
    /// Only the listed trigger types pass; the exclude list stays null.
    /// </summary>
    public void InitializeWithSupportedTriggerTypes(int minimumSupportedAlbum, string[] supportedTriggerTypes)
    {
      Initialize(minimumSupportedAlbum, supportedTriggerTypes, null);
    }

    /// <summary>
    /// Because of params a caller may pass no names; the empty exclude list then rejects nothing,
    /// and with the include list null every trigger type passes.
    /// </summary>
    public void InitializeWithNotSupportedTriggerTypes(int minimumSupportedAlbum, params string[] notSupportedTriggerTypes)
    {
      Initialize(minimumSupportedAlbum, notSupportedTriggerTypes: notSupportedTriggerTypes);
    }

    public void Deinitialize()
    {
      _subscriptions.DisposeAll();
    }

    public void Dispose()
    {
      Deinitialize();
    }

    #endregion

    private void Initialize(int minimumSupportedAlbum, string[] supportedTriggerTypes = null, string[] notSupportedTriggerTypes = null)
    {
      // Runs before the new subscription is made, so repeated Initialize calls dispose the earlier
      // subscription instead of keeping two.
      Deinitialize();

      _minimumSupportedAlbum = minimumSupportedAlbum;
      _supportedTriggerTypes = supportedTriggerTypes;
      _notSupportedTriggerTypes = notSupportedTriggerTypes;


      var subscription = IsStorageServiceAvailable  
        ? _messagingService.Subscribe<CardsReceivedMessage>(OnCardsReceived, CardsReceivedStorageServiceMessageName)
        : _messagingService.Subscribe<CardsReceivedMessage>(OnCardsReceived, CardsReceivedMessageName);

      _subscriptions = new[] {subscription};
    }

    #region FIELDS

    private int _minimumSupportedAlbum;
    private string[] _supportedTriggerTypes;
    private string[] _notSupportedTriggerTypes;

    #endregion

    /// <summary>
    /// Short-circuit order matters: the message is null-checked before the trigger and album checks
    /// read it. With minimum 5, no include list and exclude list "a", a message of type "b" with
    /// albums 3 and 7 passes, since 7 is at least 5.
    /// </summary>
    private bool OnCardsReceived(CardsReceivedMessage message)
    {
      var result = _featureProvider.IsFeatureIdEnabled(GameFeatureString.SlotoCardsV2)
                   && message != null
                   && !VerifyNotSupportedTriggerTypes(message)
                   && VerifySupportedTriggerTypes(message)
                   && VerifyMinimumSupportedAlbum(message)
                   && CardsReceived != null
        ? CardsReceived.Invoke(message)
        : false;

      return result;
    }

    /// <summary>
    /// True means the trigger type is excluded, which is why the caller negates it; a null list
    /// excludes nothing.
    /// </summary>
    private bool VerifyNotSupportedTriggerTypes(CardsReceivedMessage message)
    {
      return _notSupportedTriggerTypes != null && _notSupportedTriggerTypes.Contains(message.triggerType);
    }

    private bool VerifySupportedTriggerTypes(CardsReceivedMessage message)
    {
      // A null list accepts every trigger type, while an empty list rejects all of them.
      return _supportedTriggerTypes == null || _supportedTriggerTypes != null && _supportedTriggerTypes.Contains(message.triggerType);
    }

    private bool VerifyMinimumSupportedAlbum(CardsReceivedMessage message)
    {
      // A null affectedAlbums array makes Any throw ArgumentNullException, and an empty array
      // fails the check.
      return message.affectedAlbums.Any(id => id >= _minimumSupportedAlbum);
    }
  }
}
