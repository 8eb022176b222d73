/*
 * Start free-spin popup that shows the spin count and the additional-spins flag. It also fills two
 * text fields: the number of reel games in the response and the number of wild reels for its
 * free-spin mode.
 */
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.UI.Popups;
using Monosyne;

namespace BRITEVEX.Machines.Slots.Games.Game357.Slot
{
    internal class XinFuStartFreeSpinPopupComponent: AdditionalStartFreespinPopupComponent
    {
        /// <summary>
        /// Indexed by FreeSpinModeId; the length of each inner array is shown as that mode's wild
        /// reel count.
        /// </summary>
        public int[][] FreeSpinsWildReelsIndexes = XinFuConstants.FreeSpinsWildReelsIndexes;

        private const string ReelGamesTextName = "reel_games_text";
        private const string WildReelsTextName = "wild_reels_text";

        public XinFuStartFreeSpinPopupComponent(IOverlayFactory loadingOverlayFactory)
            : base(loadingOverlayFactory)
        {
        }

        protected override PopupV3<Unit> CreatePopup(SpinResponseEx current, SpinResponseEx previous)
        {
            bool isAdditional = IsAdditionalFreespins(current, previous);
            // A null GameFieldsIds leaves the reel games text empty instead of showing a count.
            return
                MachinesUIFactory.CreateAndInitialize<StartFreeSpinPopup>()
                                .WithFreespinCount(CalculateFreeSpinsQuantity(current, previous))
                                .WithParams(isAdditional)
                                .WithCustomTextField(ReelGamesTextName,
                                    current.GameFieldsIds != null ? current.GameFieldsIds.Length.ToString() : string.Empty)
                                .WithCustomTextField(WildReelsTextName, GetWildReelsText(current.FreeSpinModeId));
        }

        private string GetWildReelsText(int freeSpinModeId)
        {
            // Mode ids out of range, including negative ones, give an empty text. For example, if
            // entry 1 holds two reel indexes, mode 1 shows "2".
            return (freeSpinModeId >= 0 && freeSpinModeId < FreeSpinsWildReelsIndexes.Length) ?
                    FreeSpinsWildReelsIndexes[freeSpinModeId].Length.ToString() : string.Empty;
        }

     }
}
