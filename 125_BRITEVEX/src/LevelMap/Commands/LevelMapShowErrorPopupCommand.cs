/*
 * Logs an exception and shows a generic error popup for it. The message is logged first, then the
 * work awaits the game thread environment. There the popup is created and handed to the view
 * context, unless creation yields null or the token has been cancelled.
 */
using Monosyne;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Threading;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.CommonViews.Popups;
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.LevelMap.Commands
{
  public class LevelMapShowErrorPopupCommand
  {
    private static readonly Logger Log = LogManager.Default.GetLogger("LevelMapShowErrorPopupCommand");
    private readonly Game _game;
    private readonly IUIFactory _uiFactory;

    public LevelMapShowErrorPopupCommand(Game game, IUIFactory uiFactory)
    {
      this._game = game;
      this._uiFactory = uiFactory;
    }

    public async Task Execute(Exception exception, IViewContext viewContext, CancellationToken token)
    {
      LevelMapShowErrorPopupCommand.Log.Error(LevelMapShowErrorPopupCommand.GetLimitedExceptionMessage(exception));
      await this._game.GameThreadEnvironment.To();
      GenericErrorPopup popup = await this._uiFactory.CreateAndInitializeAsync<GenericErrorPopup>(token);
      if (popup == null)
      {
        LevelMapShowErrorPopupCommand.Log.Error("Failed to show Oops Popup because its node is NULL.");
        return;
      }
      if (token.IsCancellationRequested)
      {
        // The popup was created but never handed to the view context, so it is disposed here.
        popup.Dispose();
        return;
      }
      await viewContext.Show(popup, token);
    }

    /// <summary>
    /// Because of Conditional, calls compile only where DEV_BUILD is defined. It puts the shortened
    /// message on the first text line as a single line, with best fit when the renderer is a
    /// TextBlockRenderer.
    /// </summary>
    [Conditional("DEV_BUILD")]
    private static void ShowDebugInfo(GenericErrorPopup popup, Exception exception)
    {
      ((AbstractTextRendererNode) popup._line1Txt).TextRenderer.Text = LevelMapShowErrorPopupCommand.GetLimitedExceptionMessage(exception);
      ((AbstractTextRendererNode) popup._line1Txt).TextRenderer.StretchMode = StretchMode.SingleLine;
      TextBlockRenderer textBlockRenderer = ((AbstractTextRendererNode) popup._line1Txt).TextRenderer as TextBlockRenderer;
      if (textBlockRenderer == null)
        return;
      textBlockRenderer.BestFit = true;
    }

    private static string GetLimitedExceptionMessage(Exception exception)
    {
      // Concatenates messages without a separator, following InnerException while depth is at most
      // 3. A chain A, B, C, D, E yields "ABCD" and drops E, so at most four messages appear.
      string GetInner(Exception ex, int depth)
      {
        if (depth <= 3 && ex.InnerException != null)
          return ex.Message + GetInner(ex.InnerException, depth + 1);
        return ex.Message;
      }

      return GetInner(exception, 1);
    }
  }
}
