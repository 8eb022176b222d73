/*
 * Thin service over the API client. Most methods pass their collection id straight through, while
 * Spin first packs the selected wheel ids, card ids, card amounts and choose-for-me values into a
 * SpinRequestDto before sending it.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto.Request;

namespace BRITEVEX.WheelOfStarsV2.Common.Service
{
    internal class WosService : IWosService
    {
        private readonly IWOSApi _wosApi;

        public WosService(IWOSApi wosApi)
        {
            _wosApi = wosApi;
        }

        public Task<PreviewDto> GetPreview(int collectionId)
        {
           
            return _wosApi.GetPreview(collectionId);
        }

        public Task<Dto.Spin.SpinDto> GetRecoveryState(int collectionId)
        {
            return _wosApi.GetState(collectionId);
        }

        public Task<Dto.Spin.SpinDto> Spin(int collectionId, int selectedWheelId,int[] wheelIds,int[] cards,int[] cardsAmount, bool chosenForMe,
            int chooseForMeOption, CancellationToken cancellationToken)
        {
            var cardsIds = cards.ToList();
            var cardsAmounts = cardsAmount.ToList();
            // Pairs cards with cardsAmount by position; for example, cards [4, 9] and amounts [2,
            // 1] give {id 4, amount 2} and {id 9, amount 1}. A cardsAmount shorter than cards
            // throws when the list is built, and extra amounts are ignored.
            var selectedCards = cardsIds
                .Select((t, i) => new SpinRequestCardsDto() {amount = cardsAmounts[i], id = t}).ToList();
            var requestDto = new SpinRequestDto()
                {spinWheelId = selectedWheelId, selectedWheelIds = wheelIds, chosenForMe = chosenForMe,chooseForMeOption = chooseForMeOption};
            // Cards stays null in the request when no cards were selected, not an empty array; a
            // null cards argument already throws at ToList.
            if (cards.Any())
                requestDto.cards = selectedCards.ToArray();
            return _wosApi.Spin(collectionId, requestDto);
        }

        public Task<CooldownDto> GetCooldown(int collectionId)
        {
            return _wosApi.GetCooldown(collectionId);
        }

        public Task<CollectDto> Collect(int collectionId)
        {
            return _wosApi.Collect(collectionId);
        }
    }
}
