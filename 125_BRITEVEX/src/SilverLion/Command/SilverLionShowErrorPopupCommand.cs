/*
 * Shows the error popup. It switches to the game thread, loads the error asset tag, creates the
 * popup, optionally adds the restart text, and awaits showing it in the given view context. A
 * failed load, a cancellation or a null node is logged as an error, and the command then returns
 * without showing anything.
 */
#region using directives

using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Threading;
using SF.Common.UI;
using SF.Common.UnityServices.Utils;
using SF.Common.View;
using SF.Common.View.V3;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.SilverLion.View.Popup;
using XLog;

#endregion

namespace BRITEVEX.SilverLion.Command
{
    public class SilverLionShowErrorPopupCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SilverLionShowErrorPopupCommand));

        private readonly Game _game;
        private readonly IUIFactory _uiFactory;
        private readonly ICommandFactory _commandFactory;

        public SilverLionShowErrorPopupCommand(Game game, IUIFactory uiFactory,
                ICommandFactory commandFactory)
        {
            _game = game;
            _uiFactory = uiFactory;
            _commandFactory = commandFactory;
        }

        public async Task Execute(IViewContext viewContext, CancellationToken token, bool showRestartMessage = true)
        {
            // The steps below start from the game thread environment.
            await SwitchContext.To(_game.GameThreadEnvironment);

            var areAllAssetsLoaded = await _commandFactory.Get<SilverLionLoadAssetsCommand>()
                .Execute("silver_lion_game_2_0_error", token, 
                    30);

            if (token.IsCancellationRequested || !areAllAssetsLoaded)
            {
                Log.Error("Failed to download error popup");
                return;
            }

            // The using declaration disposes the popup node when the method exits, including the
            // early returns below and after Show completes.
            using var popupNode = await _uiFactory.CreateAndInitializeAsync<SilverLionTapGameErrorPopup>(token);

            if (token.IsCancellationRequested)
            {
                Log.Error("Token was cancelled");
                return;
            }
            
            if (popupNode == null)
            {
                Log.Error("Failed to show popup because its node is null");
                return;
            }

            // showRestartMessage defaults to true, so a caller must pass false to show the popup
            // without the restart text.
            if (showRestartMessage)
            {
                popupNode.WithRestartSlotomaniaText();
            }

            await viewContext.Show<Unit, AbstractNode>(popupNode, token);
        }
    }
}
