/*
 * Drives the extra-spins tooltip scene: it shows a spin count, a gem price and two buttons.
 * InitializeComponents finds the scene nodes by id, parents before their children. The constructor
 * then wires the close button to a Close result and the play-for-gems button to an Accept result.
 * It also prepares a plural text resolver from the texts container. SetSpinsAmount uses that
 * resolver to pick a count-dependent format string and fills in the number. The button methods
 * forward hover and up events to each button's state machine.
 */
namespace BRITEVEX.Dashes.RegularChallenges.View.ExtraSpinsTooltip
{
    using Common.View;
    using ContentSystem.Scenes;
    using JetBrains.Annotations;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Ext.Utils;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common.UI;
    using BRITEVEX.Localization.API.PluralText;

    [SceneResource("Dashes/MachineIcon/sceneDailyChallengesExtraSpinTooltip.object", 
        ScreenConstructor.DashesPlusCollectPopup, SceneVersion.DashChallengesPlus)]
    public class DashesRegularChallengesExtendedSpinsTooltip : DashesPopupBase, IDashesExtendedSpinsTooltip
    {
        #region Sceneless properties and constructors

        /// <summary>
        /// The placeholder takes the same plural suffixes that the child text nodes of the texts
        /// container use in their ids: many, few, two, one, zero and other.
        /// </summary>
        private const string PluralSpinsAmountTemplate = "txtSpinsAmount_{0}";
        /// <summary>
        /// Built once in the constructor from the art nodes, and used by SetSpinsAmount for every
        /// update.
        /// </summary>
        private readonly IPluralTextResolver _pluralDayTextResolver;

        #endregion

        #region Scene Properties

#pragma warning disable CS0649
        public ControlNode _tooltipExtraSpins;
        public ControlNode _texts;
        public BitmapTextNode _txtSpinsAmount;
        public BitmapTextNode _outOfSpinsTxt;
        public ButtonNode _closeBtn;
        public ButtonNode _playForGemsBtn;
        public BitmapTextNode _txtSpinsAmount_many;
        public BitmapTextNode _txtSpinsAmount_few;
        public BitmapTextNode _txtSpinsAmount_two;
        public BitmapTextNode _txtSpinsAmount_one;
        public BitmapTextNode _txtSpinsAmount_zero;
        public BitmapTextNode _txtSpinsAmount_other;
        public BitmapTextNode _txtGemsAmount;
        public BitmapTextNode _playForTxt;
#pragma warning restore
        #endregion

        #region Template Text Helpers

        /// <summary>
        /// These properties read the current visual text of each plural variant node, one property
        /// per suffix.
        /// </summary>
        [UsedImplicitly]
        public string TxtSpinsAmountManyText => TextHelpers.GetVisualText(_txtSpinsAmount_many);

        [UsedImplicitly]
        public string TxtSpinsAmountFewText => TextHelpers.GetVisualText(_txtSpinsAmount_few);

        [UsedImplicitly]
        public string TxtSpinsAmountTwoText => TextHelpers.GetVisualText(_txtSpinsAmount_two);

        [UsedImplicitly]
        public string TxtSpinsAmountOneText => TextHelpers.GetVisualText(_txtSpinsAmount_one);

        [UsedImplicitly]
        public string TxtSpinsAmountZeroText => TextHelpers.GetVisualText(_txtSpinsAmount_zero);

        [UsedImplicitly]
        public string TxtSpinsAmountOtherText => TextHelpers.GetVisualText(_txtSpinsAmount_other);

        #endregion


        public DashesRegularChallengesExtendedSpinsTooltip(
            ContainerNode rootNode, 
            IHierarchicContentManager contentManager,
            IPluralTextResolver textResolver)
            : base(rootNode, contentManager)
        {
            // Both buttons must already be resolved when the constructor body runs, because they
            // are wired here by reference.
            HandleCloseButton(_closeBtn, Dashes.Common.DashesPopupResult.Close);
            HandleCloseButton(_playForGemsBtn, Dashes.Common.DashesPopupResult.Accept);

            // The resolver is initialised from the texts container that holds the plural variant
            // nodes, together with the template that names them.
            _pluralDayTextResolver = textResolver.InitFromArt(_texts, PluralSpinsAmountTemplate);
        }

        public void SetPosition(float x, float y)
        {
            TransformModel.Position = new Monosyne.Vector2D(x, y);
        }

        public void SetPrice(string price)
        {
            _txtGemsAmount.TextRenderer.Text = price;
        }

        public void SetSpinsAmount(int spinsAmount)
        {
            // The resolved string for the count is used as a format string, and the same count is
            // inserted at its placeholder; for 3 spins, the form chosen for 3 is filled with 3.
            _txtSpinsAmount.TextRenderer.Text = string.Format(_pluralDayTextResolver.Resolve(spinsAmount), spinsAmount);
        }

        public void CloseTooltip()
        {
            // Closes with the same Close result as the close button.
            DoClose(Dashes.Common.DashesPopupResult.Close);
        }

        #region Buttons

        public void CloseBtn_NoSoundHover() =>
            _closeBtn.PostStateMachineEvent("noSoundHover");

        public void CloseBtn_YesSoundHover() =>
            _closeBtn.PostStateMachineEvent("yesSoundHover");

        public void CloseBtn_Up() =>
            _closeBtn.PostStateMachineEvent("up");

        public void PlayForGemsBtn_NoSoundHover() =>
            _playForGemsBtn.PostStateMachineEvent("noSoundHover");

        public void PlayForGemsBtn_YesSoundHover() =>
            _playForGemsBtn.PostStateMachineEvent("yesSoundHover");

        public void PlayForGemsBtn_Up() =>
            _playForGemsBtn.PostStateMachineEvent("up");

        #endregion

        protected override void InitializeComponents()
        {
#pragma warning disable CS0618
            _tooltipExtraSpins = _sceneObject.FindById<ControlNode>("tooltipExtraSpins");
            // Found inside the tooltip root, and then used as the parent for the six plural
            // variant lookups.
            _texts = _tooltipExtraSpins.FindById<ControlNode>("texts");
            _txtSpinsAmount = _tooltipExtraSpins.FindById<BitmapTextNode>("txtSpinsAmount");
            _outOfSpinsTxt = _tooltipExtraSpins.FindById<BitmapTextNode>("outOfSpinsTxt");
            _closeBtn = _tooltipExtraSpins.FindById<ButtonNode>("CloseBtn");
            _playForGemsBtn = _tooltipExtraSpins.FindById<ButtonNode>("playForGemsBtn");
            _txtSpinsAmount_many = _texts.FindById<BitmapTextNode>("txtSpinsAmount_many");
            _txtSpinsAmount_few = _texts.FindById<BitmapTextNode>("txtSpinsAmount_few");
            _txtSpinsAmount_two = _texts.FindById<BitmapTextNode>("txtSpinsAmount_two");
            _txtSpinsAmount_one = _texts.FindById<BitmapTextNode>("txtSpinsAmount_one");
            _txtSpinsAmount_zero = _texts.FindById<BitmapTextNode>("txtSpinsAmount_zero");
            _txtSpinsAmount_other = _texts.FindById<BitmapTextNode>("txtSpinsAmount_other");
            // The gem price and its label live inside the play-for-gems button, so they are looked
            // up on that button.
            _txtGemsAmount = _playForGemsBtn.FindById<BitmapTextNode>("txtGemsAmount");
            _playForTxt = _playForGemsBtn.FindById<BitmapTextNode>("playForTxt");
#pragma warning restore CS0618
            // The base initialisation runs after every node of this scene has been resolved.
            base.InitializeComponents();
        }
    }
}
