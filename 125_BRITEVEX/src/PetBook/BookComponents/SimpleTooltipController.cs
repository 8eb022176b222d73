/*
 * Lets tooltips inside the book popup be closed with their own button. Each time a popup is
 * created, it finds every control with the configured tooltip id and makes that control's
 * configured close button post a hide event to the control's state machine.
 */
namespace BRITEVEX.PetBook.BookComponents
{
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using BRITEVEX.PetBook.Controllers;
    using BRITEVEX.PetBook.Models.BookComponentConfigs;
    using BRITEVEX.PetBook.View;
    using System.Threading;

    public class SimpleTooltipController : BookComponentBase<SimpleTooltipConfig>, IOptionalBookComponent
    {
        private readonly IPetBookPopupFactory _petBookPopupFactory;

        public SimpleTooltipController(IPetBookPopupFactory petBookPopupFactory)
        {
            _petBookPopupFactory = petBookPopupFactory;
            _petBookPopupFactory.OnPetBookPopupCreated += Subscribe;
        }

        private void Subscribe(PetBookPopup petBookPopup)
        {
            foreach (var control in petBookPopup.Scene.FindAllById<ControlNode>(Config.TooltipId)) {
                // Controls without a matching close button are skipped. Each click handler
                // captures its own control, so a click hides only that tooltip.
                var closeButton = control.BfSearch<ButtonNode>(Config.CloseButtonId);
                if (closeButton != null) {
                    closeButton.Clicked += () => {
                        control.PostStateMachineEventAsync("hide", CancellationToken.None);
                    };
                }
            }
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            _petBookPopupFactory.OnPetBookPopupCreated -= Subscribe;
        }
    }
}
