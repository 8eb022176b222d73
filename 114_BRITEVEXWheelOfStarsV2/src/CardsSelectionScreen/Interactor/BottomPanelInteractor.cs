/*
 * Supplies the bottom panel with the star total, the super-star balance and target, the wheel
 * milestones and the wheel ids. Each value is computed on demand from the game-state and wheel
 * storages.
 */
using System.Linq;
using BRITEVEX.Segmentation.API;
using BRITEVEX.WheelOfStarsV2.Common.Model;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Storage;
using BRITEVEX.WheelOfStarsV2.Common.Utils;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Interactor
{
    internal class BottomPanelInteractor : IBottomPanelInteractor
    {
        private readonly IGameStateStorage _stateStorage;
        private readonly IWheelStorage _wheelStorage;
        private readonly IFeatureProvider _featureProvider;

        public BottomPanelInteractor(IGameStateStorage stateStorage, IWheelStorage wheelStorage, IFeatureProvider featureProvider)
        {
            _stateStorage = stateStorage;
            _wheelStorage = wheelStorage;
            _featureProvider = featureProvider;
        }

        public int GetTotalAvailableStarsCount()
        {
            // Each card contributes the sum of its Regular price amounts multiplied by its Amount;
            // for example, a card with Regular prices 2 and 3 held twice adds 10.
            return _stateStorage.GameState.CardsState.Cards.Sum(model => model.Price.Where(priceModel => priceModel.Type == PriceType.Regular).Sum(priceModel => priceModel.Amount) * model.Amount);
        }

        public int GetInitialSuperStarsCount()
        {
            // Takes only the first Special balance entry, and yields 0 when no such entry exists.
            return _stateStorage.GameState.Balance.Balance.FirstOrDefault(model => model.Type == PriceType.Special)?.Amount ?? 0;
        }

        public int GetTargetSuperStarsCount()
        {
            // LINQ Max throws when Wheels is empty.
            return _wheelStorage.Wheels.Max(model => model.Price.GetAmountByType(PriceType.Special));
        }

        public int[] GetMilestones()
        {
            // Wheels whose price is not Regular are skipped, so the result can be shorter than
            // Wheels; it keeps storage order.
            return _wheelStorage.Wheels.Where(model => model.Price.Type == PriceType.Regular).Select(model => model.Price.Amount).ToArray();
        }

        public int GetWheelIdByIndex(int index)
        {
            return _wheelStorage.Wheels[index].Id;
        }

        public int GetSpecialWheelId()
        {
            // First throws if no wheel has the SPECIAL type.
            return _wheelStorage.Wheels.First(model => model.WheelType == WheelTypeEnum.SPECIAL).Id;
        }

        public bool IsChooseForMeEnabled()
        {
            return _stateStorage.GameState.CardsState.Cards.Any(c => c.ChooseForMeAmount > 0);
        }
    }
}
