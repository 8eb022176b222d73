/*
 * Tracks whether crafting is available for the current collection and how long remains until it is
 * ready. UpdateState loads an availability state and turns its remaining milliseconds into an
 * absolute UTC deadline. Collections at or above the WheelOfStarsV2 minimum get that state from
 * the WheelOfStarsV2 command, and older ones from the injected command. The query methods compare
 * the stored state and deadline with the current time, so UpdateState must complete before they
 * are called.
 */
using System.Threading.Tasks;
using EventBus.Extensions.RemoteApi;
using Monosyne;
using SF.Common.BaseClasses.StateMachine;
using SF.Common.Events;
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.SlotoCards.API.CommonEvents;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;
using BRITEVEX.SlotoCardsV2.API;
using BRITEVEX.SlotoCardsV2.API.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.WOS.Interactor
{
    public class AlbumWosIndicationInteractor : IAlbumWosIndicationInteractor
    {
        private readonly GenericCommandProxy _genericCommandsProxy;
        private readonly IGetWosActivationStateCommand _wosActivationStateCommand;
        private readonly ICollectionInfo _collectionInfo;
        private readonly IDateTimeService _dateTimeService;

        /// <summary>
        /// Only UpdateState sets these two fields; until it runs they hold their default values.
        /// </summary>
        private WosActivationState _craftingState;
        private System.DateTime _wosActivationTime;

        public AlbumWosIndicationInteractor(GenericCommandProxy genericCommandsProxy, IGetWosActivationStateCommand wosActivationStateCommand,
            IDateTimeService dateTimeService, ICollectionInfo collectionInfo)
        {
            _genericCommandsProxy = genericCommandsProxy;
            _wosActivationStateCommand = wosActivationStateCommand;
            _collectionInfo = collectionInfo;
            _dateTimeService = dateTimeService;
        }
        
        public async Task<Unit> UpdateState()
        {
            // The proxy returns an untyped result that is cast to WOSAvailabilityInfo, so a result
            // of any other type throws InvalidCastException here. Its feature flag, spin flag and
            // cooldown are copied into a new WosActivationState.
            if (_collectionInfo.CollectionId >= WheelOfStarsV2.Api.Settings.WOSV2Settings.MinimumSupportedCollection)
            {
                var wosState = (WheelOfStarsV2.Api.Model.WOSAvailabilityInfo)
                    await _genericCommandsProxy.Execute("BRITEVEX.WheelOfStarsV2",
                        "GetWOSAvailability",
                        new WheelOfStarsV2.Api.Context.WOSAvailabilityContext(_collectionInfo.CollectionId));
                _craftingState = new WosActivationState(wosState.IsFeatureAvailable, wosState.IsSpinAvailable,
                    wosState.Cooldown);
            }
            else
            {
                _craftingState = await _wosActivationStateCommand.Execute(_collectionInfo.CollectionId);
            }

            // Stores a deadline instead of the remaining time. For example, TimeToCraft 90000 read
            // at time T gives T + 90 s, so GetTimeToCraft returns about 30000 when called 60 s
            // later.
            _wosActivationTime = _dateTimeService.UtcNow() + System.TimeSpan.FromMilliseconds(_craftingState.TimeToCraft);
            return Unit.Nothing;
        }

        public bool IsCraftingAvailable()
        {
            return _craftingState.IsFeatureAvailable;
        }

        public float GetTimeToCraft()
        {
            // Turns negative once the deadline has passed; the double millisecond total is
            // narrowed to float.
            return (float)(_wosActivationTime - _dateTimeService.UtcNow()).TotalMilliseconds;
        }

        public bool HasCraft()
        {
            // When the feature is unavailable, the result is false whatever the remaining time.
            if (!IsCraftingAvailable())
            {
                return false;
            }
            var timeToCraft = GetTimeToCraft();
            // Ready when the remaining time is zero or negative, or when IsInsignificant with
            // tolerance 0.01 accepts the positive remainder.
            return (timeToCraft <= 0f) || timeToCraft.IsInsignificant(0.01f);
        }
    }
}
