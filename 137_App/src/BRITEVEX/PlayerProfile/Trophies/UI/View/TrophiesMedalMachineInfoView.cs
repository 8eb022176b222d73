/*
 * Fills the trophy machine row. InitializeComponents finds the two buttons and the spins text by
 * id, the constructor wires the buttons to the aggregator's OpenTrophiesMachine and OpenInfo
 * events, and SetData writes the provider's current spin amount. The count is read only when
 * SetData runs, so it can lag the provider until the row is bound again.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.PlayerProfile.Trophies.Model.Scroll;
using BRITEVEX.PlayerProfile.Trophies.Services;

namespace BRITEVEX.PlayerProfile.Trophies.UI.View
{
    /// <summary>
    /// The trophies page's row of the trophy machine: its spins (txtSpins, as last read); "spin now" (btnSpinNow)
    /// opens the trophy machine, the info button (btnInfo) the trophies info screen.
    /// </summary>
    [SceneResource("PlayersProfile/Popup/Trophies/sceneTrophiesMedalMachineInfo.object")]
    public class TrophiesMedalMachineInfoView : ScrollItemNode, IDataView<TrophiesMedalMachineInfoModel>
    {
        private readonly ITrophiesMachineSpinsProvider _spinsProvider;

        public ButtonNode _btnSpinNow;
        public ButtonNode _btnInfo;
        public BitmapTextNode _txtSpins;

        public TrophiesMedalMachineInfoView(AbstractNode node, IHierarchicContentManager contentManager,
            ITrophiesEventsAggregator eventsAggregator, ITrophiesMachineSpinsProvider spinsProvider)
            : base(node, contentManager)
        {
            _spinsProvider = spinsProvider;
            // Attached once in the constructor rather than in SetData, so rebinding never stacks
            // handlers; the aggregator is kept only by these lambdas.
            _btnSpinNow.Clicked += () => eventsAggregator.OpenTrophiesMachine.Fire();
            _btnInfo.Clicked += () => eventsAggregator.OpenInfo.Fire();
        }

        public void SetData(TrophiesMedalMachineInfoModel model, int tag)
        {
            // The model is not read; the spin count comes from the provider.
            _txtSpins.Text = _spinsProvider.Amount.ToString();
        }

        protected override void InitializeComponents()
        {
            _btnSpinNow = _sceneObject.FindById<ButtonNode>("btnSpinNow");
            _btnInfo = _sceneObject.FindById<ButtonNode>("btnInfo");
            _txtSpins = _sceneObject.FindById<BitmapTextNode>("txtSpins");
            base.InitializeComponents();
        }
    }
}
