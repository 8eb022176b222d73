/*
 * Binds the mega bonus screen's scene nodes to typed public fields so other code can reach them
 * directly. InitializeComponents starts from the inherited _sceneObject, finds the "MegaBonus"
 * root, then walks down the tree. Each lookup runs on a field set by an earlier line, so the order
 * of assignments mirrors the nesting: _megaBonus, then _wheelBtn, _panel, _trsPanel and their
 * siblings, then their children, down to button labels four or five levels deep. The base
 * InitializeComponents runs only after every field is set. The string properties at the end turn
 * several hidden text nodes into localized strings, reading them again on every access.
 */
using System;
using System.Collections.Generic;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using CheckBoxNode = SF.Common.UI.ModelView.CheckBoxNode;

namespace BRITEVEX.MegaBonus.View
{
  public partial class MegaBonusScreen
  {
    /// <summary>
    /// Node fields bound by id in InitializeComponents. Each is looked up under its parent node, so
    /// moving a node in the scene breaks that lookup.
    /// </summary>
    public ControlNode _megaBonus;
    /// <summary>
    /// Fields from here to _containerAnimation are direct lookups under _megaBonus. As reference
    /// fields, all of these hold null until InitializeComponents assigns them.
    /// </summary>
    public ControlNode _spinButtonSound;
    public ContainerNode _lucy;
    public ContainerNode _goldenSpinBottomSparkAnimation;
    public ButtonNode _wheelBtn;
    public ContainerNode _goldenSpinBackgroundDefault;
    public ContainerNode _goldenSpinBackgroundHolder;
    public ButtonNode _closeBtn;
    public ControlNode _trsPanel;
    public ControlNode _panel;
    public ScreenAlignmentNode _blackWergePanel;
    public ControlNode _extraBenefitsBoxContainer;
    public ControlNode _containerAnimation;
    /// <summary>
    /// Fifteen wedge containers, indices 0 through 14, all found under _wheelBtn. Code that indexes
    /// wedges by number must stay within that range, because no field exists for a sixteenth wedge.
    /// </summary>
    public ContainerNode _wedge_0;
    public ContainerNode _wedge_1;
    public ContainerNode _wedge_2;
    public ContainerNode _wedge_3;
    public ContainerNode _wedge_4;
    public ContainerNode _wedge_5;
    public ContainerNode _wedge_6;
    public ContainerNode _wedge_7;
    public ContainerNode _wedge_8;
    public ContainerNode _wedge_9;
    public ContainerNode _wedge_10;
    public ContainerNode _wedge_11;
    public ContainerNode _wedge_12;
    public ContainerNode _wedge_13;
    public ContainerNode _wedge_14;
    public ContainerNode _stripeBadgeCon;
    /// <summary>
    /// Value wedges share the 0 to 14 index range with the wedges above and are also found under
    /// _wheelBtn, except for index 6.
    /// </summary>
    public ContainerNode _valueWedge_0;
    public ContainerNode _valueWedge_1;
    public ContainerNode _valueWedge_2;
    public ContainerNode _valueWedge_3;
    public ContainerNode _valueWedge_4;
    public ContainerNode _valueWedge_5;
    /// <summary>
    /// There is no single field for value wedge 6. It is looked up with FindAllById instead, as
    /// _wheelBtnValueWedge_6.
    /// </summary>
    public ContainerNode _valueWedge_7;
    public ContainerNode _valueWedge_8;
    public ContainerNode _valueWedge_9;
    public ContainerNode _valueWedge_10;
    public ContainerNode _valueWedge_11;
    public ContainerNode _valueWedge_12;
    public ContainerNode _valueWedge_13;
    public ContainerNode _valueWedge_14;
    /// <summary>
    /// _centralBtn is also a parent: PriceTextSb, gemsIcon and priceForGems are looked up under it,
    /// and PriceText one level deeper under gemsIcon.
    /// </summary>
    public ControlNode _centralBtn;
    public ControlNode _glint;
    public ButtonNode _collectCentralBtn;
    public ControlNode _trsIcons;
    public BitmapTextNode _txt_all_wedges2;
    public BitmapTextNode _tierBenefitPercentTxt;
    public BitmapTextNode _friendsBenefitPercentTxt;
    public ContainerNode _tierName;
    public BitmapTextNode _innerCircleRewardTxt;
    public BitmapTextNode _megaBonanzaRewardTxt;
    public ControlNode _arrow;
    public ControlNode _blackDiamondPanel;
    public ControlNode _statusBadge;
    public ControlNode _clarificationPanel;
    public ControlNode _collectWaveAnimation;
    public ContainerNode _stars;
    public CheckBoxNode _shareChb;
    /// <summary>
    /// The trailing underscore marks a container. The BitmapTextNode _megaBonusLabelText is its
    /// child, as is the "texts" container holding the golden spin and mega bonus label variants.
    /// </summary>
    public ContainerNode _megaBonusLabelText_;
    public ScreenAlignmentNode _tooltipContainer;
    public ControlNode _statusText;
    public BitmapTextNode _resultText;
    public BitmapTextNode _megaBonusText;
    public ControlNode _txtBtn;
    public BitmapTextNode _likeBonusText;
    public ControlNode _promoIndication;
    public BitmapTextNode _shareText;
    public BitmapTextNode _blackWedgePercentTxt;
    public BitmapTextNode _txt_today_only;
    public BitmapTextNode _txt_vip_premium_exclusive;
    public ControlNode _slotoClubBoostedIndication;
    public ButtonNode _collectBtn;
    public ControlNode _wWBIndication;
    public ControlNode _getMoreButtonContainer;
    public BitmapTextNode _txt_catch_the_black;
    public BitmapTextNode _txt_your_black_wedge;
    public MultilineBitmapTextNode _blackWedgeTxt_GS;
    public MultilineBitmapTextNode _blackWedgeMultiplierTxt;
    public BitmapTextNode _txt_win_up_to;
    public ContainerNode _panelR;
    public ContainerNode _extraBenefitsBox;
    /// <summary>
    /// A collection, because several nodes in the scene share this id.
    /// </summary>
    public IReadOnlyCollection<ContainerNode> _wheelBtnValueWedge_6;
    /// <summary>
    /// All nodes with the id BlackWedgeTxt. SetMaxWinValue writes the same value to each of them.
    /// </summary>
    public IReadOnlyCollection<BitmapTextNode> _panelBlackWedgeTxt;
    /// <summary>
    /// Fifteen stripe lines, 0 through 14, the same count as the wedges. They are found under
    /// _stripeBadgeCon, not under _wheelBtn directly.
    /// </summary>
    public ContainerNode _stripeLine_0;
    public ContainerNode _stripeLine_1;
    public ContainerNode _stripeLine_2;
    public ContainerNode _stripeLine_3;
    public ContainerNode _stripeLine_4;
    public ContainerNode _stripeLine_5;
    public ContainerNode _stripeLine_6;
    public ContainerNode _stripeLine_7;
    public ContainerNode _stripeLine_8;
    public ContainerNode _stripeLine_9;
    public ContainerNode _stripeLine_10;
    public ContainerNode _stripeLine_11;
    public ContainerNode _stripeLine_12;
    public ContainerNode _stripeLine_13;
    public ContainerNode _stripeLine_14;
    public BitmapTextNode _priceTextSb;
    public ContainerNode _gemsIcon;
    public BitmapTextNode _priceForGems;
    public ControlNode _collectCentralBtnStates;
    public BitmapTextNode _tierNameTxt;
    public BitmapTextNode _txt_friends_bonus3;
    public BitmapTextNode _txt_spin_it;
    public BitmapTextNode _blackMultiplierTxt;
    public BitmapTextNode _txt_black_wedge;
    public BitmapTextNode _allWedgesTxt;
    public BitmapTextNode _txt_all_wedges;
    /// <summary>
    /// These percent texts live under _statusBadge. The plain set has six tiers with no black
    /// diamond entry, while the gradient set below has seven, including black diamond.
    /// </summary>
    public BitmapTextNode _percentsRoyalDiamondTxt;
    public BitmapTextNode _percentsDiamondTxt;
    public BitmapTextNode _percentsPlatinumTxt;
    public BitmapTextNode _percentsGoldTxt;
    public BitmapTextNode _percentsSilverTxt;
    public BitmapTextNode _percentsBronzeTxt;
    public BitmapTextNode _percentsBlackDiamondTxtGradient;
    public BitmapTextNode _percentsRoyalDiamondTxtGradient;
    public BitmapTextNode _percentsDiamondTxtGradient;
    public BitmapTextNode _percentsPlatinumTxtGradient;
    public BitmapTextNode _percentsGoldTxtGradient;
    public BitmapTextNode _percentsSilverTxtGradient;
    public BitmapTextNode _percentsBronzeTxtGradient;
    public BitmapTextNode _clarificationLikeBonusText;
    public BitmapTextNode _txt_like_bonus;
    public BitmapTextNode _txt_friends_bonus;
    public MultilineBitmapTextNode _fbTxt;
    public BitmapTextNode _clarificationFriendsBonusText;
    public BitmapTextNode _clarificationLucyBonusText;
    public BitmapTextNode _txt_lucy_bonus;
    public ControlNode _trsContainer;
    public BitmapTextNode _megaBonusLabelText;
    public ButtonNode _lucyBonusButton;
    /// <summary>
    /// Seven tier button texts, including black diamond, all found under _statusText alongside the
    /// lucy and social bonus buttons.
    /// </summary>
    public BitmapTextNode _btnRoyalDiamond_txt;
    public BitmapTextNode _btnDiamond_txt;
    public BitmapTextNode _btnPlatinum_txt;
    public BitmapTextNode _btnGold_txt;
    public BitmapTextNode _btnSilver_txt;
    public BitmapTextNode _btnBronze_txt;
    public BitmapTextNode _btnBlackDiamond_txt;
    public ButtonNode _socialBonusBtn;
    public BitmapTextNode _friendsBonusText;
    public ButtonNode _moreCoinsBtn;
    /// <summary>
    /// The lookup id is "FrendsBonusBtn" exactly as written. The scene id and this string must stay
    /// identical, whatever the field is called.
    /// </summary>
    public ButtonNode _frendsBonusBtn;
    public BitmapTextNode _txt_friends_bonus2;
    public BitmapTextNode _multiplierTxt;
    public BitmapTextNode _btnNameText;
    public BitmapTextNode _txt_your_golden_spin;
    public ButtonNode _getMoreBtnCollectAll;
    public BitmapTextNode _txt_your;
    public BitmapTextNode _txt_is_worth;
    public BitmapTextNode _txt_coins;
    public BitmapTextNode _txt_all_wedges3;
    public BitmapTextNode _txtBlackWedgeCoins;
    public BitmapTextNode _txtMultiplierBlackWedges;
    public ContainerNode _placeForPictures;
    /// <summary>
    /// Three containers all carry the scene id "texts". They differ only by the parent they are
    /// found under: _tierName, _clarificationPanel and _megaBonusLabelText_.
    /// </summary>
    public ContainerNode _tierNametexts;
    public ContainerNode _clarificationPaneltexts;
    public ContainerNode _megaBonusLabelText_texts;
    public BitmapTextNode _priceText;
    /// <summary>
    /// The seven tier name nodes sit under _tierNametexts. They back the TierName...Text properties
    /// rather than being shown directly.
    /// </summary>
    public BitmapTextNode _tierName_bronze;
    public BitmapTextNode _tierName_silver;
    public BitmapTextNode _tierName_gold;
    public BitmapTextNode _tierName_platinum;
    public BitmapTextNode _tierName_diamond;
    public BitmapTextNode _tierName_royal_diamond;
    public BitmapTextNode _tierName_black_diamond;
    public MultilineBitmapTextNode _fbTxt_friends_like_bonuses;
    public MultilineBitmapTextNode _fbTxt_friends_bonus;
    public BitmapTextNode _percentsTxt;
    public BitmapTextNode _titleTxt;
    public BitmapTextNode _megaBonusLabelText_golden_spin;
    public BitmapTextNode _megaBonusLabelText_mega_bonus;
    public BitmapTextNode _btn_lucy_bonus_txt;
    public BitmapTextNode _txt_btn_more_coins;
    public BitmapTextNode _txt_btn_friends_bonus;
    public BitmapTextNode _txt_get_more;
    /// <summary>
    /// Found under _getMoreBtnCollectAll, which is itself inside _getMoreButtonContainer under
    /// _panel.
    /// </summary>
    public ControlNode _indicationNew;
    /// <summary>
    /// Binds scene nodes from the root downward. A parent must be bound before its children are
    /// looked up, so the order of these lines matters.
    /// </summary>
    protected override void InitializeComponents()
    {
      // This is the only lookup against _sceneObject, so _sceneObject must already be set when
      // this method runs. Every later field is found somewhere under the "MegaBonus" node.
      _megaBonus = _sceneObject.FindById<ControlNode>("MegaBonus");
      _spinButtonSound = _megaBonus.FindById<ControlNode>("SpinButtonSound");
      _lucy = _megaBonus.FindById<ContainerNode>("Lucy");
      _goldenSpinBottomSparkAnimation = _megaBonus.FindById<ContainerNode>("goldenSpinBottomSparkAnimation");
      _wheelBtn = _megaBonus.FindById<ButtonNode>("WheelBtn");
      _goldenSpinBackgroundDefault = _megaBonus.FindById<ContainerNode>("goldenSpinBackgroundDefault");
      _goldenSpinBackgroundHolder = _megaBonus.FindById<ContainerNode>("goldenSpinBackgroundHolder");
      _closeBtn = _megaBonus.FindById<ButtonNode>("CloseBtn");
      _trsPanel = _megaBonus.FindById<ControlNode>("TrsPanel");
      _panel = _megaBonus.FindById<ControlNode>("Panel");
      _blackWergePanel = _megaBonus.FindById<ScreenAlignmentNode>("blackWergePanel");
      _extraBenefitsBoxContainer = _megaBonus.FindById<ControlNode>("ExtraBenefitsBoxContainer");
      _containerAnimation = _megaBonus.FindById<ControlNode>("containerAnimation");
      // These lookups rely on _wheelBtn, assigned a few lines above. Moving this block ahead of
      // that assignment would run the lookups on a field that is still unassigned.
      _wedge_0 = _wheelBtn.FindById<ContainerNode>("Wedge_0");
      _wedge_1 = _wheelBtn.FindById<ContainerNode>("Wedge_1");
      _wedge_2 = _wheelBtn.FindById<ContainerNode>("Wedge_2");
      _wedge_3 = _wheelBtn.FindById<ContainerNode>("Wedge_3");
      _wedge_4 = _wheelBtn.FindById<ContainerNode>("Wedge_4");
      _wedge_5 = _wheelBtn.FindById<ContainerNode>("Wedge_5");
      _wedge_6 = _wheelBtn.FindById<ContainerNode>("Wedge_6");
      _wedge_7 = _wheelBtn.FindById<ContainerNode>("Wedge_7");
      _wedge_8 = _wheelBtn.FindById<ContainerNode>("Wedge_8");
      _wedge_9 = _wheelBtn.FindById<ContainerNode>("Wedge_9");
      _wedge_10 = _wheelBtn.FindById<ContainerNode>("Wedge_10");
      _wedge_11 = _wheelBtn.FindById<ContainerNode>("Wedge_11");
      _wedge_12 = _wheelBtn.FindById<ContainerNode>("Wedge_12");
      _wedge_13 = _wheelBtn.FindById<ContainerNode>("Wedge_13");
      _wedge_14 = _wheelBtn.FindById<ContainerNode>("Wedge_14");
      _stripeBadgeCon = _wheelBtn.FindById<ContainerNode>("StripeBadgeCon");
      _valueWedge_0 = _wheelBtn.FindById<ContainerNode>("ValueWedge_0");
      _valueWedge_1 = _wheelBtn.FindById<ContainerNode>("ValueWedge_1");
      _valueWedge_2 = _wheelBtn.FindById<ContainerNode>("ValueWedge_2");
      _valueWedge_3 = _wheelBtn.FindById<ContainerNode>("ValueWedge_3");
      _valueWedge_4 = _wheelBtn.FindById<ContainerNode>("ValueWedge_4");
      _valueWedge_5 = _wheelBtn.FindById<ContainerNode>("ValueWedge_5");
      _valueWedge_7 = _wheelBtn.FindById<ContainerNode>("ValueWedge_7");
      _valueWedge_8 = _wheelBtn.FindById<ContainerNode>("ValueWedge_8");
      _valueWedge_9 = _wheelBtn.FindById<ContainerNode>("ValueWedge_9");
      _valueWedge_10 = _wheelBtn.FindById<ContainerNode>("ValueWedge_10");
      _valueWedge_11 = _wheelBtn.FindById<ContainerNode>("ValueWedge_11");
      _valueWedge_12 = _wheelBtn.FindById<ContainerNode>("ValueWedge_12");
      _valueWedge_13 = _wheelBtn.FindById<ContainerNode>("ValueWedge_13");
      _valueWedge_14 = _wheelBtn.FindById<ContainerNode>("ValueWedge_14");
      // _centralBtn, _collectCentralBtn, _tierName and _arrow are assigned here so that their own
      // children can be found further down.
      _centralBtn = _wheelBtn.FindById<ControlNode>("CentralBtn");
      _glint = _wheelBtn.FindById<ControlNode>("Glint");
      _collectCentralBtn = _wheelBtn.FindById<ButtonNode>("collectCentralBtn");
      _trsIcons = _wheelBtn.FindById<ControlNode>("trsIcons");
      _txt_all_wedges2 = _wheelBtn.FindById<BitmapTextNode>("txt_all_wedges2");
      _tierBenefitPercentTxt = _wheelBtn.FindById<BitmapTextNode>("tierBenefitPercentTxt");
      _friendsBenefitPercentTxt = _wheelBtn.FindById<BitmapTextNode>("friendsBenefitPercentTxt");
      _tierName = _wheelBtn.FindById<ContainerNode>("tierName");
      _innerCircleRewardTxt = _wheelBtn.FindById<BitmapTextNode>("innerCircleRewardTxt");
      _megaBonanzaRewardTxt = _wheelBtn.FindById<BitmapTextNode>("MegaBonanzaRewardTxt");
      _arrow = _wheelBtn.FindById<ControlNode>("arrow");
      // _trsPanel was set among the _megaBonus children. BlackDiamondPanel and StatusBadge are
      // scoped to it, and _statusBadge then parents the percent texts.
      _blackDiamondPanel = _trsPanel.FindById<ControlNode>("BlackDiamondPanel");
      _statusBadge = _trsPanel.FindById<ControlNode>("StatusBadge");
      // Everything from here to _txt_win_up_to is scoped to _panel. _panel is searched again later
      // for every node with the id BlackWedgeTxt.
      _clarificationPanel = _panel.FindById<ControlNode>("ClarificationPanel");
      _collectWaveAnimation = _panel.FindById<ControlNode>("CollectWaveAnimation");
      _stars = _panel.FindById<ContainerNode>("stars");
      _shareChb = _panel.FindById<CheckBoxNode>("ShareChb");
      _megaBonusLabelText_ = _panel.FindById<ContainerNode>("megaBonusLabelText_");
      _tooltipContainer = _panel.FindById<ScreenAlignmentNode>("TooltipContainer");
      _statusText = _panel.FindById<ControlNode>("StatusText");
      _resultText = _panel.FindById<BitmapTextNode>("ResultText");
      _megaBonusText = _panel.FindById<BitmapTextNode>("MegaBonusText");
      _txtBtn = _panel.FindById<ControlNode>("TxtBtn");
      _likeBonusText = _panel.FindById<BitmapTextNode>("LikeBonusText");
      _promoIndication = _panel.FindById<ControlNode>("PromoIndication");
      _shareText = _panel.FindById<BitmapTextNode>("ShareText");
      _blackWedgePercentTxt = _panel.FindById<BitmapTextNode>("BlackWedgePercentTxt");
      _txt_today_only = _panel.FindById<BitmapTextNode>("txt_today_only");
      _txt_vip_premium_exclusive = _panel.FindById<BitmapTextNode>("txt_vip_premium_exclusive");
      _slotoClubBoostedIndication = _panel.FindById<ControlNode>("SlotoClubBoostedIndication");
      _collectBtn = _panel.FindById<ButtonNode>("CollectBtn");
      _wWBIndication = _panel.FindById<ControlNode>("WWBIndication");
      _getMoreButtonContainer = _panel.FindById<ControlNode>("GetMoreButtonContainer");
      _txt_catch_the_black = _panel.FindById<BitmapTextNode>("txt_catch_the_black");
      _txt_your_black_wedge = _panel.FindById<BitmapTextNode>("txt_your_black_wedge");
      _blackWedgeTxt_GS = _panel.FindById<MultilineBitmapTextNode>("BlackWedgeTxt_GS");
      _blackWedgeMultiplierTxt = _panel.FindById<MultilineBitmapTextNode>("BlackWedgeMultiplierTxt");
      _txt_win_up_to = _panel.FindById<BitmapTextNode>("txt_win_up_to");
      // _blackWergePanel is a ScreenAlignmentNode, yet it is searched like the other parents.
      // panelR, found here, parents the black wedge coin and multiplier texts.
      _panelR = _blackWergePanel.FindById<ContainerNode>("panelR");
      _extraBenefitsBox = _extraBenefitsBoxContainer.FindById<ContainerNode>("ExtraBenefitsBox");
      // FindAllById returns every match, for ids that appear on more than one node.
      _wheelBtnValueWedge_6 = _wheelBtn.FindAllById<ContainerNode>("ValueWedge_6");
      _panelBlackWedgeTxt = _panel.FindAllById<BitmapTextNode>("BlackWedgeTxt");
      // Stripe lines depend on _stripeBadgeCon, bound among the wheel children. They must come
      // after that assignment.
      _stripeLine_0 = _stripeBadgeCon.FindById<ContainerNode>("stripeLine_0");
      _stripeLine_1 = _stripeBadgeCon.FindById<ContainerNode>("stripeLine_1");
      _stripeLine_2 = _stripeBadgeCon.FindById<ContainerNode>("stripeLine_2");
      _stripeLine_3 = _stripeBadgeCon.FindById<ContainerNode>("stripeLine_3");
      _stripeLine_4 = _stripeBadgeCon.FindById<ContainerNode>("stripeLine_4");
      _stripeLine_5 = _stripeBadgeCon.FindById<ContainerNode>("stripeLine_5");
      _stripeLine_6 = _stripeBadgeCon.FindById<ContainerNode>("stripeLine_6");
      _stripeLine_7 = _stripeBadgeCon.FindById<ContainerNode>("stripeLine_7");
      _stripeLine_8 = _stripeBadgeCon.FindById<ContainerNode>("stripeLine_8");
      _stripeLine_9 = _stripeBadgeCon.FindById<ContainerNode>("stripeLine_9");
      _stripeLine_10 = _stripeBadgeCon.FindById<ContainerNode>("stripeLine_10");
      _stripeLine_11 = _stripeBadgeCon.FindById<ContainerNode>("stripeLine_11");
      _stripeLine_12 = _stripeBadgeCon.FindById<ContainerNode>("stripeLine_12");
      _stripeLine_13 = _stripeBadgeCon.FindById<ContainerNode>("stripeLine_13");
      _stripeLine_14 = _stripeBadgeCon.FindById<ContainerNode>("stripeLine_14");
      // The central button's children are found here. PriceText is not among them, because it is
      // nested under gemsIcon and is bound only after _gemsIcon is set.
      _priceTextSb = _centralBtn.FindById<BitmapTextNode>("PriceTextSb");
      _gemsIcon = _centralBtn.FindById<ContainerNode>("gemsIcon");
      _priceForGems = _centralBtn.FindById<BitmapTextNode>("priceForGems");
      // CollectCentralBtnStates is scoped to the collect central button, not to the wheel. A node
      // with the same id elsewhere on the wheel would not be picked up.
      _collectCentralBtnStates = _collectCentralBtn.FindById<ControlNode>("CollectCentralBtnStates");
      // Second-level lookups under _tierName. Its "texts" child is bound later, and the seven tier
      // name texts after that.
      _tierNameTxt = _tierName.FindById<BitmapTextNode>("tierNameTxt");
      _txt_friends_bonus3 = _tierName.FindById<BitmapTextNode>("txt_friends_bonus3");
      _txt_spin_it = _arrow.FindById<BitmapTextNode>("txt_spin_it");
      _blackMultiplierTxt = _arrow.FindById<BitmapTextNode>("BlackMultiplierTxt");
      _txt_black_wedge = _arrow.FindById<BitmapTextNode>("txt_black_wedge");
      _allWedgesTxt = _arrow.FindById<BitmapTextNode>("AllWedgesTxt");
      _txt_all_wedges = _arrow.FindById<BitmapTextNode>("txt_all_wedges");
      // Percent texts are searched only inside _statusBadge, which is itself under _trsPanel:
      // _megaBonus, then TrsPanel, then StatusBadge, then each text.
      _percentsRoyalDiamondTxt = _statusBadge.FindById<BitmapTextNode>("PercentsRoyalDiamondTxt");
      _percentsDiamondTxt = _statusBadge.FindById<BitmapTextNode>("PercentsDiamondTxt");
      _percentsPlatinumTxt = _statusBadge.FindById<BitmapTextNode>("PercentsPlatinumTxt");
      _percentsGoldTxt = _statusBadge.FindById<BitmapTextNode>("PercentsGoldTxt");
      _percentsSilverTxt = _statusBadge.FindById<BitmapTextNode>("PercentsSilverTxt");
      _percentsBronzeTxt = _statusBadge.FindById<BitmapTextNode>("PercentsBronzeTxt");
      _percentsBlackDiamondTxtGradient = _statusBadge.FindById<BitmapTextNode>("PercentsBlackDiamondTxtGradient");
      _percentsRoyalDiamondTxtGradient = _statusBadge.FindById<BitmapTextNode>("PercentsRoyalDiamondTxtGradient");
      _percentsDiamondTxtGradient = _statusBadge.FindById<BitmapTextNode>("PercentsDiamondTxtGradient");
      _percentsPlatinumTxtGradient = _statusBadge.FindById<BitmapTextNode>("PercentsPlatinumTxtGradient");
      _percentsGoldTxtGradient = _statusBadge.FindById<BitmapTextNode>("PercentsGoldTxtGradient");
      _percentsSilverTxtGradient = _statusBadge.FindById<BitmapTextNode>("PercentsSilverTxtGradient");
      _percentsBronzeTxtGradient = _statusBadge.FindById<BitmapTextNode>("PercentsBronzeTxtGradient");
      // ClarificationPanel children include TrsContainer, which in turn parents PercentsTxt and
      // TitleTxt further down.
      _clarificationLikeBonusText = _clarificationPanel.FindById<BitmapTextNode>("ClarificationLikeBonusText");
      _txt_like_bonus = _clarificationPanel.FindById<BitmapTextNode>("txt_like_bonus");
      _txt_friends_bonus = _clarificationPanel.FindById<BitmapTextNode>("txt_friends_bonus");
      _fbTxt = _clarificationPanel.FindById<MultilineBitmapTextNode>("fbTxt");
      _clarificationFriendsBonusText = _clarificationPanel.FindById<BitmapTextNode>("ClarificationFriendsBonusText");
      _clarificationLucyBonusText = _clarificationPanel.FindById<BitmapTextNode>("ClarificationLucyBonusText");
      _txt_lucy_bonus = _clarificationPanel.FindById<BitmapTextNode>("txt_lucy_bonus");
      _trsContainer = _clarificationPanel.FindById<ControlNode>("TrsContainer");
      // Depends on _megaBonusLabelText_ bound under _panel. The label is two levels below _panel.
      _megaBonusLabelText = _megaBonusLabelText_.FindById<BitmapTextNode>("megaBonusLabelText");
      // _statusText parents both buttons and tier texts. The lucy bonus button bound here is
      // searched again for its own label near the end.
      _lucyBonusButton = _statusText.FindById<ButtonNode>("LucyBonusButton");
      _btnRoyalDiamond_txt = _statusText.FindById<BitmapTextNode>("btnRoyalDiamond_txt");
      _btnDiamond_txt = _statusText.FindById<BitmapTextNode>("btnDiamond_txt");
      _btnPlatinum_txt = _statusText.FindById<BitmapTextNode>("btnPlatinum_txt");
      _btnGold_txt = _statusText.FindById<BitmapTextNode>("btnGold_txt");
      _btnSilver_txt = _statusText.FindById<BitmapTextNode>("btnSilver_txt");
      _btnBronze_txt = _statusText.FindById<BitmapTextNode>("btnBronze_txt");
      _btnBlackDiamond_txt = _statusText.FindById<BitmapTextNode>("btnBlackDiamond_txt");
      _socialBonusBtn = _statusText.FindById<ButtonNode>("SocialBonusBtn");
      // The _txtBtn children include two buttons. Their labels are looked up at the end of the
      // method, once both buttons are set.
      _friendsBonusText = _txtBtn.FindById<BitmapTextNode>("FriendsBonusText");
      _moreCoinsBtn = _txtBtn.FindById<ButtonNode>("MoreCoinsBtn");
      _frendsBonusBtn = _txtBtn.FindById<ButtonNode>("FrendsBonusBtn");
      _txt_friends_bonus2 = _txtBtn.FindById<BitmapTextNode>("txt_friends_bonus2");
      // Single child lookups, each under a node bound in the _panel block: PromoIndication,
      // CollectBtn, WWBIndication and GetMoreButtonContainer.
      _multiplierTxt = _promoIndication.FindById<BitmapTextNode>("MultiplierTxt");
      _btnNameText = _collectBtn.FindById<BitmapTextNode>("BtnNameText");
      _txt_your_golden_spin = _wWBIndication.FindById<BitmapTextNode>("txt_your_golden_spin");
      _getMoreBtnCollectAll = _getMoreButtonContainer.FindById<ButtonNode>("GetMoreBtnCollectAll");
      // _panelR was bound under _blackWergePanel. These texts and placeForPictures are three
      // levels below _megaBonus.
      _txt_your = _panelR.FindById<BitmapTextNode>("txt_your");
      _txt_is_worth = _panelR.FindById<BitmapTextNode>("txt_is_worth");
      _txt_coins = _panelR.FindById<BitmapTextNode>("txt_coins");
      _txt_all_wedges3 = _panelR.FindById<BitmapTextNode>("txt_all_wedges3");
      _txtBlackWedgeCoins = _panelR.FindById<BitmapTextNode>("txtBlackWedgeCoins");
      _txtMultiplierBlackWedges = _panelR.FindById<BitmapTextNode>("txtMultiplierBlackWedges");
      _placeForPictures = _panelR.FindById<ContainerNode>("placeForPictures");
      // The same id "texts" is reused under different parents, so each lookup is scoped to its
      // parent.
      _tierNametexts = _tierName.FindById<ContainerNode>("texts");
      _clarificationPaneltexts = _clarificationPanel.FindById<ContainerNode>("texts");
      _megaBonusLabelText_texts = _megaBonusLabelText_.FindById<ContainerNode>("texts");
      // PriceText needs _gemsIcon, which needs _centralBtn, which needs _wheelBtn. That chain
      // fixes this line's place after all three.
      _priceText = _gemsIcon.FindById<BitmapTextNode>("PriceText");
      // Tier names sit four levels below _megaBonus: WheelBtn, tierName, texts, then the tier
      // node. Each level must already be assigned.
      _tierName_bronze = _tierNametexts.FindById<BitmapTextNode>("tierName_bronze");
      _tierName_silver = _tierNametexts.FindById<BitmapTextNode>("tierName_silver");
      _tierName_gold = _tierNametexts.FindById<BitmapTextNode>("tierName_gold");
      _tierName_platinum = _tierNametexts.FindById<BitmapTextNode>("tierName_platinum");
      _tierName_diamond = _tierNametexts.FindById<BitmapTextNode>("tierName_diamond");
      _tierName_royal_diamond = _tierNametexts.FindById<BitmapTextNode>("tierName_royal_diamond");
      _tierName_black_diamond = _tierNametexts.FindById<BitmapTextNode>("tierName_black_diamond");
      // The two multiline friend texts come from the clarification panel's "texts" container. This
      // keeps them apart from the tier name "texts" container.
      _fbTxt_friends_like_bonuses = _clarificationPaneltexts.FindById<MultilineBitmapTextNode>("fbTxt_friends_like_bonuses");
      _fbTxt_friends_bonus = _clarificationPaneltexts.FindById<MultilineBitmapTextNode>("fbTxt_friends_bonus");
      // _trsContainer was bound under _clarificationPanel, so these two texts are inside the
      // clarification panel, not the TRS panel.
      _percentsTxt = _trsContainer.FindById<BitmapTextNode>("PercentsTxt");
      _titleTxt = _trsContainer.FindById<BitmapTextNode>("TitleTxt");
      // Both label variants come from the same "texts" container under _megaBonusLabelText_. The
      // two properties at the end read them.
      _megaBonusLabelText_golden_spin = _megaBonusLabelText_texts.FindById<BitmapTextNode>("megaBonusLabelText_golden_spin");
      _megaBonusLabelText_mega_bonus = _megaBonusLabelText_texts.FindById<BitmapTextNode>("megaBonusLabelText_mega_bonus");
      // Button labels are the deepest lookups: for example _megaBonus, Panel, StatusText,
      // LucyBonusButton, then btn_lucy_bonus_txt. They run last because every ancestor must be set
      // first.
      _btn_lucy_bonus_txt = _lucyBonusButton.FindById<BitmapTextNode>("btn_lucy_bonus_txt");
      _txt_btn_more_coins = _moreCoinsBtn.FindById<BitmapTextNode>("txt_btn_more_coins");
      _txt_btn_friends_bonus = _frendsBonusBtn.FindById<BitmapTextNode>("txt_btn_friends_bonus");
      _txt_get_more = _getMoreBtnCollectAll.FindById<BitmapTextNode>("txt_get_more");
      _indicationNew = _getMoreBtnCollectAll.FindById<ControlNode>("indicationNew");
      // The base runs after all nodes are bound.
      base.InitializeComponents();
    }

    /// <summary>
    /// Localized texts are read from hidden nodes in the scene. They are read when accessed and
    /// reflect the current visual text.
    /// </summary>
    public String TierNameBronzeText { get { return _tierName_bronze.GetVisualText(); } }
    /// <summary>
    /// Like the bronze property, each getter calls GetVisualText on every access and stores
    /// nothing. Text changed on the node after binding is reflected the next time it is read.
    /// </summary>
    public String TierNameSilverText { get { return _tierName_silver.GetVisualText(); } }
    public String TierNameGoldText { get { return _tierName_gold.GetVisualText(); } }
    public String TierNamePlatinumText { get { return _tierName_platinum.GetVisualText(); } }
    public String TierNameDiamondText { get { return _tierName_diamond.GetVisualText(); } }
    public String TierNameRoyalDiamondText { get { return _tierName_royal_diamond.GetVisualText(); } }
    public String TierNameBlackDiamondText { get { return _tierName_black_diamond.GetVisualText(); } }
    /// <summary>
    /// These two read from MultilineBitmapTextNode fields, not BitmapTextNode, but are exposed as
    /// plain strings the same way.
    /// </summary>
    public String FbTxtFriendsLikeBonusesText { get { return _fbTxt_friends_like_bonuses.GetVisualText(); } }
    public String FbTxtFriendsBonusText { get { return _fbTxt_friends_bonus.GetVisualText(); } }
    /// <summary>
    /// Both label texts are read from the scene. SetResultPanelData chooses between them by
    /// ViewBonusType.
    /// </summary>
    public String MegaBonusLabelTextGoldenSpinText { get { return _megaBonusLabelText_golden_spin.GetVisualText(); } }
    /// <summary>
    /// There is no setter. The string changes only if the node's visual text changes, and the
    /// property reads it fresh each time.
    /// </summary>
    public String MegaBonusLabelTextMegaBonusText { get { return _megaBonusLabelText_mega_bonus.GetVisualText(); } }
  }
}
