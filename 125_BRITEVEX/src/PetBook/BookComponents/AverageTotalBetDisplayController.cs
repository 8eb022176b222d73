/*
 * Keeps the latest average total bet and pushes it into the pet book popup. SetAverageTotalBet
 * stores the value and forwards it at once when a popup is already open. The factory's
 * popup-created event replays the stored value into each newly created popup. The constructor's
 * subscription to that event is removed in OnDispose.
 */
using BRITEVEX.PetBook.Controllers;
using BRITEVEX.PetBook.Models.BookComponentConfigs;
using SF.Common.Logging;
using BRITEVEX.PetBook.View;
using XLog;

namespace BRITEVEX.PetBook.BookComponents
{
    public class AverageTotalBetDisplayController : BookComponentBase<AverageTotalBetDisplayConfig>, IAverageTotalBetController, IOptionalBookComponent
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("AverageTotalBetDisplayController");

        private readonly IPetBookPopupFactory _popupFactory;
        /// <summary>
        /// Last value received. It stays 0 until SetAverageTotalBet is first called, so a popup
        /// created before then is given 0.
        /// </summary>
        private double _averageTotalBet;

        public AverageTotalBetDisplayController(IPetBookPopupFactory popupFactory)
        {
            _popupFactory = popupFactory;
            _popupFactory.OnPetBookPopupCreated += UpdateAverageTotalBet;
        }

        protected override void OnDispose()
        {
            _popupFactory.OnPetBookPopupCreated -= UpdateAverageTotalBet;
        }

        public void SetAverageTotalBet(double averageTotalBet)
        {
            _averageTotalBet = averageTotalBet;

            var petBook = _popupFactory.GetOpenedPetBookPopup();
            // With no open popup the value is only stored, and it is applied when the next popup
            // is created.
            if(petBook != null)
            {
                UpdateAverageTotalBet(petBook);
            }
        }

        private void UpdateAverageTotalBet(PetBookPopup petBookPopup)
        {
            Log.Info(LogCategory.Feature, $"Updated AverageTotalBet:{_averageTotalBet}.");

            petBookPopup.SetAverageTotalBet(_averageTotalBet);
        }
    }
}
