/*
 * Drives the popup in which the player picks a feature, adjusts its free-spin or multiplier
 * parameters and buys it. The popup loads its scene, finds the nodes it needs by id and offers
 * them to presenters through several view interfaces. Almost every visual change posts a named
 * event to a state machine on a control or button node. A selected item reaches subscribers
 * through SelectionUpdated. Closing the popup, by the close button, by the Closed event or by
 * CloseStore, publishes the same "FeatureInfo"/"ClosePopup" message on the event bus. Disposing is
 * raised during explicit disposal.
 */
using System;
using System.Collections.Generic;
using ContentSystem.Scenes;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using BRITEVEX.ChooseYourOwnFeature.Model;
using BRITEVEX.ChooseYourOwnFeature.Presenter;

namespace BRITEVEX.ChooseYourOwnFeature.View
{
    /// <summary>
    /// Popup where the player chooses and buys a feature.
    /// </summary>
    [SceneResource("LucysCruise/sceneLC@.object", ScreenConstructor.Screen, SceneVersion.V3)]
    public class ChooseYourOwnFeaturePopup : PopupV3<bool>, 
        IChooseYourOwnFeatureSelectorView, 
        IChooseYourOwnFeatureBottomPanelView,
        IChooseYourOwnFeatureCenterPanelView,
        IChooseYourOwnFeatureTopPanelView,
        IDataView<ChooseYourOwnFeatureItemModel>

    {
        private IReadOnlyList<GameComponent> _views;
        private Size _itemSize;
        /// <summary>
        /// Event bus used to publish the "FeatureInfo"/"ClosePopup" message. It is set in the
        /// constructor, so CloseStore and the Closed handler need the constructor to have finished.
        /// </summary>
        private IEventBusService _eventBusService;

        /// <summary>
        /// State machine for showing/hiding the background of the whole screen.
        /// </summary>
        public ControlNode _lucysCruiseBG;

        /// <summary>
        /// State machine for showing/hiding features.
        /// </summary>
        public ControlNode _lucysCruise;

        /// <summary>
        /// Container for all the island backgrounds.
        /// </summary>
        public SpriteNode _dynamicBgContainer;
        
        /// <summary>
        /// Container for the island selection buttons
        /// </summary>
        public ContainerNode _islandContainter;

        /// <summary>
        /// State machine to show images of description panel per island.
        /// </summary>
        public ControlNode _descriptionPanelShow;

        /// <summary>
        /// State machine to hide images of description panel per island.
        /// </summary>
        public ControlNode _descriptionPanelHide;

        /// <summary>
        /// Container for island selection buttons
        /// </summary>
        public RasterizerNode _btnsContainer;

        /// <summary>
        /// State machine to show the price for the feature currently selected.
        /// </summary>
        public ControlNode _featureValue;

        /// <summary>
        /// Container for details panel and close button
        /// </summary>
        public ContainerNode _panelContainer;

        /// <summary>
        /// Close the popup button.
        /// </summary>
        public ButtonNode _btnClose;

        /// <summary>
        /// Container for features details panel
        /// </summary>
        public ContainerNode _bottomPanel;

        /// <summary>
        /// Container for average bet banner
        /// </summary>
        public ContainerNode _avgBet;

        /// <summary>
        /// Container for balance banner
        /// </summary>
        public ContainerNode _balance;

        ///<summary>
        ///State machine for spin tooltip show
        /// </summary>
        public ControlNode _tooltip_spin;

        /// <summary>
        /// State machine to show the background/overall picture of the features details.
        /// </summary>
        public ControlNode _islands;

        /// <summary>
        /// 2d nodal bitmap text containing the feature cost value.
        /// </summary>
        public MultilineBitmapTextNode _featureValueTxt;

        /// <summary>
        /// Container for description and parameters asjustment
        /// </summary>
        public SpriteNode _panel;

        /// <summary>
        /// Button to close features panel
        /// </summary>
        public ButtonNode _lucyChooseBtn;

        /// <summary>
        /// Button to start the selected feature.
        /// </summary>
        public ButtonNode _goBtn;

        /// <summary>
        /// StateMachine to hide specific feature adjustment parameters.
        /// </summary>
        public ControlNode _parametersBtns;

        /// <summary>
        /// 2d nodal bitmap text containing the average bet avalue ex: 500,000
        /// </summary>
        public BitmapTextNode _avgBetTxt;

        /// <summary>
        /// 2d nodal bitmap text containing the user's balance.
        /// </summary>
        public BitmapTextNode _balanceTxt;

        /// <summary>
        /// 2d nodal bitmap text containing value of spin times.
        /// </summary>
        public MultilineBitmapTextNode _spinTimes;

        /// <summary>
        /// Container for free spins parameter adjustment in single parameter mode
        /// </summary>
        public ContainerNode _freeSpinsBtn;

        /// <summary>
        /// Container for free spins parameter adjustment in two parameters mode
        /// </summary>
        public ContainerNode _freeSpinsBtn2;

        /// <summary>
        /// Container for multiplier parameters adjustment
        /// </summary>
        public ContainerNode _multiBtn;

        /// <summary>
        /// Button to increment free spins parameter value in single parameter mode
        /// </summary>
        public ButtonNode _plusBtn;

        /// <summary>
        /// Button to decrement free spins parameter value in single parameter mode
        /// </summary>
        public ButtonNode _minusBtn;

        /// <summary>
        /// State machine for the free spins parameter value in single parameter mode.
        /// </summary>
        public ControlNode _center;

        /// <summary>
        /// Button to increment free spins parameter value in two parameters mode
        /// </summary>
        public ButtonNode _plusBtn2;

        /// <summary>
        /// Button to decrement free spins parameter value in two parameters mode
        /// </summary>
        public ButtonNode _minusBtn2;

        /// <summary>
        /// State machine for the free spins parameter value in two parameters mode.
        /// </summary>
        public ControlNode _center2;

        /// <summary>
        /// Button to increment mulitpliers parameter value 
        /// </summary>
        public ButtonNode _plusBtn3;

        /// <summary>
        /// Button to decrement multipliers parameter value 
        /// </summary>
        public ButtonNode _minusBtn3;

        /// <summary>
        /// State machine for the multipliers parameter value.
        /// </summary>
        public ControlNode _center3;

        /// <summary>
        /// Every node with id "FSnumberTxt" under the single-parameter center node. All of them get
        /// the same text, so the value stays the same in each visual state of that state machine.
        /// </summary>
        public IReadOnlyCollection<MultilineBitmapTextNode> _centerFSnumberTxt;

        /// <summary>
        /// Every node with id "FSnumber2Txt" under the two-parameter center node.
        /// UpdateFreeSpinsValue writes to these when it is not in single-parameter mode.
        /// </summary>
        public IReadOnlyCollection<MultilineBitmapTextNode> _center2FSnumber2Txt;

        /// <summary>
        /// Every node with id "MultipliersNumberTxt" under the multiplier center node.
        /// UpdateMultiplierValue writes the same text to each one.
        /// </summary>
        public IReadOnlyCollection<MultilineBitmapTextNode> _center3MultipliersNumberTxt;

        /// <summary>
        /// Button to increment parameter value 
        /// </summary>
        public ButtonNode PlusButtonFS1Param => _plusBtn;

        /// <summary>
        /// Button to decrement parameter value 
        /// </summary>
        public ButtonNode MinusButtonFS1Param => _minusBtn;

        /// <summary>
        /// Button to increment parameter value 
        /// </summary>
        public ButtonNode PlusButtonFS2Param => _plusBtn2;

        /// <summary>
        /// Button to decrement parameter value 
        /// </summary>
        public ButtonNode MinusButtonFS2Param => _minusBtn2;

        /// <summary>
        /// Button to increment parameter value 
        /// </summary>
        public ButtonNode PlusButtonMul2Param => _plusBtn3;

        /// <summary>
        /// Button to decrement parameter value 
        /// </summary>
        public ButtonNode MinusButtonMul2Param => _minusBtn3;

        /// <summary>
        /// Button to buy feature 
        /// </summary>
        public ButtonNode BuyButton => _goBtn;

        /// <summary>
        /// Size of the title scroll area, taken from the current bounds of the button container.
        /// CreateTableNode reads it, so a table created before the scene has laid out that
        /// container gets whatever bounds it has at that moment.
        /// </summary>
        private Rectangle TitleScrollSize
        {
            get
            {
                return _btnsContainer.BoundingRect;
            }
        }

        /// <summary>
        /// Starts as a no-op delegate, so Dispose can raise it with no subscribers and no null
        /// check.
        /// </summary>
        public event Action Disposing = () => { };

        /// <summary>
        /// Starts as a no-op delegate, so SetData can raise it when no presenter has subscribed.
        /// </summary>
        public event Action<ChooseYourOwnFeatureItemModel> SelectionUpdated = _ => { };

        /// <summary>
        /// Posts the id as the event name on the islands state machine. "island3", for example,
        /// does the same as Islands_Island3.
        /// </summary>
        public void ChangePanelDetailsBackground(string backgroundId)
        {
            _islands.PostStateMachineEvent(backgroundId);
        }
        
        /// <summary>
        /// Publishes the same close message as the Closed handler, but does not close the popup
        /// itself.
        /// </summary>
        public void CloseStore()
        {
            _eventBusService.PublishSimple("FeatureInfo", "ClosePopup");
        }

        /// <summary>
        /// Uses the default double formatting, so 1500.0 shows as "1500" and 1500.5 as "1500.5"
        /// with the current culture's decimal separator, without digit grouping.
        /// </summary>
        public void UpdatePriceTag(double value)
        {
            _featureValueTxt.TextRenderer.Text = value.ToString();
        }

        /// <summary>
        /// Changes only the visual state of the buy button by posting "dis" to its state machine.
        /// </summary>
        public void DisableBuyButton()
        {
            GoBtn_Dis();
        }

        /// <summary>
        /// Posts "up" to the buy button's state machine, which is the same step
        /// EnableBottomSingleControl takes first.
        /// </summary>
        public void EnableBuyButton()
        {
            GoBtn_Up();
        }
        
        /// <summary>
        /// Builds the event name from the id, so id 4 posts "ShowD4", the same as
        /// DescriptionPanelShow_ShowD4. The named wrappers cover ids 0 to 10.
        /// </summary>
        public void ChangeDescription(int id)
        {
            _descriptionPanelShow.PostStateMachineEvent($"ShowD{id}");
        }

        /// <summary>
        /// Id 4 posts "HideD4" to the separate hide state machine. Callers hide the old description
        /// here and show the new one through ChangeDescription.
        /// </summary>
        public void HidePreviousDescription(int id)
        {
            _descriptionPanelHide.PostStateMachineEvent($"HideD{id}");
        }

        public ChooseYourOwnFeaturePopup(ContainerNode node, IHierarchicContentManager contentManager, IEventBusService eventBusService)
            : base(node, contentManager)
        {
            // Reads _lucysCruiseBG right after base construction. This class assigns that field
            // only in InitializeComponents, so that method must already have run by this point.
            UpdateScalingToView();
            _eventBusService = eventBusService;
            // Hooks the close button through the base popup's handling.
            HandleCloseButton(_btnClose);
            // Every close publishes the close message. A close triggered after CloseStore
            // therefore publishes it a second time.
            Closed += result => _eventBusService.PublishSimple("FeatureInfo", "ClosePopup");
        }
        
        /// <summary>
        /// Stretches the full-screen background node to the projection plane size. The cast to int
        /// drops fractions, so a width of 1920.7 becomes 1920.
        /// </summary>
        private void UpdateScalingToView()
        {
            _lucysCruiseBG.BoundingRect.Width = (int)Game.RenderContext.DeviceContext.ProjectionState.Description.Planes.Width;
            _lucysCruiseBG.BoundingRect.Height = (int)Game.RenderContext.DeviceContext.ProjectionState.Description.Planes.Height;
        }

        /// <summary>
        /// Gives the table the title scroll area's width and height at the moment of the call.
        /// </summary>
        public TableNode CreateTableNode(DataViewBindingEx binding)
        {            
            return ModelViewUtils.CreateTableNode(Game, binding, new Size(TitleScrollSize.Width, TitleScrollSize.Height), 1);
        }
        /// <summary>
        /// Formats the balance the same way as UpdatePriceTag, with the default double ToString.
        /// </summary>
        public void SetInternalCurrencyBalanceText(double value)
        {
            _balanceTxt.TextRenderer.Text = value.ToString();
        }
        /// <summary>
        /// Adds the scroll as a child of the rasterized button container. This is the area whose
        /// bounds sized the table in CreateTableNode.
        /// </summary>
        public void AddTitleScroll(AbstractNode scroll)
        {            
            _btnsContainer.AddChild(scroll);
        }

        /// <summary>
        /// Sets the single-parameter free-spin controls and the buy button to disabled and returns
        /// the price display to its default state. The two-parameter and multiplier controls keep
        /// whatever state they had.
        /// </summary>
        public void DisableBottomSingleControl()
        {
            GoBtn_Dis();
            MinusBtn_Dis();
            PlusBtn_Dis();
            Center_Dis();
            FeatureValue_Default();
        }

        /// <summary>
        /// Reverses DisableBottomSingleControl for the same nodes, but shows the price before the
        /// center value, which is a different order from the disable path.
        /// </summary>
        public void EnableBottomSingleControl()
        {
            GoBtn_Up();
            MinusBtn_Up();
            PlusBtn_Up();
            FeatureValue_Show();
            Center_Show();
        }

        /// <summary>
        /// Affects only the multiplier increment button, which exists only in the two-parameter
        /// layout.
        /// </summary>
        public void DisableMultiplierPlusButton()
        {
            PlusBtn3_Dis();
        }

        public void EnableMultiplierPlusButton()
        {
            PlusBtn3_Up();
        }

        /// <summary>
        /// Affects only the multiplier decrement button, so callers manage each end of the
        /// multiplier range separately.
        /// </summary>
        public void DisableMultiplierMinusButton()
        {
            MinusBtn3_Dis();
        }

        public void EnableMultiplierMinusButton()
        {
            MinusBtn3_Up();
        }

        /// <summary>
        /// The flag picks which free-spin button set is changed: the single-parameter set when
        /// true, the two-parameter set when false. The other set is left as it is.
        /// </summary>
        public void DisableFSPlusButton(bool isSingleParam)
        {
            if (isSingleParam)
            {
                PlusBtn_Dis();
            }
            else
            {
                PlusBtn2_Dis();
            }
        }

        /// <summary>
        /// The flag works the same way as in DisableFSPlusButton, so enable and disable calls must
        /// pass the same mode to act on the same button.
        /// </summary>
        public void EnableFSPlusButton(bool isSingleParam)
        {
            if (isSingleParam)
            {
                PlusBtn_Up();
            }
            else
            {
                PlusBtn2_Up();
            }
        }

        /// <summary>
        /// True disables the single-parameter decrement button, false disables the two-parameter
        /// one.
        /// </summary>
        public void DisableFSMinusButton(bool isSingleParam)
        {
            if (isSingleParam)
            {
                MinusBtn_Dis();
            }
            else
            {
                MinusBtn2_Dis();
            }
        }

        /// <summary>
        /// True enables the single-parameter decrement button, false enables the two-parameter one.
        /// </summary>
        public void EnableFSMinusButton(bool isSingleParam)
        {
            if (isSingleParam)
            {
                MinusBtn_Up();
            }
            else
            {
                MinusBtn2_Up();
            }
        }

        /// <summary>
        /// The text is shown as given, without formatting. The mode flag picks the single-parameter
        /// or the two-parameter text nodes, and each matching node under that center gets the
        /// value.
        /// </summary>
        public void UpdateFreeSpinsValue(string fsNumber, bool is1ParamMode)
        {
            if (is1ParamMode)
            {
                _centerFSnumberTxt.ChangeText(fsNumber);
            }
            else
            {
                _center2FSnumber2Txt.ChangeText(fsNumber);
            }
        }

        /// <summary>
        /// Switches the parameter panel between the single-parameter and two-parameter layouts.
        /// This only changes visuals: button and text calls still need the matching mode flag.
        /// </summary>
        public void ChangeToParamsView(bool is1Param)
        {
            if (is1Param)
            {
                ParametersBtns_Params1();
            }
            else
            {
                ParametersBtns_Params2();
            }      
        }

        /// <summary>
        /// Writes the text as given to every multiplier text node.
        /// </summary>
        public void UpdateMultiplierValue(string value)
        {
            _center3MultipliersNumberTxt.ChangeText(value);
        }

        /// <summary>
        /// Ignores the tag and only forwards the model to SelectionUpdated subscribers.
        /// </summary>
        public void SetData(ChooseYourOwnFeatureItemModel model, int tag)
        {
            SelectionUpdated(model);
        }

        public IReadOnlyList<GameComponent> Views
        {
            get { return _views; }
        }

        public Size ItemSize
        {
            get { return _itemSize; }
        }

        /// <summary>
        /// Disposing is raised only during explicit disposal, not finalization. It runs before
        /// base.Dispose, so subscribers can still use the popup while they detach.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposing();
            }
            base.Dispose(disposing);
        }

        #region state machine wrappers

        #region From LucysCruiseBG/showBG to LucysCruiseBG/emptyBG
        /// <summary>
        /// Each wrapper below posts one fixed event name to one node's state machine. The names
        /// must match the event names defined in the scene.
        /// </summary>
        public void LucysCruiseBG_ShowBG()
        {
            _lucysCruiseBG.PostStateMachineEvent("showBG");
        }
        public void LucysCruiseBG_EmptyBG()
        {
            _lucysCruiseBG.PostStateMachineEvent("emptyBG");
        }
        #endregion

        #region From LucysCruise/showFeature to LucysCruise/emptyFeature
        public void LucysCruise_ShowFeature()
        {
            _lucysCruise.PostStateMachineEvent("showFeature");
        }
        public void LucysCruise_EmptyFeature()
        {
            _lucysCruise.PostStateMachineEvent("emptyFeature");
        }
        #endregion

        #region From Islands/island0 to Islands/island10
        /// <summary>
        /// Fixed island events, from "island0" to "island10". ChangePanelDetailsBackground posts
        /// the same kind of event from a string id.
        /// </summary>
        public void Islands_Island0()
        {
            _islands.PostStateMachineEvent("island0");
        }
        public void Islands_Island1()
        {
            _islands.PostStateMachineEvent("island1");
        }
        public void Islands_Island2()
        {
            _islands.PostStateMachineEvent("island2");
        }
        public void Islands_Island3()
        {
            _islands.PostStateMachineEvent("island3");
        }
        public void Islands_Island4()
        {
            _islands.PostStateMachineEvent("island4");
        }
        public void Islands_Island5()
        {
            _islands.PostStateMachineEvent("island5");
        }
        public void Islands_Island6()
        {
            _islands.PostStateMachineEvent("island6");
        }
        public void Islands_Island7()
        {
            _islands.PostStateMachineEvent("island7");
        }
        public void Islands_Island8()
        {
            _islands.PostStateMachineEvent("island8");
        }
        public void Islands_Island9()
        {
            _islands.PostStateMachineEvent("island9");
        }
        public void Islands_Island10()
        {
            _islands.PostStateMachineEvent("island10");
        }
        #endregion

        #region From DescriptionPanelShow/default to DescriptionPanelShow/ShowD10
        /// <summary>
        /// "default" plus "ShowD0" to "ShowD10", the same names ChangeDescription builds from an
        /// id.
        /// </summary>
        public void DescriptionPanelShow_Default()
        {
            _descriptionPanelShow.PostStateMachineEvent("default");
        }
        public void DescriptionPanelShow_ShowD0()
        {
            _descriptionPanelShow.PostStateMachineEvent("ShowD0");
        }
        public void DescriptionPanelShow_ShowD1()
        {
            _descriptionPanelShow.PostStateMachineEvent("ShowD1");
        }
        public void DescriptionPanelShow_ShowD2()
        {
            _descriptionPanelShow.PostStateMachineEvent("ShowD2");
        }
        public void DescriptionPanelShow_ShowD3()
        {
            _descriptionPanelShow.PostStateMachineEvent("ShowD3");
        }
        public void DescriptionPanelShow_ShowD4()
        {
            _descriptionPanelShow.PostStateMachineEvent("ShowD4");
        }
        public void DescriptionPanelShow_ShowD5()
        {
            _descriptionPanelShow.PostStateMachineEvent("ShowD5");
        }
        public void DescriptionPanelShow_ShowD6()
        {
            _descriptionPanelShow.PostStateMachineEvent("ShowD6");
        }
        public void DescriptionPanelShow_ShowD7()
        {
            _descriptionPanelShow.PostStateMachineEvent("ShowD7");
        }
        public void DescriptionPanelShow_ShowD8()
        {
            _descriptionPanelShow.PostStateMachineEvent("ShowD8");
        }
        public void DescriptionPanelShow_ShowD9()
        {
            _descriptionPanelShow.PostStateMachineEvent("ShowD9");
        }
        public void DescriptionPanelShow_ShowD10()
        {
            _descriptionPanelShow.PostStateMachineEvent("ShowD10");
        }
        #endregion

        #region From DescriptionPanelHide/default to DescriptionPanelHide/HideD10
        /// <summary>
        /// "default" plus "HideD0" to "HideD10", the same names HidePreviousDescription builds from
        /// an id.
        /// </summary>
        public void DescriptionPanelHide_Default()
        {
            _descriptionPanelHide.PostStateMachineEvent("default");
        }
        public void DescriptionPanelHide_HideD0()
        {
            _descriptionPanelHide.PostStateMachineEvent("HideD0");
        }
        public void DescriptionPanelHide_HideD1()
        {
            _descriptionPanelHide.PostStateMachineEvent("HideD1");
        }
        public void DescriptionPanelHide_HideD2()
        {
            _descriptionPanelHide.PostStateMachineEvent("HideD2");
        }
        public void DescriptionPanelHide_HideD3()
        {
            _descriptionPanelHide.PostStateMachineEvent("HideD3");
        }
        public void DescriptionPanelHide_HideD4()
        {
            _descriptionPanelHide.PostStateMachineEvent("HideD4");
        }
        public void DescriptionPanelHide_HideD5()
        {
            _descriptionPanelHide.PostStateMachineEvent("HideD5");
        }
        public void DescriptionPanelHide_HideD6()
        {
            _descriptionPanelHide.PostStateMachineEvent("HideD6");
        }
        public void DescriptionPanelHide_HideD7()
        {
            _descriptionPanelHide.PostStateMachineEvent("HideD7");
        }
        public void DescriptionPanelHide_HideD8()
        {
            _descriptionPanelHide.PostStateMachineEvent("HideD8");
        }
        public void DescriptionPanelHide_HideD9()
        {
            _descriptionPanelHide.PostStateMachineEvent("HideD9");
        }
        public void DescriptionPanelHide_HideD10()
        {
            _descriptionPanelHide.PostStateMachineEvent("HideD10");
        }
        #endregion

        #region From FeatureValue/default to FeatureValue/hide
        /// <summary>
        /// DisableBottomSingleControl uses "default" and EnableBottomSingleControl uses "show".
        /// "hide" is a third state for the price display.
        /// </summary>
        public void FeatureValue_Default()
        {
            _featureValue.PostStateMachineEvent("default");
        }
        public void FeatureValue_Show()
        {
            _featureValue.PostStateMachineEvent("show");
        }
        public void FeatureValue_Hide()
        {
            _featureValue.PostStateMachineEvent("hide");
        }
        #endregion

        #region From btnClose/noSoundHover to btnClose/up
        /// <summary>
        /// Hover sound and "up" states for the close button.
        /// </summary>
        public void BtnClose_NoSoundHover()
        {
            _btnClose.PostStateMachineEvent("noSoundHover");
        }
        public void BtnClose_YesSoundHover()
        {
            _btnClose.PostStateMachineEvent("yesSoundHover");
        }
        public void BtnClose_Up()
        {
            _btnClose.PostStateMachineEvent("up");
        }
        #endregion

        #region LucyChooseBtn/up
        public void LucyChooseBtn_Up()
        {
            _lucyChooseBtn.PostStateMachineEvent("up");
        }
        #endregion


        #region From GoBtn/up to GoBtn/dis
        /// <summary>
        /// The buy button's "up" and "dis" states, which the buy-enable methods and the
        /// bottom-control methods use.
        /// </summary>
        public void GoBtn_Up()
        {
            _goBtn.PostStateMachineEvent("up");
        }
        public void GoBtn_Dis()
        {
            _goBtn.PostStateMachineEvent("dis");
        }
        #endregion

        #region From ParametersBtns/params1 to ParametersBtns/params2
        /// <summary>
        /// The layout switch that ChangeToParamsView uses.
        /// </summary>
        public void ParametersBtns_Params1()
        {
            _parametersBtns.PostStateMachineEvent("params1");
        }
        public void ParametersBtns_Params2()
        {
            _parametersBtns.PostStateMachineEvent("params2");
        }
        #endregion

        #region From plusBtn/up to plusBtn/dis
        /// <summary>
        /// The plus, minus and center wrappers with no suffix belong to the single-parameter
        /// free-spin set, the ones ending in 2 to the two-parameter free-spin set, and the ones
        /// ending in 3 to the multiplier set.
        /// </summary>
        public void PlusBtn_Up()
        {
            _plusBtn.PostStateMachineEvent("up");
        }
        public void PlusBtn_Dis()
        {
            _plusBtn.PostStateMachineEvent("dis");
        }
        #endregion

        #region From minusBtn/up to minusBtn/dis
        public void MinusBtn_Up()
        {
            _minusBtn.PostStateMachineEvent("up");
        }
        public void MinusBtn_Dis()
        {
            _minusBtn.PostStateMachineEvent("dis");
        }
        #endregion

        #region From center/show to center/dis
        public void Center_Show()
        {
            _center.PostStateMachineEvent("show");
        }
        public void Center_Dis()
        {
            _center.PostStateMachineEvent("dis");
        }
        #endregion

        #region From plusBtn2/up to plusBtn2/dis
        public void PlusBtn2_Up()
        {
            _plusBtn2.PostStateMachineEvent("up");
        }
        public void PlusBtn2_Dis()
        {
            _plusBtn2.PostStateMachineEvent("dis");
        }
        #endregion

        #region From minusBtn2/up to minusBtn2/dis
        public void MinusBtn2_Up()
        {
            _minusBtn2.PostStateMachineEvent("up");
        }
        public void MinusBtn2_Dis()
        {
            _minusBtn2.PostStateMachineEvent("dis");
        }
        #endregion

        #region From center2/show to center2/dis
        public void Center2_Show()
        {
            _center2.PostStateMachineEvent("show");
        }
        public void Center2_Dis()
        {
            _center2.PostStateMachineEvent("dis");
        }
        #endregion

        #region From plusBtn3/up to plusBtn3/dis
        public void PlusBtn3_Up()
        {
            _plusBtn3.PostStateMachineEvent("up");
        }
        public void PlusBtn3_Dis()
        {
            _plusBtn3.PostStateMachineEvent("dis");
        }
        #endregion

        #region From minusBtn3/up to minusBtn3/dis
        public void MinusBtn3_Up()
        {
            _minusBtn3.PostStateMachineEvent("up");
        }
        public void MinusBtn3_Dis()
        {
            _minusBtn3.PostStateMachineEvent("dis");
        }
        #endregion

        #region From center3/show to center3/dis
        public void Center3_Show()
        {
            _center3.PostStateMachineEvent("show");
        }
        public void Center3_Dis()
        {
            _center3.PostStateMachineEvent("dis");
        }
        #endregion
        
        #region From tooltip_spin/default to tooltip_spin/show
        /// <summary>
        /// Posts to the spin tooltip state machine, which holds the spin-times text.
        /// </summary>
        public void Tooltip_spin_Default()
        {
            _tooltip_spin.PostStateMachineEvent("default");
        }
        public void Tooltip_spin_Show()
        {
            _tooltip_spin.PostStateMachineEvent("show");
        }
        #endregion

        #endregion
        #region InitializeComponents

        /// <summary>
        /// Finds the nodes from the outside in. Each child lookup searches inside a node found
        /// earlier, so a parent's line must come before its children's. Renaming an id in the scene
        /// breaks the lookups nested under it.
        /// </summary>
        protected override void InitializeComponents()
        {
            _lucysCruiseBG = _sceneObject.FindById<ControlNode>("LucysCruiseBG");
            _lucysCruise = _sceneObject.FindById<ControlNode>("LucysCruise");
            _dynamicBgContainer = _lucysCruiseBG.FindById<SpriteNode>("dynamicBgContainer");
            _islandContainter = _lucysCruise.FindById<ContainerNode>("islandContainter");
            _descriptionPanelShow = _lucysCruise.FindById<ControlNode>("DescriptionPanelShow");
            _descriptionPanelHide = _lucysCruise.FindById<ControlNode>("DescriptionPanelHide");
            _btnsContainer = _lucysCruise.FindById<RasterizerNode>("btnsContainer");
            _featureValue = _lucysCruise.FindById<ControlNode>("featureValue");
            _panelContainer = _lucysCruise.FindById<ContainerNode>("panelContainer");
            _btnClose = _lucysCruise.FindById<ButtonNode>("btnClose");
            _bottomPanel = _lucysCruise.FindById<ContainerNode>("bottomPanel");
            _avgBet = _lucysCruise.FindById<ContainerNode>("avgBet");
            _balance = _lucysCruise.FindById<ContainerNode>("balance");
            _tooltip_spin = _lucysCruise.FindById<ControlNode>("tooltip_spin");

            // The islands state machine sits inside the island container, not directly under the
            // feature root.
            _islands = _islandContainter.FindById<ControlNode>("islands");
            _featureValueTxt = _featureValue.FindById<MultilineBitmapTextNode>("featureValueTxt");
            _panel = _panelContainer.FindById<SpriteNode>("panel");
            _lucyChooseBtn = _bottomPanel.FindById<ButtonNode>("LucyChooseBtn");
            _goBtn = _bottomPanel.FindById<ButtonNode>("GoBtn");
            _parametersBtns = _bottomPanel.FindById<ControlNode>("ParametersBtns");
            _avgBetTxt = _avgBet.FindById<BitmapTextNode>("avgBetTxt");
            _balanceTxt = _balance.FindById<BitmapTextNode>("balanceTxt");
            _spinTimes = _tooltip_spin.FindById<MultilineBitmapTextNode>("spinTimes");
            _freeSpinsBtn = _parametersBtns.FindById<ContainerNode>("FreeSpinsBtn");
            _freeSpinsBtn2 = _parametersBtns.FindById<ContainerNode>("FreeSpinsBtn2");
            _multiBtn = _parametersBtns.FindById<ContainerNode>("MultiBtn");
            _plusBtn = _freeSpinsBtn.FindById<ButtonNode>("plusBtn");
            _minusBtn = _freeSpinsBtn.FindById<ButtonNode>("minusBtn");
            _center = _freeSpinsBtn.FindById<ControlNode>("center");
            _plusBtn2 = _freeSpinsBtn2.FindById<ButtonNode>("plusBtn2");
            _minusBtn2 = _freeSpinsBtn2.FindById<ButtonNode>("minusBtn2");
            _center2 = _freeSpinsBtn2.FindById<ControlNode>("center2");
            _plusBtn3 = _multiBtn.FindById<ButtonNode>("plusBtn3");
            _minusBtn3 = _multiBtn.FindById<ButtonNode>("minusBtn3");
            _center3 = _multiBtn.FindById<ControlNode>("center3");

            // FindAllById collects every node with the id, not only the first. The base
            // InitializeComponents runs after all fields are assigned.
            _centerFSnumberTxt = _center.FindAllById<MultilineBitmapTextNode>("FSnumberTxt");
            _center2FSnumber2Txt = _center2.FindAllById<MultilineBitmapTextNode>("FSnumber2Txt");
            _center3MultipliersNumberTxt = _center3.FindAllById<MultilineBitmapTextNode>("MultipliersNumberTxt");
            base.InitializeComponents();
        }

        #endregion
    }
}
