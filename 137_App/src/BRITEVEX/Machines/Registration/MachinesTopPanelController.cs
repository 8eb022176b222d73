using System;
using System.Threading.Tasks;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.Contracts.Slots;
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.UI.Panels;
using BRITEVEX.Promotions.Contracts.View;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Controllers.Infra;
using SF.Common.Screen;

namespace BRITEVEX.Machines.Registration
{
    /// <summary>
    /// The machine's top panel (IFaceliftMachinesTopPanel, implemented by no file; its art is in no file either): the slot
    /// root finds it among its controllers, takes its free-spin indicator as the slot's primary one (the count shown while
    /// free spins run) and sets its touch hook. Its view is a blank placeholder holding the indicator and the back button
    /// (btn_back, shown), drawn on the slot's canvas while the panel lives; a click on the back button is the panel's BackAction.
    /// </summary>
    public class MachinesTopPanelController : ControllerBase, IFaceliftMachinesTopPanel
    {
        private readonly ControlNode _view;
        private readonly FreeSpinIndicator _freeSpinIndicator;
        private readonly ButtonNode _backButton;
        private TouchHook _touchHook;

        public MachinesTopPanelController(Game game)
        {
            _view = new ControlNode(game) { Id = "top_panel", IsPlaceholder = true };
            _freeSpinIndicator = new FreeSpinIndicator(_view.FindById<ControlNode>("freespin_indicator"));
            _backButton = _view.FindById<ButtonNode>("btn_back");
            _backButton.Clicked += () => BackAction?.Invoke();
        }

        protected override void OnInitialize() => Canvas?.AddChild(_view);

        protected override void OnDispose() => _view.Parent?.RemoveChild(_view);

        public ControllerBase GetControllerBase => this;
        public IPromotionsView PromotionView => null;
        public IFreeSpinIndicator FreeSpinIndicator => _freeSpinIndicator;
        public AbstractNode TopPanel => _view;

        public event Action BackAction;
        public event Action CheatTopPanelAction;
        public event Action ConfigInfinityCheatTopPanelAction;

        public void SetTouchHook(TouchHook touchHook) => _touchHook = touchHook;

        public void ShowBackButton() => _backButton.Visible = true;

        public void Unload()
        {
        }

        public void Load()
        {
        }

        public void SetOrientationMode(GameOrientation orientation)
        {
        }

        public Task ShowLevelUpAnimation() => Task.CompletedTask;
    }
}
