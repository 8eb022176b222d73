/*
 * Serves wheel data from wheel storage to the presenters and runs the spin request against the
 * service. Wheels are looked up by type and by the wheel ids in the player's selection. Spin fills
 * the price of each previous and next wheel from storage and builds a result model. It then writes
 * the built next wheel and final rewards back into the storages, which the next lookups read.
 * GetDiff compares a wheel's previous and current wedges so the presenter can animate only the
 * wedges that changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem;
using Monosyne.Scene.V3;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.WheelOfStarsV2.API.Context;
using BRITEVEX.WheelOfStarsV2.Common.Consts;
using BRITEVEX.WheelOfStarsV2.Common.Extensions.Localization;
using BRITEVEX.WheelOfStarsV2.Common.Interactor;
using BRITEVEX.WheelOfStarsV2.Common.Model.Common;
using BRITEVEX.WheelOfStarsV2.Common.Model.ModelBuilders;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models.Spin;
using BRITEVEX.WheelOfStarsV2.Common.Service;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto.Flow;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto.Spin;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto.Wheel;
using BRITEVEX.WheelOfStarsV2.Common.Storage;
using BRITEVEX.WheelOfStarsV2.Root.Service;
using BRITEVEX.WheelOfStarsV2.Root.Strings;
using XLog;

namespace BRITEVEX.WheelOfStarsV2.Wheels.Common.Interactor
{
    internal class WOSWheelInteractor : IWOSWheelInteractor
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(WOSWheelInteractor));
        
        private readonly IWosService _wosService;
        private readonly IGameStateStorage _gameStateStorage;
        private readonly IFinalRewardStorageMutator _finalRewardStorageMutator;
        private readonly IWheelStorage _wheelStorage;
        private readonly IWheelStorageMutator _wheelStorageMutator;
        private readonly ISpinResultModelBuilder _spinResultModelBuilder;
        private readonly IWOSContext _context;
        /// <summary>
        /// Decides which wedges GetDiff treats as unchanged, so it controls which wedges end up in
        /// the diff wheel.
        /// </summary>
        private readonly IEqualityComparer<WedgeModel> _wedgeComparer;

        public WOSWheelInteractor(IWosService wosService, IGameStateStorage gameStateStorage, 
            IFinalRewardStorageMutator finalRewardStorageMutator, IWheelStorage wheelStorage,
            IWheelStorageMutator wheelStorageMutator, ISpinResultModelBuilder spinResultModelBuilder, 
            IWOSContext context, IEqualityComparer<WedgeModel> wedgeComparer)
        {
            _wosService = wosService;
            _gameStateStorage = gameStateStorage;
            _finalRewardStorageMutator = finalRewardStorageMutator;
            _wheelStorage = wheelStorage;
            _wheelStorageMutator = wheelStorageMutator;
            _spinResultModelBuilder = spinResultModelBuilder;
            _context = context;
            _wedgeComparer = wedgeComparer;
        }

        /// <summary>
        /// With null ids it logs an error and falls back to the first stored wheel of the type.
        /// Otherwise it returns the last stored wheel of the type whose Id is listed. For example,
        /// REGULAR wheels with ids 1 and 2, with ids [1,2], give wheel 2. It returns null when
        /// nothing matches.
        /// </summary>
        public WheelModel GetWheel(WheelTypeEnum wheelType, int[] parametersWheelIds)
        {
            if(parametersWheelIds == null)
            {
                Logger.Error($"Parameters couldn't be null for getting {wheelType} wheel");
                return _wheelStorage.Wheels.FirstOrDefault(x => x.WheelType == wheelType);
            }
            return _wheelStorage.Wheels.LastOrDefault(x => x.WheelType == wheelType && parametersWheelIds.Contains(x.Id));
        }
        
        public int GetWheelId(WheelTypeEnum wheelType, int[] parametersWheelIds)
        {
            // Returns -1 when GetWheel finds no wheel, instead of throwing.
            return GetWheel(wheelType, parametersWheelIds)?.Id ?? -1;
        }

        public async Task<SpinResultModel> Spin(WheelTypeEnum wheelType, int selectedWheelId,
            int[] wheelIds, int[] cards, int[] cardsAmount, bool chosenForMe, int chooseForMeOption, CancellationToken cancellationToken)
        {
            // A cancelled token or a null service reply both yield null, and no storage is
            // touched.
            var spinResult = await _wosService.Spin(_context.CollectionId, selectedWheelId, wheelIds, cards, cardsAmount, chosenForMe,  chooseForMeOption, cancellationToken);
            if(cancellationToken.IsCancellationRequested || spinResult == null)
            {
                return null;
            }

            // Copies the stored wheel's price amount and its upper-cased price type onto each
            // returned wheel DTO with the same id. The builder below then receives DTOs that carry
            // the stored price.
            foreach (var previousWheel in spinResult.previousWheels)
            {
                var price = _wheelStorage.Wheels.FirstOrDefault(x => x.Id == previousWheel.id);
                previousWheel.price = price.Price.Amount;
                previousWheel.priceType = price.Price.Type.ToString().ToUpper();
            }
            
            foreach (var nextWheel in spinResult.nextWheels)
            {
                var price = _wheelStorage.Wheels.FirstOrDefault(x => x.Id == nextWheel.id);
                nextWheel.price = price.Price.Amount;
                nextWheel.priceType = price.Price.Type.ToString().ToUpper();
            }
            
            // Takes the first listed id that differs from the selected one. For example, ids [5,7]
            // with 5 selected give 7. If every id equals the selected one, the result is
            // default(int), 0.
            var nextWheelId = wheelIds.FirstOrDefault(x => x != selectedWheelId);
            var result = _spinResultModelBuilder.Build(spinResult, selectedWheelId, nextWheelId);
            // The next wheel replaces its stored copy only when the builder produced one. Final
            // rewards are updated for every non-null result.
            if (result != null)
            {
                if(result.NextWheel != null)
                {
                    _wheelStorageMutator.UpdateWheel(result.NextWheel);
                }

                _finalRewardStorageMutator.UpdateRewardsModel(result.FinalRewards);
            }

            return result;
        }

        /// <summary>
        /// A spin counts as available when GetWheel resolves a wheel. With null ids this is true
        /// whenever any wheel of the type is stored.
        /// </summary>
        public bool IsSpinAvailable(WheelTypeEnum wheelType, int[] parametersWheelIds)
        {
            return GetWheel(wheelType, parametersWheelIds) != null;
        }

        public OuterWheelType GetSkin(WheelTypeEnum wheelType, int wheelId)
        {
            // The skin depends only on the stored wheel's Index. 2 gives Silver and 3 gives
            // Golden. Any other index, or a missing wheel (which falls back to 1), gives Default.
            var wheelDifficultyIndex = _wheelStorage.Wheels.FirstOrDefault(wheel => wheel.Id == wheelId)?.Index ?? 1;
            switch (wheelDifficultyIndex)
            {
                case 2:
                    return OuterWheelType.Silver;
                case 3:
                    return OuterWheelType.Golden;
                default:
                    return OuterWheelType.Default;
            }
        }

        public WheelModel GetInnerWheelPreview()
        {
            // Returns the first stored SPECIAL wheel whatever the selection is, for showing the
            // inner wheel in a disabled state.
            return _wheelStorage.Wheels.FirstOrDefault(x => x.WheelType == WheelTypeEnum.SPECIAL);
        }
        
        /// <summary>
        /// Same lookup rules as GetWheel, but over the previous wheels in storage.
        /// </summary>
        public WheelModel GePrevWheel(WheelTypeEnum wheelType, int[] parametersWheelIds)
        {
            if(parametersWheelIds == null)
            {
                Logger.Error($"Parameters couldn't be null for getting {wheelType} wheel");
                return _wheelStorage.PrevWheels.FirstOrDefault(x => x.WheelType == wheelType);
            }
            return _wheelStorage.PrevWheels.LastOrDefault(x => x.WheelType == wheelType && parametersWheelIds.Contains(x.Id));
        }
        
        /// <summary>
        /// Returns null when either wheel is missing, the ids differ or the wedge counts differ.
        /// The presenter reads null as "no diff" and does a plain update.
        /// </summary>
        public WheelModel GetDiff(WheelModel prevWheel, WheelModel nextWheel)
        {
            if (prevWheel == null || nextWheel == null)
            {
                return null;
            }

            if (prevWheel.Id != nextWheel.Id)
            {
                return null;
            }

            if (prevWheel.Wedges.Length != nextWheel.Wedges.Length)
            {
                return null;
            }

            var wedgesWithDifferences = new List<WedgeModel>();
            // Wedges are compared position by position. For example, with 8 wedges where positions
            // 2 and 5 differ, the diff holds copies of those two next wedges. If no position
            // differs, the result is a wheel with no wedges, not null.
            for (var i = 0; i < nextWheel.Wedges.Length; i++)
            {
                var prevWedge = prevWheel.Wedges[i];
                var nextWedge = nextWheel.Wedges[i];
                var isEqual = _wedgeComparer.Equals(prevWedge, nextWedge);
                if (!isEqual)
                {
                    var wedgeModel = new WedgeModel(nextWedge.Multiplier, nextWedge.ViewIndex, nextWedge.BackendIndex, nextWedge.Rewards);
                    wedgesWithDifferences.Add(wedgeModel);
                }
            }
            // The diff keeps the next wheel's id, type, price and index, so it can stand in for
            // that wheel when animating.
            var diff = new WheelModel(nextWheel.Id, nextWheel.WheelType, nextWheel.Price, wedgesWithDifferences.ToArray(), 0, nextWheel.Index);
            return diff;
        }
        
        public string GetWinningWadgeAsset()
        {
            // Returns the asset key that game state storage holds for the inner wheel win.
            // UpdateOuterWheel uses it to dress the changed wedges.
            return _gameStateStorage.InnerWheelWinAssetKey;
        }
    }
}
