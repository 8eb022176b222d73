// Stand-in written from the program's callers: BRITEVEX.Clans.API.Chests.ClanChestEligibility.Model.ModelExtensions is used here but not held by this program.

namespace BRITEVEX.Clans.API.Chests.ClanChestEligibility.Model
{
    public static partial class ModelExtensions
    {
        /// <summary>Shows the eligibility popup on the view context until it closes (or the token ends it).</summary>
        public static global::System.Threading.Tasks.Task ShowModal(this global::SF.Common.UI.IViewContext self, global::BRITEVEX.Clans.Arena.Chests.ClanEligibility.UI.ClanChestsEligibilityPopup popup, global::System.Threading.CancellationToken stopToken) =>
            global::SF.Common.UI.ViewContextModalExtensions.ShowModal<global::Monosyne.Unit>(self, popup, stopToken);
    }
}
