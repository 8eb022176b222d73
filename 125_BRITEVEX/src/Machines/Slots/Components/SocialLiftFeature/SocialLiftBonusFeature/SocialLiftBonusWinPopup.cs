/*
 * Shows the win popup with the total coins and a formula line "coins x multiplier = total". Both
 * the button and the back path close it through OnBackButton.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using BRITEVEX.Machines.UI;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.Machines.Slots.Components.SocialLiftFeature.SocialLiftBonusFeature
{
    [MachinesSceneResource("slot/popups/SocialLift/Win@.object")]
    public class SocialLiftBonusWinPopup : PopupV3<Monosyne.Unit>
    {
        private readonly BitmapTextNode _totalWinTxt;
        private readonly BitmapTextNode _totalWinFormulaTxt;
        private readonly ButtonNode _backButton;
        private readonly RangeFormatContainer _rangeFormatContainer;
        private const string TextFormulaPattern = "{0} x {1} = {2}";

        public SocialLiftBonusWinPopup(ContainerNode rootSceneObject,
            IHierarchicContentManager contentManager,
            WebImageLoader webImageLoader) : base(rootSceneObject, contentManager)
        {
            _rangeFormatContainer = new RangeFormatContainer(RangeFormatterInfoPresets.DefaultRangeFormatterInfos);
            _totalWinTxt = _sceneObject.FindById<BitmapTextNode>("txt_totalWin");
            _totalWinFormulaTxt = _sceneObject.FindById<BitmapTextNode>("txt_formula");
            _backButton = _sceneObject.FindById<ButtonNode>("btn_backToGame");
            _backButton.Clicked += OnBackButton;
        }

        public SocialLiftBonusWinPopup WithData(double totalWin, double socialCoins, double socialMultiplier)
        {
            _totalWinTxt.ChangeText(totalWin);
            // With socialCoins 50, multiplier 3 and totalWin 150, the text is "<formatted 50> x 3
            // = <formatted 150>". The total is the one passed in, not a product computed here, and
            // only the coin values go through the range formatter.
            var text = string.Format(TextFormulaPattern, _rangeFormatContainer.Format(socialCoins), socialMultiplier, _rangeFormatContainer.Format(totalWin));
            // The null-conditional lets a scene without txt_formula still show the popup.
            // txt_totalWin has no such guard.
            _totalWinFormulaTxt?.ChangeText(text);

            return this;
        }

        public override async void OnShow()
        {
            await _sceneObject.PostStateMachineEventAsync("show", default);
        }
        
        /// <summary>
        /// Both a button click and the back path come here, and the handler is detached before the
        /// base close runs.
        /// </summary>
        protected override void OnBackButton()
        {
            _backButton.Clicked -= OnBackButton;
            base.OnBackButton();
        }
    }
}
