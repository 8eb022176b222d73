/*
 * Loads navigation button lists from dynamic assets and filters them for one clan screen.
 * GetNavigationBarItems reads the bar asset, then the more-menu asset, joins the two lists, and
 * keeps only items whose verificator approves them or that have no verificator. A missing asset is
 * logged and contributes an empty list rather than failing the call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Clans.Arena.Config;
using BRITEVEX.Clans.Arena.Navigation.Content.Model;
using BRITEVEX.Clans.Arena.Navigation.Content.Verificator;
using BRITEVEX.Clans.Arena.Navigation.Dto;
using BRITEVEX.Clans.Arena.Navigation.Interface;
using BRITEVEX.DynamicAssets.API;
using XLog;

namespace BRITEVEX.Clans.Arena.Navigation.Model
{
    public class ClanNavigationModelProvider : IClanNavigationModelProvider
    {
        private readonly IClanNavigationModelBuilder _builder;
        private readonly IClanConfig _clanConfig;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IClanNavigationButtonVerificator[] _buttonVerificators;

        private static readonly Logger Log = LogManager.Default.GetLogger("ClanNavigationModelProvider");

        public ClanNavigationModelProvider(IClanNavigationModelBuilder builder, IClanConfig clanConfig, 
            IDynamicAssetsService dynamicAssetsService, IClanNavigationButtonVerificator[] buttonVerificators)
        {
            _builder = builder;
            _clanConfig = clanConfig;
            _dynamicAssetsService = dynamicAssetsService;
            _buttonVerificators = buttonVerificators;
        }

        /// <summary>
        /// Достает все кнопки: для навигационного бара и для меню "еще"
        /// Спрашивает у верификатора показывать мы эту менюху или нет
        /// Список доступных кнопок отдает наружу
        /// </summary>
        /// <param name="mainData">Набор данных для навигационного бара</param>
        /// <returns>Модель: набор констант, описывающих кнопки навигационного бара</returns>
        public async Task<ClanNavigationModel> GetNavigationBarItems(ClanNavigationMainData mainData)
        {
            // The two asset loads run one after the other, not in parallel.
            var barItems = await InternalGetClanNavigationItems("clanNavigationBar");
            var moreItems = await GetMoreItems();

            // Bar items come first, then more-menu items; each half keeps its own position order
            // and the joined list is not re-sorted, so bar [1, 3] and more [2] give [1, 3, 2].
            var items = barItems.NavigationItemModels.Concat(moreItems.NavigationItemModels).ToArray();

            return new ClanNavigationModel(await SelectEnabledNavigationItems(mainData, items));
        }

        private async Task<ClanNavigationItemModel[]>  SelectEnabledNavigationItems(ClanNavigationMainData mainData, ClanNavigationItemModel[] navigationItemModels)
        {
            var enabledItemModels = new List<ClanNavigationItemModel>();

            foreach (var model in navigationItemModels)
            {
                // The first verificator whose Type matches is used; any further verificators for
                // the same type are ignored.
                var verificator = _buttonVerificators.FirstOrDefault(e => e.Type == model.Type);
                if (verificator != null)
                {
                    // Each check is awaited before the next item is looked at, so checks run one
                    // at a time and the output keeps input order.
                    if (await verificator.IsAvailable(mainData))
                    {
                        enabledItemModels.Add(model);
                    }
                }
                else
                {
                    // Types with no registered verificator are always kept.
                    enabledItemModels.Add(model);
                }
            }

            return enabledItemModels.ToArray();
        }

        public Task<ClanNavigationModel> GetMoreItems()
        {
            // Unlike GetNavigationBarItems, this returns the more-menu list without running any
            // verificator.
            return InternalGetClanNavigationItems("clanNavigation");
        }

        private async Task<ClanNavigationModel> InternalGetClanNavigationItems(string assetName)
        {
            ClanNavigationDto clans =
                await _dynamicAssetsService.GetObjectAssetWithCache<ClanNavigationDto>(_clanConfig.ClansAssetsId, assetName);

            if (clans == null)
            {
                Log.Error("Clans: Assets service for Clans AssetsId = " + _clanConfig.ClansAssetsId + " return null.");
                return ClanNavigationModel.Empty;
            }

            return _builder.Build(clans);
        }
    }
}
