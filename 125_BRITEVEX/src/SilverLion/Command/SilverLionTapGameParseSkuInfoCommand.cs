/*
 * Builds tooltip text and icon text for the spheres of a tap game. All sphere SKU models are first
 * registered with the SKU text provider in a single Setup call. Each sphere then gets a tooltip
 * keyed by its sphere id. Card SKUs also get icon text, and game-machine SKUs put the game name in
 * front of the tooltip.
 */
#region using directives

using System.Collections.Generic;
using System.Threading.Tasks;
using SF.Common.Constants.Skus;
using SF.Common.Model;
using BRITEVEX.Games.API.Games;
using BRITEVEX.SilverLion.Data;
using BRITEVEX.SilverLion.Data.Model;
using BRITEVEX.SilverLion.Data.Model.Skus;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.API.TextProvider;

#endregion

namespace BRITEVEX.SilverLion.Command
{
    public class SilverLionTapGameParseSkuInfoCommand
    {
        private readonly IGamesProvider      _gamesProvider;
        private readonly ISkuTextProvider  _skuTextProvider;

        public SilverLionTapGameParseSkuInfoCommand(
            IGamesProvider gamesProvider, 
            ISkuTextProvider skuTextProvider)
        {
            _gamesProvider  = gamesProvider;
            _skuTextProvider  = skuTextProvider;
        }

        /// <summary>
        /// Results are keyed by SphereId, so two spheres with the same id make Dictionary.Add
        /// throw; an empty array yields two empty dictionaries.
        /// </summary>
        public async Task<SilverLionTapGameSkuIconInfo> Execute(SphereModel[] sphereModel)
        {
            var skuIconsInfo = new SilverLionTapGameSkuIconInfo(new Dictionary<int, string>(),
            new Dictionary<int, string>());
            
            var localizableSkuModels = new List<SkuModel>();
            
            foreach (var sphere in sphereModel)
            {
                localizableSkuModels.Add(sphere.SkuModel);
            }

            // Setup runs once over every model and is awaited before any GetText call below.
            await _skuTextProvider.Setup(localizableSkuModels.ToArray());


            for (var index = 0; index < sphereModel.Length; index++)
            {
                var skuId = sphereModel[index].SkuId;
                var sphereIndex = sphereModel[index].SphereId;

                string skuText;
                
                switch (skuId)
                {
                    case (SkuId) SkuConstants.CardsSkuId:
                        // Card info is optional: when it is missing, the sphere still gets a
                        // tooltip but no icon text.
                        var dataModel = sphereModel[index].SkuModel.GetAdditionalData<SkuDataSlotoCardsInfoModel>();

                        skuText  = _skuTextProvider.GetText(sphereModel[index].SkuModel);
                        
                        skuIconsInfo.TooltipText.Add(sphereIndex,skuText);

                        if (dataModel != null)
                        {
                            // The icon text repeats '#' once per rareness point: rareness 3 gives
                            // "###", rareness 0 gives an empty string, and a negative value
                            // throws.
                            skuIconsInfo.SkuIconText.Add(sphereIndex, new string('#', dataModel.Rareness));
                        }
                        break;
                    case (SkuId) SkuConstants.GamesMachineId:
                        // The machine id is looked up in the games repository. For example, name
                        // "Alpha" and localized text "spins" give "Alpha spins". An unknown id
                        // leaves the name empty, so the tooltip is a single space followed by the
                        // localized text.
                        var gameId = sphereModel[index].SkuModel.GetData<SkuDataGameManiaModel>().MachineId;

                        var  localize =     _skuTextProvider.GetText(sphereModel[index].SkuModel);
                            var gameName = _gamesProvider.GamesRepository.GetById(gameId)?.Name ?? string.Empty;
                            skuText = $"{gameName} {localize}";
                        
                        skuIconsInfo.TooltipText.Add(sphereIndex,skuText);
                        break;
                    default:
                        skuText  = _skuTextProvider.GetText(sphereModel[index].SkuModel);
                        skuIconsInfo.TooltipText.Add(sphereIndex,skuText);
                        break;
                }
            }

            return skuIconsInfo;
        }
    }
}
