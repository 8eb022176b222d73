/*
 * Fills an already created Level Rush popup with its info from the model and star rows built from
 * the levels and total reward. It returns false when the token was cancelled by the end of the
 * awaited star step, so the caller can abandon the popup.
 */
#region Usings

using System.Threading;
using System.Threading.Tasks;

using XLog;
using Messaging;

using SF.Common.Model;

using BRITEVEX.LevelRush.API.Model;
using BRITEVEX.LevelRush.View;
using BRITEVEX.LevelRush.View.Customizer;
using BRITEVEX.Pachinko.API.Model;

#endregion

namespace BRITEVEX.LevelRush.Command
{
    public class LevelRushInfoPopupBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LevelRushInfoPopupBuilder));
        
        private readonly LevelRushStarsBuilder _starsBuilder;
        private readonly LevelRushPopupCustomizer _popupCustomizer;

        public LevelRushInfoPopupBuilder(
            LevelRushStarsBuilder starsBuilder,
            LevelRushPopupCustomizer popupCustomizer)
        {
            _starsBuilder = starsBuilder;
            _popupCustomizer = popupCustomizer;
        }

        public async Task<bool> CustomizeLevelRushPopup(
            LevelRushPopup popup, 
            CancellationToken stopToken, 
            PachinkoPossibleRewardModel totalReward, 
            LevelRushModel model,
            bool isTutorialAvailable)
        {
            // Popup info and tutorial availability are set synchronously. Only the star fill that
            // follows is awaited and can be interrupted.
            _popupCustomizer.SetPopupInfo(popup, model, isTutorialAvailable);
            await _starsBuilder.FillPopupWithStars(popup, model.ViewLevels, totalReward, stopToken);

            // Checked after the await: a token cancelled while the stars were filling yields false
            // even if FillPopupWithStars returned normally.
            if (stopToken.IsCancellationRequested)
            {
                Log.Info("Parent controller stopped.");
                return false;
            }

            return true;
        }
    }
}
