// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine (after the trophy machine's, in 125/TrophyMachine).
using Core.Utils;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.TextResources;
using BRITEVEX.Viper;
using System.Threading.Tasks;

namespace BRITEVEX.AceMachine.ErrorHandling
{
    /// <summary>
    /// Shows a general Oops message
    /// </summary>
    internal class AceMachineGenericErrorPresenter : PresenterBase
    {
        /// <summary>
        /// A child of the given context, created in the constructor and disposed in OnDispose, so
        /// the popup's modal layer is released together with this presenter.
        /// </summary>
        readonly IViewContext _childViewContext;

        readonly IGenericPopup _view;
        
        public AceMachineGenericErrorPresenter(IViewContext viewContext, IGenericPopup view)
        {
            _childViewContext = viewContext.CreateChild();
            _view = view;
        }

        /// <summary>
        /// Showing is started here but not awaited; completion arrives later from the callbacks set
        /// up in ShowPopup.
        /// </summary>
        protected override Task OnInitialize()
        {            
            ShowPopup(_childViewContext);            

            return TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
            _childViewContext.Dispose();                        
        }

        /// <summary>
        /// The popup has one OK button with the Oops title, a message and a refresh hint, all taken
        /// from the shared text resources. Complete is called both when the modal closes (on the
        /// presenter's Scheduler) and when showing it fails, so whoever waits on this presenter is
        /// released in either case.
        /// </summary>
        void ShowPopup(IViewContext viewContext)
        {
            _view.WithOneButton(AppResources.Popups_btnName_Ok, AppResources.Popups_title_OopsEMark, AppResources.TrophyMachineSomethingHappened, AppResources.TrophyMachineRefreshGame);

            Observable
                .FromAsync(() => viewContext.ShowModal(_view, DisposeToken))
                .Then(_ =>
                     {
                         Complete();
                     }, 
                     DisposeToken, Scheduler)
                .Catch(
                     _ =>
                         {
                             Complete();
                         }, 
                         Unit.Nothing, 
                         DisposeToken);
        }
    }
}
