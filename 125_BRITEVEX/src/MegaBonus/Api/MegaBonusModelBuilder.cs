/*
 * Converts the wheel settings DTO tree into MegaBonusSettingsModel, building wedges, additional
 * wins and SKU units in turn. Validation is all or nothing. A null or empty wedge list returns
 * MegaBonusSettingsModel.Empty. So does a null list inside any wedge or a null skuUnit in any
 * additional win, which is thrown as IncorrectDataException from the private builders and caught
 * at the top. Every failure is logged before Empty is returned.
 */
using SF.Common.Exceptions;
using SF.Common.Logging;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.MegaBonus.Api.Dto;
using BRITEVEX.MegaBonus.Api.Model;
using System.Linq;
using XLog;
using BRITEVEX.Bonuses.API.Models.MegaBonus;

namespace BRITEVEX.MegaBonus.Api
{
    public class MegaBonusModelBuilder : IMegaBonusModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("MegaBonusModelBuilder");

        public MegaBonusSettingsModel BuildMegaBonusSettingsModel(BonusTypeId bonusType, MegaBonusSettingsDto dto)
        {
            // This null-conditional chain covers a null dto, a null wheel and a null wedges array.
            if (dto?.wheel?.wedges == null)
            {
                Log.Error(LogCategory.Api | LogCategory.Feature, "MegaBonusModelBuilder: MegaBonusSettingsDto null");
                return MegaBonusSettingsModel.Empty;
            }

            var dtoWedges = dto.wheel.wedges;
            if (dtoWedges.Length == 0)
            {
                Log.Error(LogCategory.Api | LogCategory.Feature, "MegaBonusModelBuilder: MegaBonusSettingsDto don't have wedges");
                return MegaBonusSettingsModel.Empty;
            }

            try
            {
                // ToArray forces the lazy Select to run inside the try. Without it, an
                // IncorrectDataException from BuildWedgesModel could escape the catch.
                var settings = new MegaBonusSettingsModel(bonusType, dtoWedges.Select(BuildWedgesModel).ToArray());

                return settings;
            }
            catch (IncorrectDataException ex)
            {
                Log.Error(LogCategory.Api | LogCategory.Feature, ex.Message);
                return MegaBonusSettingsModel.Empty;
            }
        }
        
        private MegaBonusWedgeModel BuildWedgesModel(MegaBonusWedgeDto dto)
        {
            if (dto.additionalWins == null || dto.skuUnits == null || dto.totalSkuUnits == null)
            {
                // One wedge with any null list fails the whole settings model, not just that
                // wedge.
                throw new IncorrectDataException($"MegaBonusModelBuilder: MegaBonusWedgeDto additionalWins, skuUnits or totalSkuUnits is null");
            }

            var wedge = new MegaBonusWedgeModel(dto.id, dto.colorId, dto.additionalWins.Select(BuildAdditionalWinsModel).ToArray(),
                dto.skuUnits.Select(BuildSkuUnitModel).ToArray(), dto.totalSkuUnits.Select(BuildSkuUnitModel).ToArray());
            return wedge;
        }

        private MegaBonusAdditionalWinModel BuildAdditionalWinsModel(MegaBonusAdditionalWinDto dto)
        {
            if (dto.skuUnit == null)
            {
                throw new IncorrectDataException("MegaBonusModelBuilder: MegaBonusAdditionalWinDto.skuUnit is null");
            }

            // The double multiplier is cast to float, so precision beyond float is dropped.
            return new MegaBonusAdditionalWinModel((float)dto.multiplier, dto.type, BuildSkuUnitModel(dto.skuUnit));
        }

        private TimeBonuses.API.Model.GetInfo.TimeBonusesSkuUnitModel BuildSkuUnitModel(TimeBonuses.RemoteApi.Dto.GetInfo.TimeBonusesSkuUnitsDto dto)
        {
            return new TimeBonuses.API.Model.GetInfo.TimeBonusesSkuUnitModel(dto.skuId, dto.skuData);
        }
    }
}
