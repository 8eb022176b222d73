/*
 * Drives the tap game popup's round, finish and reward presentation. The constructor wires button
 * clicks and named scene events to this view's events, and the round methods configure the timer
 * and bowl and then run either the premium setup or the "Intro" state. The finish methods store
 * the popup type and SKU data, then register event filters that react when the scene's animations
 * raise named events. The shared field _gameTypePostfix switches state-machine event names from
 * "Freemium" to PremiumRoundId, and _additionalSku and _skuTextData feed the final SKU reward
 * display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Linq.Extras;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SilverLion.Data;
using BRITEVEX.SilverLion.Data.Model;
using BRITEVEX.SilverLion.View.AdditionalResources;
using BRITEVEX.SilverLion.View.Tooltip;

namespace BRITEVEX.SilverLion.View.Game
{
    public partial class SilverLionTapGameView : PopupV3<Unit>, ISilverLionTapsGameView, IPresenterView, ISilverLionTapsRewardView, ISilverLionViewNotifier,
        ISilverLionTapsGameTransitionView, ISilverLionTapGameRoarView, ISilverLionTapGameTooltipView
    {
        //Constructors
        public SilverLionTapGameView(ContainerNode rootNode, IHierarchicContentManager contentManager, IPluralTextResolver pluralTextResolver)
            : base(rootNode, contentManager)
        {
            _pluralTextResolver = pluralTextResolver;

            _inGameState = _silverlion.StateMachine.FindStateById(InGameFreemiumStateId);

            _btn_hit.Clicked += OnTapClicked;
            _btn_info.Clicked += OnButtonInfoClicked;
            _collectBtn.Clicked += OnCollectClicked;
            _buyBtn.Clicked += OnPurchaseClicked;
            _closeBtn.Clicked += OnCloseClicked;
            SubscribeTooltipRequests();
            _btn_info.Disabled = true;

            _txt_to_start.TextRenderer.Text = TxtStartText;

            // Particle nodes whose ids match the pattern are gathered into queues that
            // ShowGemsParticles and ShowCoinParticles pass to OnShowCoinGemsParticle.
            _gemsParticleQueue = GetCreatedParticlesQueueByPattern("CoinsGemsParticle_{0}");
            _coinsParticleQueue = GetCreatedParticlesQueueByPattern("CoinsParticle_{0}");

            var bigCoins = _silverlion.GetAllChildByPattern<ControlNode>("big_coin_{0}");

            // Each big coin raises BigCoinShown when it emits "animationDoneBigCoin". The lambda
            // reads the event field at call time, so handlers subscribed after construction are
            // still reached.
            foreach (var bigCoin in bigCoins)
            {
                bigCoin.EventFilters.Add(new EventFilterByEventName("animationDoneBigCoin",
                    () => BigCoinShown()));

                // Coins are queued in the order found, and ShowBigCoinAnimations cycles through
                // them in that order.
                _bigCoinsQueue.Enqueue(bigCoin);
            }
            _silverlion.EventFilters.Add(new EventFilterByEventName("ShowInnerCircle", ()=> OnShowVipBenefitBadge()));
            _txt_progress_saved.EventFilters.Add(new EventFilterByEventName("ShowBuyBtn", OnShowBuyBtnEvent));
        }
        /// <summary>
        /// Clearing every filter on _txt_progress_saved after the first "ShowBuyBtn" event means
        /// later events from that node do nothing, so the buy button show runs once.
        /// </summary>
        private void OnShowBuyBtnEvent()
        {
            ShowBuyBtn();
            _txt_progress_saved.EventFilters.Clear();
        }

        /// <summary>
        /// Events start with empty handlers so they can be raised without a null check.
        /// </summary>
        public event Action OnTap = () => { };
        public event Action Disposing = () => { };

        private void OnTapClicked()
        {
            OnTap();
        }

        /// <summary>
        /// The empty override stops the base back-button handling, so back has no effect on this
        /// popup.
        /// </summary>
        protected override void OnBackButton()
        {

        }

        public event Action OnIntroAnimationFinished = () => { };

        public event Action OnInfoButtonClicked = () => { };

        /// <summary>
        /// The timer text and the timer progress maximum both start at gameTime, and the bowl
        /// maximum is maxBowlProgressSize. A premium round returns before "Intro" and promoAction.
        /// PreparePremiumRound is not awaited, so the returned task finishes while the premium
        /// intro is still playing. Its end is signalled through OnIntroAnimationFinished.
        /// </summary>
        public async Task StartRound(int gameTime, int additionalPromoRoundTime, int maxBowlProgressSize, bool isPremiumRound, Action promoAction)
        {
            _txt_timer.TextRenderer.Text = gameTime.ToString();
            _progress.Numeric.Max = gameTime;
            _progressBar.Numeric.Max = maxBowlProgressSize;

            Item_1SKU_anim_Show();

            if (isPremiumRound)
            {
                PreparePremiumRound();
                return;
            }

            // promoAction runs only after the "Intro" state event completes, and only for
            // non-premium rounds.
            await _silverlion.PostStateMachineEventAsync("Intro");

            promoAction?.Invoke();
        }

        public event Action BigCoinShown = () => { };
        public event Action ReadyForSetJackpot = () => { };
        public event Action OnShowVipBenefitBadge = () => { };
        public event Action OnHideVipBenefitBadge = () => { };
        private readonly Queue<ControlNode> _bigCoinsQueue = new Queue<ControlNode>();
        /// <summary>
        /// This suffix is appended to state event names such as "win_", "idle_…_repeat", WinStateId
        /// and OutStatePattern. It stays "Freemium" until PreparePremiumRound or ShowTransition
        /// sets it to PremiumRoundId.
        /// </summary>
        private string _gameTypePostfix = "Freemium";

        public event Action<int> OnTooltipShowRequested = (a) => { };

        private readonly GameTimer _tooltipTimer = new GameTimer(2000f, GameTimer.TimerMode.Once);

        /// <summary>
        /// Hides the start hints and tooltips and keeps the hit button disabled for
        /// IntroAnimationDelay. It then clears any girls animation and re-enables tapping.
        /// </summary>
        public async Task ShowPrepareToStartAnim()
        {
            OnHideVipBenefitBadge();
            OpenStatuesMouth();
            _tap_to_start.Play();
            _txt_to_start.Visible = false;
            _btn_info.Visible = false;
            _btn_hit.Disabled = true;
            Timer_Show();
            HideAllTooltips();
            PromoTooltip_Hide();
            Btn_anim_Anim();

            await GameTimer.Wait(IntroAnimationDelay, FramePulse);

            Item_1SKU_anim_Default();

            if (!_girlsAnimationHolder.Children.IsNullOrEmpty())
            {
                _girlsAnimationHolder.RemoveAllChildren(ComponentRemoveMode.Delete);
            }

            // The freemium background plays only when the round has not switched to the premium
            // postfix.
            if (_gameTypePostfix != PremiumRoundId)
            {
                _bg_Freemium.Play();
            }

            _btn_hit.Disabled = false;
        }

        public void SetTimeLeft(int secondsLeft)
        {
            _txt_timer.TextRenderer.Text = secondsLeft.ToString();
        }

        public void UpdateWinCounters(double currentCoins, double currentGems)
        {
            _txt_coins.TextRenderer.Text = currentCoins.ToCommaSeparatedString();
            _txt_gems.TextRenderer.Text = currentGems.ToCommaSeparatedString();
        }

        /// <summary>
        /// async void, so callers cannot await it. The basket switches to the coins-and-gems look
        /// after a 2200 wait on FramePulse.
        /// </summary>
        public async void AddGemsIndicationToProgressBar()
        {
            await GameTimer.Wait(2200, FramePulse);
            Basket_CoinsGems();
        }


        public void UpdateTimerProgress(double progress)
        {
            _progress.Numeric.Value = (float)progress;
        }

        /// <summary>
        /// The animation counts to a long, which drops any fraction, so the text is rewritten from
        /// the double afterwards. For example, finalAmount 900 and delta 100 count up to 1000 and
        /// end showing 1000 in comma-separated form.
        /// </summary>
        public async Task ShowJackpotCountingAnimations(double delta, double finalAmount)
        {
            ShowFinalSkuRewards();
            await _txt_coins.AnimateDigitValueAsync((long)(finalAmount + delta), 500);
            _txt_coins.TextRenderer.Text = (finalAmount + delta).ToCommaSeparatedString();
        }

        public void SetNameToCongratulationPopup(string userName)
        {
            _txt_name.TextRenderer.Text = userName;
        }

        /// <summary>
        /// The filters are registered before Silverlion_Finish starts the finish animation, so the
        /// "ReadyFoRevards" and "showCongratulationPopups" events it raises are caught. The popup
        /// here gets a jackpot of 0.
        /// </summary>
        public async Task ShowFinishAnimations(double coins, double gems, Dictionary<int, AbstractNode> additionalSku, SilverLionTapGameFinalPopupType finalPopupType)
        {
            _finalPopupType = finalPopupType;
            _additionalSku = additionalSku;

            await ShowPrepareFinalAnimation(coins, gems);

            _silverlion.EventFilters.Add(new EventFilterByEventName("ReadyFoRevards", ShowFinalSkuRewards));
            _showCongratulationPopupsEventName = new EventFilterByEventName("showCongratulationPopups",
                () => ShowCustomFinishPopup(coins, 0));
            _silverlion.EventFilters.Add(_showCongratulationPopupsEventName);
            Silverlion_Finish();
        }

        /// <summary>
        /// Unlike ShowFinishAnimations, this does not store additionalSku, so ShowFinalSkuRewards
        /// uses whatever UpdateSkuReward or an earlier finish call stored.
        /// </summary>
        public async Task ShowFinishWithJackpotAnimations(double coins, double gems, double jackpot, Dictionary<int, AbstractNode> additionalSku, SilverLionTapGameFinalPopupType finalPopupType)
        {
            _finalPopupType = finalPopupType;

            await ShowPrepareFinalAnimation(coins, gems);

            _jp_panel.EventFilters.Add(new EventFilterByEventName("readyToUpdateJp", () =>
            {
                ReadyForSetJackpot();
            }));
            _showCongratulationPopupsEventName = new EventFilterByEventName("showCongratulationPopups",
                () => ShowCustomFinishPopup(coins, jackpot));
            _silverlion.EventFilters.Add(_showCongratulationPopupsEventName);
            _txt_jp.TextRenderer.Text = jackpot.ToCommaSeparatedString();
            Item_1SKU_anim_Show();

            // Only keys 0 and 2 choose the panel animation, and key 1 is ignored. For example, {0,
            // 1} plays WinSKU0, {2} plays WinSKU1 and {1} plays WinJp.
            if (additionalSku.ContainsKey(0) && additionalSku.ContainsKey(2))
            {
                Jp_panel_WinAllJp();
            }
            else if (additionalSku.ContainsKey(0))
            {
                Jp_panel_WinSKU0();
            }
            else if (additionalSku.ContainsKey(2))
            {
                Jp_panel_WinSKU1();
            }
            else
            {
                Jp_panel_WinJp();
            }

        }

        /// <summary>
        /// Round-robin: the front coin is shown and then re-queued at the back, so with three coins
        /// successive calls use coins 1, 2, 3, 1 and so on. Queue.Dequeue throws if no "big_coin_"
        /// nodes were found.
        /// </summary>
        public void ShowBigCoinAnimations(double bigCoinAmount)
        {
            var bigCoin = _bigCoinsQueue.Dequeue();
            bigCoin.FindById<BitmapTextNode>("txt_coinsFly").TextRenderer.Text = bigCoinAmount.ToCommaSeparatedString();
            bigCoin.PostStateMachineEvent(ShowStateId);
            _bigCoinsQueue.Enqueue(bigCoin);
        }

        public void ShowGemsParticles()
        {
            _gems_sound.Play();
            OnShowCoinGemsParticle(_gemsParticleQueue);
        }

        public void ShowCoinParticles()
        {
            _coins_sound.Play();
            OnShowCoinGemsParticle(_coinsParticleQueue);
        }

        public void ShowShadow()
        {
            Shadow_Anim();
        }

        public void HideShadow()
        {
            Shadow_Hide();
        }

        public void CloseView()
        {
            DoClose(Unit.Nothing);
        }

        /// <summary>
        /// Each key names a jackpot item and its list names the tiles to hide. For example, {3: [1,
        /// 4]} hides tiles JpItemTileIdPattern+"1" and +"4" inside item JpItemIdPattern+"3".
        /// </summary>
        public void InitTiles(Dictionary<int, List<int>> openedTiles)
        {
            foreach (KeyValuePair<int, List<int>> itemEquation in openedTiles)
            {
                ContainerNode jpItem =
                    _jp_panel.FindById<ContainerNode>(string.Format("{0}{1}", JpItemIdPattern,
                        itemEquation.Key));
                foreach (int tileId in itemEquation.Value)
                {
                    jpItem.FindById<ControlNode>(string.Format(
                        "{0}{1}", JpItemTileIdPattern, tileId)).Visible = false;
                }
            }
        }

        public void InitStartRoundValue(double startValue)
        {
            _txt_jp.ChangeText(startValue);
        }

        public async Task UpdatePremiumRoundValue(double startValue)
        {
            Item_1SKU_anim_Show();
            // The value is truncated to a long for the counting animation.
            await _txt_jp.AnimateDigitValueAsync((long)startValue, 700);
        }

        public void PlayTileWinAnim(SilverLionRoarWinData winData)
        {
            // If the item or the tile is missing, the null-conditionals skip the tile's win state,
            // but Jp_panel_Win still plays.
            ControlNode win = _jp_panel.FindById(string.Format("{0}{1}", JpItemIdPattern, winData.SphereId))?.FindById<ControlNode>(
                string.Format("{0}{1}", JpItemTileIdPattern, winData.WinTile));

            win?.PostStateMachineEvent(WinStateId + _gameTypePostfix);
            Jp_panel_Win();
        }

        public void PlayCentralItemWinAnimation()
        {
            Jp_panel_WinCentralFinish();
            PlayShakeBgAnim();
        }

        public void PlaySkuWinAnim(string sphereId)
        {
            // sphereId is appended to JpItemIdPattern as is, with no formatting.
            ControlNode sku = _jp_panel.FindById(JpItemIdPattern + sphereId)?.FindById<ControlNode>(JpSkuItemId);
            sku?.PostStateMachineEvent(JpSkuItemWinStateId);
        }

        /// <summary>
        /// Looks up the sound "broken_{id}_sound". A missing sound only breaks into an attached
        /// debugger and is otherwise silently skipped.
        /// </summary>
        public void PlayTileBrokenSound(int tileSoundId)
        {
            SoundNode tileSbroken = _sceneObject.FindById<SoundNode>(string.Format("broken_{0}_sound", tileSoundId));
            if (tileSbroken != null)
            {
                tileSbroken.Play();
                return;
            }

            if (System.Diagnostics.Debugger.IsAttached)
            {
                System.Diagnostics.Debugger.Break();
            }
        }

        private async Task ShowCustomFinishPopup(double coins, double jackpot)
        {
            // The filter removes itself first, so a repeated "showCongratulationPopups" event
            // cannot show the popup again.
            _silverlion.EventFilters.Remove(_showCongratulationPopupsEventName);
            switch (_finalPopupType)
            {
                case SilverLionTapGameFinalPopupType.MaxCap:
                    HideLionAnimation();
                    Txt_popups_Max();
                    break;
                // MinCap counts coins up to coins + jackpot and then writes the exact double. Any
                // type other than MaxCap and MinCap gets the congratulations text.
                case SilverLionTapGameFinalPopupType.MinCap:
                    {
                        HideLionAnimation();
                        Txt_popups_Min();
                        await _txt_coins.AnimateDigitValueAsync((long)(coins + jackpot), 1000);
                        _txt_coins.TextRenderer.Text = (coins + jackpot).ToCommaSeparatedString();
                        break;
                    }
                default:
                    Txt_popups_Congratulations();
                    break;
            }
        }

        /// <summary>
        /// Clears all background event filters, hides the glow and sends the lion to its out state
        /// for the current postfix.
        /// </summary>
        private void HideLionAnimation()
        {
            _bg_anim.EventFilters.Clear();
            _hide_glou.Hidden = true;
            _lion.PostStateMachineEvent(OutStatePattern + _gameTypePostfix);
        }


        /// <summary>
        /// The postfix is set first so every state name built afterwards uses the premium variant.
        /// Tapping stays disabled until the lion's "in_Premium" state completes and the premium
        /// visuals are in place. OnIntroAnimationFinished is raised last.
        /// </summary>
        private async Task PreparePremiumRound()
        {
            _gameTypePostfix = PremiumRoundId;
            _btn_hit.Disabled = true;
            Jp_panel_Static();
            Jp_lightning_Default();
            Item_0SKU_anim_Default();
            Item_2SKU_anim_Default();
            Silverlion_IntroPremium();
            Btn_hit_UpPremium();
            Btn_container_Show();
            Bg_btn_anim_ShowPremium();
            Btn_anim_Lightning();
            ChangeRewardAnimDrawOrder(15);
            _txt_to_start.TextLineRenderer.Text = TxtStartText;
            _txt_to_start.Visible = true;
            await _lion.PostStateMachineEventAsync("in_Premium");
            Lion_IdlePremiumRepeat();
            _bg_premium_sound.Play();
            Timer_Default();
            _progressBar.Numeric.Value = 0f;
            _title_container.Visible = false;
            _jp_panel.Visible = true;
            Basket_Coins();
            _collectBtn.Disabled = false;
            _btn_hit.Disabled = false;
            OnIntroAnimationFinished();
        }

        private void PlayShakeBgAnim()
        {
            // Enumerable.First throws if _bg_anim has no children. A background added by
            // StartPremiumBgIntroAnim shakes itself, and any other background uses the default
            // shake.
            SilverLionTapGamePremiumBgView currentBg = _bg_anim.Children.First() as SilverLionTapGamePremiumBgView;

            if (currentBg != null)
            {
                currentBg.Bg_container_Shake();
                return;
            }

            Bg_anim_Shake();
        }

        /// <summary>
        /// The lion loops idle, then waits for the win state to finish, then returns to idle. For a
        /// freemium round this posts "idle_Freemium_repeat" and "win_Freemium".
        /// </summary>
        public async Task PlayRoarAnimation()
        {
            _lion.PostStateMachineEvent("idle_" + _gameTypePostfix + "_repeat");
            _roar_sound.Play();
            Jp_lightning_Anim();
            await _lion.PostStateMachineEventAsync("win_" + _gameTypePostfix);
            _lion.PostStateMachineEvent("idle_" + _gameTypePostfix + "_repeat");
        }

        /// <summary>
        /// The tile's state name is StaticStateId followed by the given type. A missing tile is
        /// skipped.
        /// </summary>
        public void SetTileType(int itemId, int tileId, string type)
        {
            ControlNode tile = FindJpPanelTileNode(itemId, tileId);
            tile?.PostStateMachineEvent(StaticStateId + type);
        }

        public void HideTile(int itemId, int tileId)
        {
            ControlNode tile = FindJpPanelTileNode(itemId, tileId);
            tile?.PostStateMachineEvent(HideStateId);
        }

        /// <summary>
        /// Stores the SKU nodes and star text for ShowFinalSkuRewards and resets every star and
        /// reward animation, removing the current icons.
        /// </summary>
        public void UpdateSkuReward(Dictionary<int, AbstractNode> additionalSku,
            Dictionary<int, string> skuTextData)
        {
            _additionalSku = additionalSku;
            _skuTextData = skuTextData;
            ClearSkuRewards();
        }

        /// <summary>
        /// The star state is picked from the text length, so "abc" posts "star_3". Null or empty
        /// text leaves the star as it was.
        /// </summary>
        public void SetLeftSku(AbstractNode skuNode, string text)
        {
            SetRewardToHolder(skuNode, _sKU_animSKU_left);

            if (!text.IsNullOrEmpty())
            {
                _item_0SKU_animstar.PostStateMachineEvent(string.Format("star_{0}", text.Length));
            }
        }

        public void SetRightSku(AbstractNode skuNode, string text)
        {
            SetRewardToHolder(skuNode, _sKU_animSKU_right);

            if (!text.IsNullOrEmpty())
            {
                _item_2SKU_animstar.PostStateMachineEvent(string.Format("star_{0}", text.Length));
            }
        }

        public void SetCenterSku(AbstractNode skuNode, string text)
        {
            SetRewardToHolder(skuNode, _sKU_animSKU_center);

            if (!text.IsNullOrEmpty())
            {
                _item_1SKU_animstar.PostStateMachineEvent(string.Format("star_{0}", text.Length));
            }
        }

        private void ClearSkuRewards()
        {
            SKU_revard_rightstar_Default();
            SKU_revard_leftstar_Default();
            SKU_revard_centerstar_Default();
            SKU_revard_left_Default();
            SKU_revard_center_Default();
            SKU_revard_right_Default();
            RemoveSkuIconsFromView();
            Item_0SKU_animstar_Default();
            Item_1SKU_animstar_Default();
            Item_2SKU_animstar_Default();
        }

        /// <summary>
        /// Only entries 0 and 2 are read, and a dictionary missing either key throws
        /// KeyNotFoundException.
        /// </summary>
        public void AddSkuDescriptionText(Dictionary<int, string> skuDescriptionTextData)
        {
            _item_0SKU_animtxt_sku.TextRenderer.Text = skuDescriptionTextData[0];
            _item_2SKU_animtxt_sku.TextRenderer.Text = skuDescriptionTextData[2];
        }

        /// <summary>
        /// Indexes 0, 1 and 2 map to left, center and right. Each tuple holds the win animation,
        /// the holder the SKU sits in during the round, and its final holder.
        /// </summary>
        private void ShowFinalSkuRewards()
        {
            ShowFinalRewardByIndexSku(0, new Tuple<Action, ContainerNode, ContainerNode>(SKU_revard_left_WinAnim, _sKU_animSKU_left, _sKU_left), _sKU_revard_leftstar);
            ShowFinalRewardByIndexSku(1, new Tuple<Action, ContainerNode, ContainerNode>(SKU_revard_center_WinAnim, _sKU_animSKU_center, _sKU_center), _sKU_revard_centerstar);
            ShowFinalRewardByIndexSku(2, new Tuple<Action, ContainerNode, ContainerNode>(SKU_revard_right_WinAnim, _sKU_animSKU_right, _sKU_right), _sKU_revard_rightstar);
        }

        /// <summary>
        /// Does nothing when no SKU dictionary or entry exists for the index. Otherwise it moves
        /// the SKU node from its round holder to the final holder, sets the star count from
        /// _skuTextData and then plays the win animation.
        /// </summary>
        private void ShowFinalRewardByIndexSku(int index, Tuple<Action, ContainerNode, ContainerNode> skuContainers, ControlNode skuStarNode)
        {
            if (_additionalSku == null) return;

            _additionalSku.TryGetValue(index, out AbstractNode sku);

            if (sku == null) return;

            // The node is detached with Scene mode rather than disposed, so it can be re-added to
            // the final holder.
            skuContainers.Item2.RemoveChild(sku, ComponentRemoveMode.Scene);
            SetRewardToHolder(sku, skuContainers.Item3);

            if (_skuTextData.ContainsKey(index))
            {
                skuStarNode.PostStateMachineEvent(string.Format("star_{0}", _skuTextData[index].Length));
            }

            skuContainers.Item1();
        }

        /// <summary>
        /// Existing holder children are disposed even if the SKU then has no TransformModel, in
        /// which case the holder is left empty. The scale is the holder's height divided by the
        /// SKU's height: a holder of height 100 and a SKU of height 50 give a factor of 2 applied
        /// to the holder's scale.
        /// </summary>
        private static void SetRewardToHolder(AbstractNode sku, ContainerNode holder)
        {
            holder.RemoveAllChildren(ComponentRemoveMode.Dispose);

            var scaleConvertFactor = (float)holder.BoundingRect.Height / sku.BoundingRect.Height;

            if (sku.TransformModel == null) return;

            sku.TransformModel.Scale = holder.TransformModel.Scale * scaleConvertFactor;
            holder.AddChild(sku);
        }

        public void UpdateBowlProgress(double progress)
        {
            _progressBar.Numeric.Value = (float)progress;
        }

        /// <summary>
        /// Switches the view to premium mode for the freemium-to-premium transition and finishes
        /// when the transition timer's "start" state completes.
        /// </summary>
        public async Task ShowTransition()
        {
            Silverlion_Transition();
            Txt_popups_Default();
            _hide_glou.Hidden = false;
            Lion_Default();
            _bg_premium_sound.Play();
            _gameTypePostfix = PremiumRoundId;
            Jp_panel_Static();
            Btn_hit_UpPremium();
            Timer_Default();
            Item_0SKU_anim_SkuTransition();
            Item_2SKU_anim_SkuTransition();
            ChangeRewardAnimDrawOrder(20);
            await _transitionTimer.PostStateMachineEventAsync("start");
        }

        public void ShowBuyBtn()
        {
            BuyBtn_animation_Show();
        }

        /// <summary>
        /// The close button is left enabled but hidden, while the buy button is both hidden and
        /// disabled.
        /// </summary>
        public void HideItemsUnderConfirmBuyDialogue()
        {
            Txt_progress_saved_Default();
            ExtraBenefitsHolder.Hidden = true;
            _closeBtn.Disabled = false;
            _closeBtn.Visible = false;
            _buyBtn.Visible = false;
            _buyBtn.Disabled = true;
            _jp_panel.Visible = false;
            _bigger_prizes_title.Visible = false;
            _continue_title.Visible = false;
            Item_0SKU_anim_Default();
            Item_2SKU_anim_Default();
        }

        public void SetPurchaseText(string text)
        {
            // The price label wraps the text in TxtForText, and the benefits label shows it
            // unchanged.
            _txt_price.TextRenderer.Text = string.Format(TxtForText, text);
            _txt_price_benefits.TextRenderer.Text = text;
        }

        /// <summary>
        /// The previous background is deleted before the new one is added, so it becomes the single
        /// child that PlayShakeBgAnim finds.
        /// </summary>
        public void StartPremiumBgIntroAnim(SilverLionTapGamePremiumBgView premiumBg)
        {
            _bg_anim.RemoveAllChildren(ComponentRemoveMode.Delete);
            _bg_anim.AddChild(premiumBg);
            premiumBg.StartIntroAnim();
        }

        public void ShowPremiumRoundOnUsAnimation()
        {
            // The handler is detached before the button is disposed, so no click handler stays
            // attached to the removed node.
            _closeBtn.Clicked -= OnCloseClicked;
            ((ContainerNode)_closeBtn.Parent).RemoveChild(_closeBtn, ComponentRemoveMode.Dispose);
            _txt_price.TextRenderer.Text = TxtRoundOnUsText;
        }

        public void SetBenefitButtonOn()
        {
            BuyBtn_UpBenefits();
        }

        /// <summary>
        /// Buy and close are locked and unlocked together, and each change is logged.
        /// </summary>
        public void LockBuyButtonsDuringPayment(bool isLocked)
        {
            _buyBtn.Disabled = isLocked;
            _closeBtn.Disabled = isLocked;
            Log.Log(default(XLog.LogLevel), $"Buy/Close button is locked: {isLocked}", null);
        }

        public void SetReadyToResumeGame()
        {
            // The draw order rises by 2 on every call, so two calls raise it by 4.
            _shadow.DrawOrder += 2;
            Timer_Default();
            Shadow_Anim();
            _txt_to_start.TextLineRenderer.Text = TxtContinueText;
            _txt_to_start.Visible = true;
        }

        public ContainerNode GirlsAnimationHolder => _girlsAnimationHolder;
        public ContainerNode TransitionLogoAnimationHolder => _logoAnimationHolder;
        public ContainerNode BackgroundHolder => _bg_anim;
        public event Action<ContainerNode> OnCoinsReceive = (a) => { };
        public event Action BuyButtonClicked = () => { };
        public event Action CloseButtonClicked = () => { };
        public ContainerNode ExtraBenefitsHolder => _extraBenefitsBox;
    }
}
