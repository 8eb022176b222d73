/*
 * Prepares the premium round background while a game is being restored. It loads the premium asset
 * tag, creates the premium background view, and hands that view to the transition view to start
 * its intro animation. It returns true only when all three steps happen.
 */
#region using directives

using System.Threading;
using System.Threading.Tasks;
using SF.Common.UnityServices.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.SilverLion.View.AdditionalResources;
using BRITEVEX.SilverLion.View.Game;
using XLog;

#endregion

namespace BRITEVEX.SilverLion.Command
{
    public class SilverLionPreparePremiumRoundRestoringCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SilverLionPreparePremiumRoundRestoringCommand));
        
        private readonly IUIFactory      _uiFactory;
        private readonly ICommandFactory _commandFactory;

        public SilverLionPreparePremiumRoundRestoringCommand(
            IUIFactory uiFactory,
            ICommandFactory commandFactory)
        {
            _uiFactory = uiFactory;
            _commandFactory = commandFactory;
        }

        public async Task<bool> Execute(ISilverLionTapsGameTransitionView transitionView, CancellationToken token)
        {
            // A failed load ends the command before any view is created.
            var allAssetsLoaded = await _commandFactory.Get<SilverLionLoadAssetsCommand>()
                .Execute("silver_lion_game_2_0_premium", token, 30);

            if (!allAssetsLoaded)
            {
                return false;
            }
            
            var premiumBgView = await _uiFactory.CreateAndInitializeAsync<SilverLionTapGamePremiumBgView>();

            // When the token is cancelled, a view that was created is disposed here, so returning
            // false leaves nothing behind.
            if (token.IsCancellationRequested || premiumBgView == null)
            {
                premiumBgView.DisposeIfNotNull();

                Log.Warn("premiumRoundBackground container wasn't created");
                return false;
            }
            
            // The command keeps no reference to the view after this call.
            transitionView.StartPremiumBgIntroAnim(premiumBgView);

            return true;
        }
    }
}
