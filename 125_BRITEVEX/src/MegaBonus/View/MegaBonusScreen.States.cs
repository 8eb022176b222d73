/*
 * Gives each animated scene node of the mega bonus screen one method per state-machine event it
 * accepts, so the rest of the screen can switch the wheel, central button, panels, badges and
 * indicators between visual states by name. Every method here posts one fixed string to one node
 * field and returns nothing, so a caller that must wait for a transition to finish has to use
 * PostStateMachineEventAsync instead, as the multiplying animations do. The strings are the only
 * link between this code and the scene's state machines, and the compiler does not check them. The
 * same string, such as "default", "golden" or "up", is posted to several nodes, and each node's
 * own state machine decides what it means.
 */
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;

namespace BRITEVEX.MegaBonus.View
{
    public partial class MegaBonusScreen
    {
        /// <summary>
        /// Events from here to MegaBonus_GoldenZv go to the main _megaBonus state machine, which
        /// also carries the "goldenSoundStarted" filter that the constructor turns into the
        /// GoldenSoundStarted event.
        /// </summary>
        public void MegaBonus_DefaultRaund() { _megaBonus.PostStateMachineEvent("default_raund"); }
        public void MegaBonus_Default() { _megaBonus.PostStateMachineEvent("default"); }
        public void MegaBonus_DefaultRaundStatic() { _megaBonus.PostStateMachineEvent("default_raund_static"); }
        /// <summary>
        /// Posted by StartBackgroundSounds; despite the shared name it is separate from
        /// WheelBtn_Golden, CentralBtn_Golden and Glint_Golden, which post "golden" to their own
        /// nodes.
        /// </summary>
        public void MegaBonus_Golden() { _megaBonus.PostStateMachineEvent("golden"); }
        public void MegaBonus_SoundBg() { _megaBonus.PostStateMachineEvent("sound_bg"); }
        public void MegaBonus_SoundBgOut() { _megaBonus.PostStateMachineEvent("sound_bg_out"); }
        /// <summary>
        /// Posted by StopBackgroundSounds, which also subscribes this method to GoldenSoundStarted,
        /// so "s" is posted again each time the scene raises "goldenSoundStarted".
        /// </summary>
        public void MegaBonus_S() { _megaBonus.PostStateMachineEvent("s"); }
        public void MegaBonus_HideRightBW() { _megaBonus.PostStateMachineEvent("hide_rightBW"); }
        /// <summary>
        /// Posted by ShowPanelFast in golden spin mode, together with WheelBtn_ArrowHide.
        /// </summary>
        public void MegaBonus_PanelRightBW() { _megaBonus.PostStateMachineEvent("panel_rightBW"); }
        /// <summary>
        /// The most used main-state event: the constructor, ShowBannersOnMegaBonus,
        /// SetGoldenSpinState, StartSpin (except when restoring a golden spin), AddNewBlackWedge
        /// (only with final value disabled) and HidePanelsAsync all post it.
        /// </summary>
        public void MegaBonus_Empty() { _megaBonus.PostStateMachineEvent("empty"); }
        /// <summary>
        /// Posted by ApplyTotalRewardsSocialView together with Panel_ResultPanel and
        /// TrsPanel_TrsAppearance.
        /// </summary>
        public void MegaBonus_PanelShow() { _megaBonus.PostStateMachineEvent("panel_show"); }
        /// <summary>
        /// Posted by ShowPanelFast for every mode other than golden spin.
        /// </summary>
        public void MegaBonus_PanelFastShow() { _megaBonus.PostStateMachineEvent("panel_fast_show"); }
        public void MegaBonus_PanelHide() { _megaBonus.PostStateMachineEvent("panel_hide"); }
        /// <summary>
        /// Posted by SetBuyGoldenSpinState and by SetGoldenSpinState when staticRound is false; the
        /// static variant below is posted by ToGoldenView and by SetGoldenSpinState when
        /// staticRound is true.
        /// </summary>
        public void MegaBonus_GoldenRaund() { _megaBonus.PostStateMachineEvent("golden_raund"); }
        public void MegaBonus_ShowDefaultRaund() { _megaBonus.PostStateMachineEvent("show_default_raund"); }
        public void MegaBonus_GoldenRaundStatic() { _megaBonus.PostStateMachineEvent("golden_raund_static"); }
        public void MegaBonus_DefaultZv() { _megaBonus.PostStateMachineEvent("default_zv"); }
        public void MegaBonus_GoldenZv() { _megaBonus.PostStateMachineEvent("golden_zv"); }

        /// <summary>
        /// From here on the events go to the wheel button; ArrowAppearance is posted by SwapPanels
        /// and ShowMegaBonusArrow only in mega bonus mode.
        /// </summary>
        public void WheelBtn_ArrowAppearance() { _wheelBtn.PostStateMachineEvent("arrow_appearance"); }
        /// <summary>
        /// Posted by StartSpin in mega bonus mode, so the arrow leaves as the wheel starts.
        /// </summary>
        public void WheelBtn_ArrowDisappearance() { _wheelBtn.PostStateMachineEvent("arrow_disappearance"); }
        /// <summary>
        /// Posted by the constructor so the arrow starts hidden, and by ShowPanelFast and
        /// ShowMegaBonusArrow for golden spin.
        /// </summary>
        public void WheelBtn_ArrowHide() { _wheelBtn.PostStateMachineEvent("arrow_hide"); }
        /// <summary>
        /// ShowTrsMultiplyingAnim posts this once as a fire-and-forget reset; the same string and
        /// the reward strings below are then awaited through PostStateMachineEventAsync, so these
        /// wrappers give only the form that cannot be awaited.
        /// </summary>
        public void WheelBtn_HideReward() { _wheelBtn.PostStateMachineEvent("hideReward"); }
        public void WheelBtn_TierReward() { _wheelBtn.PostStateMachineEvent("tierReward"); }
        public void WheelBtn_FriendsReward() { _wheelBtn.PostStateMachineEvent("friendsReward"); }
        public void WheelBtn_InnerCircleReward() { _wheelBtn.PostStateMachineEvent("innerCircleReward"); }
        public void WheelBtn_MegaBonanza() { _wheelBtn.PostStateMachineEvent("megaBonanza"); }
        public void WheelBtn_Zv0() { _wheelBtn.PostStateMachineEvent("zv_0"); }
        /// <summary>
        /// Posted as the last wheel step by ToGoldenView, SetBuyGoldenSpinState and
        /// SetGoldenSpinState.
        /// </summary>
        public void WheelBtn_Zv1() { _wheelBtn.PostStateMachineEvent("zv_1"); }
        public void WheelBtn_Default() { _wheelBtn.PostStateMachineEvent("default"); }
        /// <summary>
        /// Posted by SetGoldenSpinState right after the main state is set to "empty".
        /// </summary>
        public void WheelBtn_Golden() { _wheelBtn.PostStateMachineEvent("golden"); }
        public void WheelBtn_DefaultRaund() { _wheelBtn.PostStateMachineEvent("default_raund"); }
        public void WheelBtn_Up() { _wheelBtn.PostStateMachineEvent("up"); }
        /// <summary>
        /// Posted by StartSpin after the wheel button is disabled and the spin sound is started.
        /// </summary>
        public void WheelBtn_BtnAnim() { _wheelBtn.PostStateMachineEvent("btn_anim"); }
        public void WheelBtn_TransitionToUp() { _wheelBtn.PostStateMachineEvent("transition_to_up"); }
        public void WheelBtn_BtnDis() { _wheelBtn.PostStateMachineEvent("btn_dis"); }
        /// <summary>
        /// The string must match the scene's event exactly, including the space after "wheel_", so
        /// keep it as written unless the scene changes too; SetBuyGoldenSpinState and
        /// SetGoldenSpinState post it.
        /// </summary>
        public void WheelBtn_WheelRefresh() { _wheelBtn.PostStateMachineEvent("wheel_ refresh"); }
        public void WheelBtn_WheelRefreshStatic() { _wheelBtn.PostStateMachineEvent("wheel_ refresh_static"); }
        public void WheelBtn_SoundOff() { _wheelBtn.PostStateMachineEvent("sound_off"); }
        public void WheelBtn_SoundWheelStopOn() { _wheelBtn.PostStateMachineEvent("sound_wheel_stop_on"); }
        public void WheelBtn_SoundWheelStopBigWin() { _wheelBtn.PostStateMachineEvent("sound_wheel_stop_big_win"); }
        public void WheelBtn_HideCircle() { _wheelBtn.PostStateMachineEvent("hide_circle"); }
        /// <summary>
        /// Posted by SetGoldenSpinData before its 900 ms wait, so the circle is shown before the
        /// wedge values change.
        /// </summary>
        public void WheelBtn_ShowCircle() { _wheelBtn.PostStateMachineEvent("show_circle"); }
        /// <summary>
        /// ShowMultiplyingAnimation posts this hide and then the show below, which restarts the
        /// glow, and then the default and golden update circle events.
        /// </summary>
        public void WheelBtn_HideSectorGlow() { _wheelBtn.PostStateMachineEvent("hideSectorGlow"); }
        public void WheelBtn_ShowSectorGlow() { _wheelBtn.PostStateMachineEvent("showSectorGlow"); }
        public void WheelBtn_DimmedSectorGlow() { _wheelBtn.PostStateMachineEvent("dimmedSectorGlow"); }
        public void WheelBtn_WheelIgnites() { _wheelBtn.PostStateMachineEvent("wheel_ignites"); }
        public void WheelBtn_WheelStaticSector0() { _wheelBtn.PostStateMachineEvent("wheel_static_sector0"); }
        public void WheelBtn_WheelStart() { _wheelBtn.PostStateMachineEvent("wheel_start"); }
        /// <summary>
        /// StopAtSector finds states with the ids "wheel_rotate" and "wheel_rotate_1" and waits for
        /// whichever enter action finishes first before it posts a stop event.
        /// </summary>
        public void WheelBtn_WheelRotate() { _wheelBtn.PostStateMachineEvent("wheel_rotate"); }
        public void WheelBtn_WheelRotate1() { _wheelBtn.PostStateMachineEvent("wheel_rotate_1"); }
        /// <summary>
        /// GetStopSectorState builds these names from "wheel_stop_in_sector" plus the sector
        /// number, so sector ids 0 to 14 match these fifteen wrappers; sector 9 gives
        /// "wheel_stop_in_sector9". AddNewBlackWedge sends the same names through
        /// StateMachine.SendEvent.
        /// </summary>
        public void WheelBtn_WheelStopInSector0() { _wheelBtn.PostStateMachineEvent("wheel_stop_in_sector0"); }
        public void WheelBtn_WheelStopInSector1() { _wheelBtn.PostStateMachineEvent("wheel_stop_in_sector1"); }
        public void WheelBtn_WheelStopInSector2() { _wheelBtn.PostStateMachineEvent("wheel_stop_in_sector2"); }
        public void WheelBtn_WheelStopInSector3() { _wheelBtn.PostStateMachineEvent("wheel_stop_in_sector3"); }
        public void WheelBtn_WheelStopInSector4() { _wheelBtn.PostStateMachineEvent("wheel_stop_in_sector4"); }
        public void WheelBtn_WheelStopInSector5() { _wheelBtn.PostStateMachineEvent("wheel_stop_in_sector5"); }
        public void WheelBtn_WheelStopInSector6() { _wheelBtn.PostStateMachineEvent("wheel_stop_in_sector6"); }
        public void WheelBtn_WheelStopInSector7() { _wheelBtn.PostStateMachineEvent("wheel_stop_in_sector7"); }
        public void WheelBtn_WheelStopInSector8() { _wheelBtn.PostStateMachineEvent("wheel_stop_in_sector8"); }
        public void WheelBtn_WheelStopInSector9() { _wheelBtn.PostStateMachineEvent("wheel_stop_in_sector9"); }
        public void WheelBtn_WheelStopInSector10() { _wheelBtn.PostStateMachineEvent("wheel_stop_in_sector10"); }
        public void WheelBtn_WheelStopInSector11() { _wheelBtn.PostStateMachineEvent("wheel_stop_in_sector11"); }
        public void WheelBtn_WheelStopInSector12() { _wheelBtn.PostStateMachineEvent("wheel_stop_in_sector12"); }
        public void WheelBtn_WheelStopInSector13() { _wheelBtn.PostStateMachineEvent("wheel_stop_in_sector13"); }
        public void WheelBtn_WheelStopInSector14() { _wheelBtn.PostStateMachineEvent("wheel_stop_in_sector14"); }
        /// <summary>
        /// Posted by SetBuyGoldenSpinState and SetGoldenSpinState, both before the refresh event.
        /// </summary>
        public void WheelBtn_WheelIgnitesStatic() { _wheelBtn.PostStateMachineEvent("wheel_ignites_static"); }
        /// <summary>
        /// Sector 4 is the only sector with a big-win variant; GetStopSectorState picks it when
        /// TwoWhiteWedgesEnabled is true, so sector 4 then yields this name instead of
        /// "wheel_stop_in_sector4".
        /// </summary>
        public void WheelBtn_WheelStopInSector4BigWin() { _wheelBtn.PostStateMachineEvent("wheel_stop_in_sector4_big_win"); }
        /// <summary>
        /// ShowSpecialWedgesOnMegaBonus posts this or DefaultCircleTwoWhiteWedges, and
        /// ShowSpecialWedgesOnGoldenSpin posts GoldenCircle or GoldenCircleTwoWhiteWedges, each by
        /// TwoWhiteWedgesEnabled; ShowMultiplyingAnimation also posts DefaultCircle.
        /// </summary>
        public void WheelBtn_DefaultCircle() { _wheelBtn.PostStateMachineEvent("default_circle"); }
        public void WheelBtn_GoldenCircle() { _wheelBtn.PostStateMachineEvent("golden_circle"); }
        public void WheelBtn_DefaultCircleBlackWedges() { _wheelBtn.PostStateMachineEvent("default_circle_black_wedges"); }
        public void WheelBtn_DefaultCircleTwoWhiteWedges() { _wheelBtn.PostStateMachineEvent("default_circle_two_white_wedges"); }
        public void WheelBtn_GoldenCircleBlackWedges() { _wheelBtn.PostStateMachineEvent("golden_circle_black_wedges"); }
        public void WheelBtn_GoldenCircleTwoWhiteWedges() { _wheelBtn.PostStateMachineEvent("golden_circle_two_white_wedges"); }
        public void WheelBtn_GoldenUpdateCircle() { _wheelBtn.PostStateMachineEvent("goldenUpdate_circle"); }
        public void WheelBtn_NoSoundHover() { _wheelBtn.PostStateMachineEvent("noSoundHover"); }
        public void WheelBtn_YesSoundHover() { _wheelBtn.PostStateMachineEvent("yesSoundHover"); }

        /// <summary>
        /// From here the events go to the central button; ToGoldenView and SetBuyGoldenSpinState
        /// post SpinEmpty when IsFinalValueInGoldenSpinEnabled is true, and otherwise SpinNowStatic
        /// or Golden.
        /// </summary>
        public void CentralBtn_Initial() { _centralBtn.PostStateMachineEvent("initial"); }
        public void CentralBtn_Default() { _centralBtn.PostStateMachineEvent("default"); }
        public void CentralBtn_Golden() { _centralBtn.PostStateMachineEvent("golden"); }
        public void CentralBtn_DefaultRaundStatic() { _centralBtn.PostStateMachineEvent("default_raund_static"); }
        /// <summary>
        /// Posted by ShowGoldenBonusSpinButton when no golden spin is being bought.
        /// </summary>
        public void CentralBtn_SpinNow() { _centralBtn.PostStateMachineEvent("spin_now"); }
        /// <summary>
        /// Posted by StartSpin only in golden spin mode with final value enabled.
        /// </summary>
        public void CentralBtn_SpinNowDisappear() { _centralBtn.PostStateMachineEvent("spin_now_disappear"); }
        public void CentralBtn_SpinNowStatic() { _centralBtn.PostStateMachineEvent("spin_now_static"); }
        public void CentralBtn_XCommunication() { _centralBtn.PostStateMachineEvent("x_communication"); }
        public void CentralBtn_SpinForGems() { _centralBtn.PostStateMachineEvent("spin_forGems"); }
        /// <summary>
        /// AddNewBlackWedge posts this before the wedge animation and replaces it with
        /// SpinBlackWedge once the adding-wedge animation has finished.
        /// </summary>
        public void CentralBtn_SpinEmpty() { _centralBtn.PostStateMachineEvent("spin_empty"); }
        public void CentralBtn_SpinBlackWedge() { _centralBtn.PostStateMachineEvent("spin_black_wedge"); }

        /// <summary>
        /// ShowGoldenBonusSpinButton posts GoldenAppear or SbAppear when buying a golden spin,
        /// SbAppear when its second argument is true; the static and disappear events of both
        /// groups are not posted from the screen's own methods.
        /// </summary>
        public void CentralBtn_GoldenAppear() { _centralBtn.PostStateMachineEvent("goldenAppear"); }
        public void CentralBtn_GoldenStatic() { _centralBtn.PostStateMachineEvent("goldenStatic"); }
        public void CentralBtn_GoldenDisappear() { _centralBtn.PostStateMachineEvent("goldenDisappear"); }

        public void CentralBtn_SbAppear() { _centralBtn.PostStateMachineEvent("SbAppear"); }
        public void CentralBtn_SbStatic() { _centralBtn.PostStateMachineEvent("SbStatic"); }
        public void CentralBtn_SbDisappear() { _centralBtn.PostStateMachineEvent("SbDisappear"); }
        public void Glint_Default() { _glint.PostStateMachineEvent("default"); }
        /// <summary>
        /// Posted by SetBuyGoldenSpinState and SetGoldenSpinState.
        /// </summary>
        public void Glint_Golden() { _glint.PostStateMachineEvent("golden"); }

        /// <summary>
        /// These two go to the clickable _collectCentralBtn, whose Disabled flag the screen
        /// toggles; its appear, hide and dimmed events go to the separate _collectCentralBtnStates
        /// node below.
        /// </summary>
        public void CollectCentralBtn_Up() { _collectCentralBtn.PostStateMachineEvent("up"); }
        public void CollectCentralBtn_BtnWithoutAnim() { _collectCentralBtn.PostStateMachineEvent("btnWithoutAnim"); }

        /// <summary>
        /// CollectHide is posted by HideCollectButton and, with final value enabled, by
        /// AddNewBlackWedge; CollectAppear by ShowCollectButton after its 1500 ms wait.
        /// </summary>
        public void CollectCentralBtnStates_CollectHide() { _collectCentralBtnStates.PostStateMachineEvent("collectHide"); }
        public void CollectCentralBtnStates_CollectAppear() { _collectCentralBtnStates.PostStateMachineEvent("collectAppear"); }
        public void CollectCentralBtnStates_CollectStatic() { _collectCentralBtnStates.PostStateMachineEvent("collectStatic"); }
        /// <summary>
        /// Posted by DisableButtons only in golden spin mode with final value enabled.
        /// </summary>
        public void CollectCentralBtnStates_CollectDimmed() { _collectCentralBtnStates.PostStateMachineEvent("collectDimmed"); }
        /// <summary>
        /// SetTierInMultiplyingAnimation posts one of these seven per LoyaltyStatus case and none
        /// for any other value.
        /// </summary>
        public void TrsIcons_Bronze() { _trsIcons.PostStateMachineEvent("bronze"); }
        public void TrsIcons_Silver() { _trsIcons.PostStateMachineEvent("silver"); }
        public void TrsIcons_Gold() { _trsIcons.PostStateMachineEvent("gold"); }
        public void TrsIcons_Platinum() { _trsIcons.PostStateMachineEvent("platinum"); }
        public void TrsIcons_Diamond() { _trsIcons.PostStateMachineEvent("diamond"); }
        public void TrsIcons_RoyalDiamond() { _trsIcons.PostStateMachineEvent("royalDiamond"); }
        public void TrsIcons_BlackDiamond() { _trsIcons.PostStateMachineEvent("blackDiamond"); }

        public void Arrow_DefaultRaund() { _arrow.PostStateMachineEvent("default_raund"); }
        /// <summary>
        /// ShowSpinArrow posts this when BlackWedgeMultiplierEnabled is true, along with the black
        /// multiplier text, and DefaultRaund otherwise; it does so only in mega bonus mode.
        /// </summary>
        public void Arrow_DefaultBlack() { _arrow.PostStateMachineEvent("default_black"); }
        public void Arrow_Golden() { _arrow.PostStateMachineEvent("golden"); }
        public void Arrow_GoldenBlack() { _arrow.PostStateMachineEvent("golden_black"); }

        public void CloseBtn_NoSoundHover() { _closeBtn.PostStateMachineEvent("noSoundHover"); }
        public void CloseBtn_YesSoundHover() { _closeBtn.PostStateMachineEvent("yesSoundHover"); }
        /// <summary>
        /// Posted by SetGoldenSpinState; Up2 below is posted by SetBuyGoldenSpinState.
        /// </summary>
        public void CloseBtn_Empty() { _closeBtn.PostStateMachineEvent("empty"); }
        public void CloseBtn_Up() { _closeBtn.PostStateMachineEvent("up"); }
        public void CloseBtn_Up2() { _closeBtn.PostStateMachineEvent("up2"); }

        public void TrsPanel_Empty() { _trsPanel.PostStateMachineEvent("empty"); }
        /// <summary>
        /// Appearance is posted by ApplyTotalRewardsSocialView; disappearance by SwapPanels when
        /// its argument is true and by HidePanelsAsync when _trsEnabled is set, so a swap with both
        /// true posts it twice.
        /// </summary>
        public void TrsPanel_TrsAppearance() { _trsPanel.PostStateMachineEvent("trs_appearance"); }
        public void TrsPanel_TrsDisappearance() { _trsPanel.PostStateMachineEvent("trs_disappearance"); }

        public void BlackDiamondPanel_Default() { _blackDiamondPanel.PostStateMachineEvent("default"); }
        /// <summary>
        /// Posted by ApplyTotalRewardsSocialView only when the SegmentGranuarityPerfomanceTest
        /// segment is enabled.
        /// </summary>
        public void BlackDiamondPanel_ShowBlackDiamond() { _blackDiamondPanel.PostStateMachineEvent("ShowBlackDiamond"); }

        /// <summary>
        /// ApplyTotalRewardsSocialView posts exactly one of the first three: StatusBoost when the
        /// promotion is on, else StatusBigger when the bigger-badge segment is on, else
        /// NoStatusBoost.
        /// </summary>
        public void StatusBadge_NoStatusBoost() { _statusBadge.PostStateMachineEvent("noStatusBoost"); }
        public void StatusBadge_StatusBoost() { _statusBadge.PostStateMachineEvent("statusBoost"); }
        public void StatusBadge_StatusBigger() { _statusBadge.PostStateMachineEvent("statusBigger"); }
        public void StatusBadge_ShowBlackDiamond() { _statusBadge.PostStateMachineEvent("ShowBlackDiamond"); }
        public void StatusBadge_ShowRoyalDiamond() { _statusBadge.PostStateMachineEvent("ShowRoyalDiamond"); }
        public void StatusBadge_ShowDiamond() { _statusBadge.PostStateMachineEvent("ShowDiamond"); }
        public void StatusBadge_ShowPlatinum() { _statusBadge.PostStateMachineEvent("ShowPlatinum"); }
        public void StatusBadge_ShowGold() { _statusBadge.PostStateMachineEvent("ShowGold"); }
        public void StatusBadge_ShowSilver() { _statusBadge.PostStateMachineEvent("ShowSilver"); }
        public void StatusBadge_ShowBronze() { _statusBadge.PostStateMachineEvent("ShowBronze"); }
        /// <summary>
        /// Posted by ApplyTotalRewardsSocialView as the first step of the rewards view.
        /// </summary>
        public void Panel_ResultPanel() { _panel.PostStateMachineEvent("result_panel"); }
        public void Panel_ResultPanelWithoutFB() { _panel.PostStateMachineEvent("result_panel_without_FB"); }
        public void Panel_PurchaseOld() { _panel.PostStateMachineEvent("purchaseOld"); }
        public void Panel_TwoWhiteWedgesMegaBonus() { _panel.PostStateMachineEvent("TwoWhiteWedgesMegaBonus"); }
        public void Panel_Boosted() { _panel.PostStateMachineEvent("Boosted"); }
        public void Panel_BoostedMegaBonus() { _panel.PostStateMachineEvent("Boosted_mega_bonus"); }
        public void Panel_XCommunication() { _panel.PostStateMachineEvent("x_communication"); }
        public void Panel_Purchase() { _panel.PostStateMachineEvent("purchase"); }
        /// <summary>
        /// ShowBlackWedgePanel posts this in mega bonus mode and the golden spin variant otherwise;
        /// ShowBlackWedgeMultiplierPanel chooses BlackWedgeVIPSpecial or BlackWedgeSpecial by
        /// BlackWedgeMultiplierVipEnabled.
        /// </summary>
        public void Panel_BlackWedge() { _panel.PostStateMachineEvent("black_wedge"); }
        public void Panel_BlackWedgeGoldenSpin() { _panel.PostStateMachineEvent("black_wedge_golden_spin"); }
        public void Panel_DoubleWhiteWedgeSpecial() { _panel.PostStateMachineEvent("double_white_wedge_special"); }
        public void Panel_BlackWedgeSpecial() { _panel.PostStateMachineEvent("black_wedge_special"); }
        public void Panel_BlackWedgeVIPSpecial() { _panel.PostStateMachineEvent("black_wedge_VIP_special"); }

        /// <summary>
        /// Each Show event below has a matching FadeOut event; the screen passes a pair to
        /// WithTouchHook, which posts the show, waits for the touch hook task and then posts the
        /// fade-out.
        /// </summary>
        public void ClarificationPanel_HideClarificationPanel() { _clarificationPanel.PostStateMachineEvent("hide_clarification_panel"); }
        public void ClarificationPanel_ShowFriendsBonusFbLucy() { _clarificationPanel.PostStateMachineEvent("ShowFriendsBonusFbLucy"); }
        public void ClarificationPanel_ShowFriendsBonusSa() { _clarificationPanel.PostStateMachineEvent("ShowFriendsBonusSa"); }
        public void ClarificationPanel_ShowFriendsBonusFb() { _clarificationPanel.PostStateMachineEvent("ShowFriendsBonusFb"); }
        public void ClarificationPanel_ShowLucyBonus() { _clarificationPanel.PostStateMachineEvent("ShowLucyBonus"); }
        public void ClarificationPanel_ShowTrs() { _clarificationPanel.PostStateMachineEvent("ShowTrs"); }
        public void ClarificationPanel_ShowTapForMoreCoins() { _clarificationPanel.PostStateMachineEvent("ShowTapForMoreCoins"); }
        /// <summary>
        /// The fade-out events follow the same order as the show events above, so keep the pairs
        /// matched when adding one.
        /// </summary>
        public void ClarificationPanel_ShowFriendsBonusFbLucyFadeOut() { _clarificationPanel.PostStateMachineEvent("ShowFriendsBonusFbLucyFadeOut"); }
        public void ClarificationPanel_ShowFriendsBonusSaFadeOut() { _clarificationPanel.PostStateMachineEvent("ShowFriendsBonusSaFadeOut"); }
        public void ClarificationPanel_ShowFriendsBonusFbFadeOut() { _clarificationPanel.PostStateMachineEvent("ShowFriendsBonusFbFadeOut"); }
        public void ClarificationPanel_ShowLucyBonusFadeOut() { _clarificationPanel.PostStateMachineEvent("ShowLucyBonusFadeOut"); }
        public void ClarificationPanel_ShowTrsFadeOut() { _clarificationPanel.PostStateMachineEvent("ShowTrsFadeOut"); }
        public void ClarificationPanel_ShowTapForMoreCoinsFadeOut() { _clarificationPanel.PostStateMachineEvent("ShowTapForMoreCoinsFadeOut"); }
        /// <summary>
        /// ApplyTotalRewardsSocialView hands _trsContainer, _statusText and _statusBadge to the
        /// rewards customizer instead of calling these tier wrappers.
        /// </summary>
        public void TrsContainer_ShowBlackDiamond() { _trsContainer.PostStateMachineEvent("ShowBlackDiamond"); }
        public void TrsContainer_ShowRoyalDiamond() { _trsContainer.PostStateMachineEvent("ShowRoyalDiamond"); }
        public void TrsContainer_ShowDiamond() { _trsContainer.PostStateMachineEvent("ShowDiamond"); }
        public void TrsContainer_ShowPlatinum() { _trsContainer.PostStateMachineEvent("ShowPlatinum"); }
        public void TrsContainer_ShowGold() { _trsContainer.PostStateMachineEvent("ShowGold"); }
        public void TrsContainer_ShowSilver() { _trsContainer.PostStateMachineEvent("ShowSilver"); }
        public void TrsContainer_ShowBronze() { _trsContainer.PostStateMachineEvent("ShowBronze"); }

        public void CollectWaveAnimation_HideWave() { _collectWaveAnimation.PostStateMachineEvent("HideWave"); }
        public void CollectWaveAnimation_ShowWave() { _collectWaveAnimation.PostStateMachineEvent("ShowWave"); }

        public void ShareChb_NoSoundHover() { _shareChb.PostStateMachineEvent("noSoundHover"); }
        public void ShareChb_YesSoundHover() { _shareChb.PostStateMachineEvent("yesSoundHover"); }
        public void ShareChb_Up() { _shareChb.PostStateMachineEvent("up"); }

        public void StatusText_LucyBonus() { _statusText.PostStateMachineEvent("LucyBonus"); }
        public void StatusText_ShowRoyalDiamond() { _statusText.PostStateMachineEvent("ShowRoyalDiamond"); }
        public void StatusText_ShowDiamond() { _statusText.PostStateMachineEvent("ShowDiamond"); }
        public void StatusText_ShowPlatinum() { _statusText.PostStateMachineEvent("ShowPlatinum"); }
        public void StatusText_ShowGold() { _statusText.PostStateMachineEvent("ShowGold"); }
        public void StatusText_ShowSilver() { _statusText.PostStateMachineEvent("ShowSilver"); }
        public void StatusText_ShowBronze() { _statusText.PostStateMachineEvent("ShowBronze"); }
        public void StatusText_ShowBlackDiamond() { _statusText.PostStateMachineEvent("ShowBlackDiamond"); }

        public void LucyBonusButton_NoSoundHover() { _lucyBonusButton.PostStateMachineEvent("noSoundHover"); }
        public void LucyBonusButton_YesSoundHover() { _lucyBonusButton.PostStateMachineEvent("yesSoundHover"); }
        public void LucyBonusButton_Up() { _lucyBonusButton.PostStateMachineEvent("up"); }

        public void SocialBonusBtn_NoSoundHover() { _socialBonusBtn.PostStateMachineEvent("noSoundHover"); }
        public void SocialBonusBtn_YesSoundHover() { _socialBonusBtn.PostStateMachineEvent("yesSoundHover"); }
        public void SocialBonusBtn_Up() { _socialBonusBtn.PostStateMachineEvent("up"); }

        /// <summary>
        /// SetResultPanelData posts FriendsBonusText when the player has given permission and
        /// MoreCoinsBtn otherwise.
        /// </summary>
        public void TxtBtn_FriendsBonusText() { _txtBtn.PostStateMachineEvent("FriendsBonusText"); }
        public void TxtBtn_MoreCoinsBtn() { _txtBtn.PostStateMachineEvent("MoreCoinsBtn"); }
        /// <summary>
        /// Clicking _moreCoinsBtn raises GiveFriendsPermissionClick; DisableButtons disables it and
        /// UpdateButtonsState enables it again.
        /// </summary>
        public void MoreCoinsBtn_Up() { _moreCoinsBtn.PostStateMachineEvent("up"); }

        public void FrendsBonusBtn_NoSoundHover() { _frendsBonusBtn.PostStateMachineEvent("noSoundHover"); }
        public void FrendsBonusBtn_YesSoundHover() { _frendsBonusBtn.PostStateMachineEvent("yesSoundHover"); }
        public void FrendsBonusBtn_Up() { _frendsBonusBtn.PostStateMachineEvent("up"); }

        /// <summary>
        /// SetFriendsBonusMultiplier shows the promo when the rounded multiplier is above 1 and
        /// hides it otherwise.
        /// </summary>
        public void PromoIndication_HidePromo() { _promoIndication.PostStateMachineEvent("HidePromo"); }
        public void PromoIndication_ShowPromo() { _promoIndication.PostStateMachineEvent("ShowPromo"); }

        /// <summary>
        /// Default is posted by HideBonusBoostedIndication and Show by ShowBonusBoostedIndication.
        /// </summary>
        public void SlotoClubBoostedIndication_Default() { _slotoClubBoostedIndication.PostStateMachineEvent("default"); }
        public void SlotoClubBoostedIndication_Show() { _slotoClubBoostedIndication.PostStateMachineEvent("Show"); }

        public void CollectBtn_NoSoundHover() { _collectBtn.PostStateMachineEvent("noSoundHover"); }
        public void CollectBtn_YesSoundHover() { _collectBtn.PostStateMachineEvent("yesSoundHover"); }
        /// <summary>
        /// Up is posted by SetGoldenSpinState; CoinAnimation by ShowCollectAnimation after all
        /// buttons have been disabled.
        /// </summary>
        public void CollectBtn_Up() { _collectBtn.PostStateMachineEvent("up"); }
        public void CollectBtn_CoinAnimation() { _collectBtn.PostStateMachineEvent("coin_animation"); }

        /// <summary>
        /// NeedToShowBannersOnGoldenSpin shows this element when IsBonanzaActive is true and hides
        /// it otherwise; in restoring mode it posts neither.
        /// </summary>
        public void WWBIndication_HideElement() { _wWBIndication.PostStateMachineEvent("HideElement"); }
        public void WWBIndication_ShowElement() { _wWBIndication.PostStateMachineEvent("ShowElement"); }

        /// <summary>
        /// ShowBannersOnMegaBonus posts the hide event before setting the main state to "empty".
        /// </summary>
        public void GetMoreButtonContainer_HideElement() { _getMoreButtonContainer.PostStateMachineEvent("HideElement"); }
        public void GetMoreButtonContainer_ShowElement() { _getMoreButtonContainer.PostStateMachineEvent("ShowElement"); }

        public void GetMoreBtnCollectAll_NoSoundHover() { _getMoreBtnCollectAll.PostStateMachineEvent("noSoundHover"); }
        public void GetMoreBtnCollectAll_YesSoundHover() { _getMoreBtnCollectAll.PostStateMachineEvent("yesSoundHover"); }
        public void GetMoreBtnCollectAll_Up() { _getMoreBtnCollectAll.PostStateMachineEvent("up"); }

        public void IndicationNew_Default() { _indicationNew.PostStateMachineEvent("default"); }
        public void IndicationNew_ShowNew() { _indicationNew.PostStateMachineEvent("showNew"); }

        public void ExtraBenefitsBoxContainer_ShowExtraBenefitsBox() { _extraBenefitsBoxContainer.PostStateMachineEvent("ShowExtraBenefitsBox"); }
        public void ExtraBenefitsBoxContainer_HideExtraBenefitsBox() { _extraBenefitsBoxContainer.PostStateMachineEvent("HideExtraBenefitsBox"); }
    }
}
