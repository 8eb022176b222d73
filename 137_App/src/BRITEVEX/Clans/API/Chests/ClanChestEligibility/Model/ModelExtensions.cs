// Stand-in written from the program's callers: BRITEVEX.Clans.API.Chests.ClanChestEligibility.Model.ModelExtensions is used here but not held by this program.

namespace BRITEVEX.Clans.API.Chests.ClanChestEligibility.Model
{
    public static partial class ModelExtensions
    {
        public static global::System.Threading.Tasks.Task ShowModal(this global::SF.Common.UI.IViewContext self, global::BRITEVEX.Clans.Arena.Chests.ClanEligibility.UI.ClanChestsEligibilityPopup popup, global::System.Threading.CancellationToken stopToken) => default;
        public static dynamic WithPluralDayResolver(this global::SF.Common.Utils.FormatTimeParameters.Builder self, global::BRITEVEX.Localization.API.PluralText.IPluralTextResolver timerTextResolver) => default;
    }
}
