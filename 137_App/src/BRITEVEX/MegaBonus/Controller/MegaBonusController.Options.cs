// Written from the program's callers: the mega bonus controller's SetupBonusOptions (called by 125/MegaBonus's
// controller, in no file): fills the wheel's options from the player's boosters, the mega bonus settings, the
// settings model and the feature segments before the wheel is set up or changes kind.
using System.Linq;
using SF.Common.Model;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.MegaBonus.Controller
{
    public partial class MegaBonusController
    {
        /// <summary>The mega bonanza booster's multiplier (not in the tree; 2 is the one the controller's notes use).</summary>
        private const double MegaBonanzaMultiplier = 2;

        private void SetupBonusOptions()
        {
            var bonanza = _boostersService.Boosters?.GetBoostersList().FirstOrDefault(b => b.Type == SkuId.MegaBonanza);
            _megaBonusOptions.IsBonanzaActive = bonanza != null && BonusType != BRITEVEX.Bonuses.API.Models.BonusTypeId.goldenBonus;
            _megaBonusOptions.BoosterMultiplier = _megaBonusOptions.IsBonanzaActive ? MegaBonanzaMultiplier : 1;
            _megaBonusOptions.PrasBenefitPercent = _settings.PrasBenefitPercent;
            _megaBonusOptions.IsPrasBenefitUiEnabled = _settingsModel != null && _settingsModel.PrasBonusRatio > 0;
            _megaBonusOptions.LucyBonusPercent = _settings.LucyGiftPercent;
            _megaBonusOptions.LucyBonusEnabled = _settings.LucyGiftPercent > 0;
            _megaBonusOptions.IsRestoringMode = IsRestore;
            _megaBonusOptions.BlackWedgeMultiplierEnabled = _featureProvider.IsSegmentIdEnabled(GameFeature.StarsWheelSector);
            _megaBonusOptions.BlackWedgeMultiplierOnGoldenSpinEnabled = _megaBonusOptions.BlackWedgeMultiplierEnabled;
            if (_settingsModel != null && _settingsModel.Wedges.Length > 0)
                SetMaxWinToBonusOptions();
        }
    }
}
