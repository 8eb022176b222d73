/*
 * Shows a gems offer and returns a Task<bool> for the answer: ShowGemsOffer first resolves any
 * still-pending earlier task with false, then hides the close button, starts a new pending task
 * and writes the price as text.
 */
using System.Threading.Tasks;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.InGameStore.View.StarPointsStore
{
    public class AstrologyLimitedOfferPopup : IGemsOfferPopup
    {
        private TaskCompletionSource<bool> _gemsOfferTask;
        private ButtonNode _closeButton;

        private ControlNode _toolTips;
        private MultilineBitmapTextNode _gemsOfferPrice;

        public Task<bool> ShowGemsOffer(double price)
        {
            if (_gemsOfferTask != null && !_gemsOfferTask.Task.IsCompleted)
            {
                _gemsOfferTask.SetResult(false);
            }

            if (_closeButton != null)
            {
                _closeButton.Visible = false;
            }
            _gemsOfferTask = new TaskCompletionSource<bool>();
            if (_gemsOfferPrice != null)
            {
                // The cast drops the fraction, so a price of 12.9 shows as 12.
                _gemsOfferPrice.ChangeText(((int)price).ToString());
            }

            return _gemsOfferTask.Task;
        }

    }
}
