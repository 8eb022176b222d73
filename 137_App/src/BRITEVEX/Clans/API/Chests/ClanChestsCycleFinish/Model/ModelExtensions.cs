// The clan chests' reward error presets of the generic error popup (123's ClanChestCycleFinishController shows one when
// collecting a finished cycle's reward fails): the connection lost, or something gone wrong, with the popup's texts set.
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.TextResources;
using SF.Common.Utils;

namespace BRITEVEX.Clans.API.Chests.ClanChestsCycleFinish.Model
{
    public static partial class ModelExtensions
    {
        public static GenericErrorPopup ConnectionLostRewardsError(this GenericErrorPopup self) =>
            self.WithText(new PopupTextDescriptor(AppResources.Popups_connectionLost, AppResources.Popups_localConnectionError));

        public static GenericErrorPopup SomethingWentWrongRewardsError(this GenericErrorPopup self) => self.SomethingWentWrong();
    }
}
