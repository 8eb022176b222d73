/*
 * Shows a generic one-button error popup with fixed localized texts in the given view context. If
 * the context is no longer alive, it logs an error and returns an already completed task without
 * showing anything.
 */
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common.View;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.TextResources;

namespace BRITEVEX.BonusGame.Controller.Popups
{
    public class BonusErrorPopupProvider
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(BonusErrorPopupProvider));
        private readonly SF.Common.View.UIFactory _uiFactory;

        public BonusErrorPopupProvider(SF.Common.View.UIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }


        public Task ShowErrorPopup(IViewContext viewContext)
        {
            if (!viewContext.IsAlive)
            {
                Log.Error("Can not show error popup, ViewContext is disposed");
                // A completed task lets callers await the result the same way whether or not a
                // popup was shown.
                return TaskUtils.CompletedTask;
            }

            // The popup is built lazily by the factory lambda and shown with the Immediate flag.
            // Passing CancellationToken.None means the caller cannot cancel it.
            return viewContext.CreateAndShowPopup<GenericPopupResult, AbstractNode>(
                () =>
                    _uiFactory.CreateAndInitialize<GenericPopup>()
                        .WithOneButton(AppResources.Popups_btnName_Ok, AppResources.Popups_line_SomethingBadHappened),
                CancellationToken.None,
                new GenericShowingBehavior<AbstractNode>
                {
                    Flags = ShowingBehaviorOptions.Immediate
                }
            );
        }
    }
}
