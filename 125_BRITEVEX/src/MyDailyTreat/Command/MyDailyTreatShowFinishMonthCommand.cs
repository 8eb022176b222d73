/*
 * Creates the month-finished popup and shows it in a child view context with the invisible showing
 * behavior, wiring its close click to close the view. The view and the child context are both
 * disposed when Execute returns, after the Show task finishes.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.MyDailyTreat.View;

namespace BRITEVEX.MyDailyTreat.Command
{
    public class MyDailyTreatShowFinishMonthCommand
    {
        private readonly IUIFactory _uiFactory;

        public MyDailyTreatShowFinishMonthCommand(IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        public async Task Execute(IViewContext viewContext, CancellationToken stopToken)
        {
            using var view = await _uiFactory.CreateAndInitializeAsync<MyDailyTreatFinishMonthPopup>(stopToken);

            stopToken.ThrowIfCancellationRequested(); 
            
            view.CloseClick += () => view.DoClose(Monosyne.Unit.Nothing);
            
            using var childViewContext = viewContext.CreateChild();
            await childViewContext.Show(view, stopToken, ViewContext.ShowingBehaviors<AbstractNode>.InvisibleShowingBehavior());
        }
    }
}
