/*
 * Declares the bottom panel: plus and minus buttons for the one-parameter and two-parameter
 * free-spin counts and for the multiplier, a buy button, value and price updates, separate enable
 * and disable calls for each control, and closing the store.
 */
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.ChooseYourOwnFeature.Presenter
{
    public interface IChooseYourOwnFeatureBottomPanelView : IPresenterView    {
        ButtonNode PlusButtonFS1Param { get; }
        ButtonNode MinusButtonFS1Param { get; }
        ButtonNode PlusButtonFS2Param { get; }
        ButtonNode MinusButtonFS2Param { get; }
        ButtonNode PlusButtonMul2Param { get; }
        ButtonNode MinusButtonMul2Param { get; }
        ButtonNode BuyButton { get; }
        void  UpdateFreeSpinsValue(string fsNumber, bool is1ParamMode);
        void UpdateMultiplierValue(string value);
        void UpdatePriceTag(double value);
        void ChangeToParamsView(bool is1Param);
        void EnableBottomSingleControl();
        void DisableBottomSingleControl();
        void DisableMultiplierPlusButton();
        void EnableMultiplierPlusButton();
        void  DisableMultiplierMinusButton();
        void EnableMultiplierMinusButton();
        /// <summary>
        /// The isOneParam flag selects which of the two free-spin button pairs a call targets,
        /// matching is1ParamMode in UpdateFreeSpinsValue.
        /// </summary>
        void DisableFSPlusButton(bool isOneParam);
        void EnableFSPlusButton(bool isOneParam);
        void DisableFSMinusButton(bool isOneParam);
        void EnableFSMinusButton(bool isOneParam);
        void DisableBuyButton();
        void EnableBuyButton();

        void CloseStore();
    }
}
