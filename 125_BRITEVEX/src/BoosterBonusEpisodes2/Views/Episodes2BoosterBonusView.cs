/*
 * Drives a booster-bonus popup scene made of intro, selection, reward, question and no-coins
 * panels, each a scene node whose state machine is switched by string events. SetData stores the
 * round's two reward DTOs and derives the spin counts, and OnInitialize then wires the buttons and
 * calls StartGame. StartGame shows the intro when the round id is 0; otherwise it fills the
 * selection panel and plays its show sequence. Button handlers raise public events for the owner
 * and also switch panels themselves, and the owner answers with ShowRewardPopup,
 * ShowNotEnoughCoinsPopup or SetActiveControls. InitializeComponents resolves every node by id,
 * and the many small public methods each post one fixed event to one node.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;
using SF.Common.UI;
using BRITEVEX.BoosterBonusEpisodes2.BonusGameContainer.Models;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;

namespace BRITEVEX.BoosterBonusEpisodes2.Views
{
    [SceneResource("BoosterBonus/HighLifeDiamonds_0/scene.object")]
    public class Episodes2BoosterBonusView : Episodes2BoosterBonusViewPopupBase
    {
        /// <summary>
        /// Base reward for the round, shown in the selection panel; its SpinLimit is the starting
        /// spin count and its BoosterId and BoosterValue pick the booster and wild states.
        /// </summary>
        private Episodes2BoosterRewardDto _boosterReward;
        /// <summary>
        /// Upgraded reward; its SpinLimit minus the base SpinLimit gives the extra spins, its
        /// BoosterValue becomes the wild count on the reward screen, and its TotalBet fills the bet
        /// text.
        /// </summary>
        private Episodes2BoosterRewardDto _boosterGemsReward;
        /// <summary>
        /// Zero means the round has no booster data yet, so StartGame shows the intro instead of
        /// the selection panel; SetData skips all derived values in that case.
        /// </summary>
        private int _roundId;
        
        /// <summary>
        /// The derived values below are set only by SetData with a positive round id; otherwise
        /// they keep whatever they held before, which is zero or the enum default on a new
        /// instance.
        /// </summary>
        private int _initialSpinsAmount;
        /// <summary>
        /// Initial plus added spins, which is simply the upgraded SpinLimit cast to int: base 10
        /// and upgraded 15 give 15.
        /// </summary>
        private int _updgradedSpinsAmount;
        private int _wildsAmount;
        /// <summary>
        /// Can be negative when the upgraded SpinLimit is lower than the base one; StartGame clamps
        /// it to 0 only for display on the store button.
        /// </summary>
        private int _addedSpinsAmount;
        private double _gemsAmount;
        private Episodes2BoosterType _boosterType;
        
        /// <summary>
        /// Public scene nodes assigned in InitializeComponents by id lookup; they stay null until
        /// that runs, so any method that touches them needs the scene initialized first.
        /// </summary>
        public Monosyne.Scene.V3.ControlNode _intro;
        public Monosyne.Scene.V3.ControlNode _selection;
        public Monosyne.Scene.V3.ControlNode _reward;
        public Monosyne.Scene.V3.ControlNode _question;
        public Monosyne.Scene.V3.ControlNode _noCoins;
        public Monosyne.Scene.V3.ControlNode _soundMaster;
        public Monosyne.Scene.V3.ControlNode _counter_sound;
        public ButtonNode _btn_intro;
        public Monosyne.Scene.V3.RenderTargetNode _parcelAdd;
        public Monosyne.Scene.V3.BitmapTextNode _amount_bet;
        public ButtonNode _btn_back;
        public ButtonNode _btn_play;
        public ButtonNode _btn_store;
        public Monosyne.Scene.V3.ControlNode _boostersContainer;
        public Monosyne.Scene.V3.ControlNode _rewardsContainer;
        public ButtonNode _btn_yes;
        public ButtonNode _btn_no;
        public Monosyne.Scene.V3.BitmapTextNode _amount_noCoins;
        public Monosyne.Scene.V3.BitmapTextNode _amount_noCoins_Spins;
        public ButtonNode _btn_back_noCoins;
        public Monosyne.Scene.V3.RenderTargetNode _introRaysAdd;
        public Monosyne.Scene.V3.RenderTargetNode _selectionRaysAdd;
        public Monosyne.Scene.V3.BitmapTextNode _amount_gems;
        public Monosyne.Scene.V3.BitmapTextNode _amount_spins_btn;
        public Monosyne.Scene.V3.BitmapTextNode _amount_spins;
        public Monosyne.Scene.V3.BitmapTextNode _amount_wilds;
        public Monosyne.Scene.V3.ControlNode _wildsContainer;
        public Monosyne.Scene.V3.ControlNode _symbolsContainer;
        public Monosyne.Scene.V3.BitmapTextNode _amount_multiplier;
        public Monosyne.Scene.V3.BitmapTextNode _amount_wilds_reward;
        public Monosyne.Scene.V3.BitmapTextNode _amount_spins_reward;
        public Monosyne.Scene.V3.ControlNode _reward_wildsContainer;
        public Monosyne.Scene.V3.ControlNode _reward_symbolsContainer;
        public Monosyne.Scene.V3.BitmapTextNode _reward_amount_multiplier;
        public Monosyne.Scene.V3.ControlNode _btn_playSweepAnim;
        public Monosyne.Scene.V3.ControlNode _btn_storeSweepAnim;
        public Monosyne.Scene.V3.ControlNode _btn_yesSweepAnim;
        public Monosyne.Scene.V3.ControlNode _btn_noSweepAnim;
        public Monosyne.Scene.V3.ControlNode _btn_back_noCoinsSweepAnim;
        
        /// <summary>
        /// Every event starts with an empty handler, so invoking it from a click handler works even
        /// when the owner has not subscribed.
        /// </summary>
        public event Action ParcelClicked = () => { };
        public event Action MissOutClicked = () => { };
        public event Action TakeItClicked = () => { };
        public event Action StoreUpgradeClicked = () => { };
        public event Action YesIWillMissOutClicked = () => { };
        public event Action NoIWillMissOutClicked = () => { };
        public event Action BackButtonClicked = () => { };

        /// <summary>
        /// Shared formatter for the bet text and the animated spin counter.
        /// </summary>
        private readonly IValueFormatter _numberShortFormatter = new NumberShortFormatter(1);

        public Episodes2BoosterBonusView(Monosyne.Scene.V3.ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }
        
        protected override void OnInitialize()
        {
            // The base initialization comes first, before the handlers are attached to the button
            // nodes.
            base.OnInitialize();
            
            // Handlers are attached before StartGame so the first panel it shows is already
            // clickable.
            SetClickHandlers();
            // StartGame reads the fields SetData fills, so SetData must have run before
            // initialization for the selection panel to appear; if it has not, the round id is
            // still 0 and the intro is shown.
            StartGame();
        }

        /// <summary>
        /// Each button raises its event first and then switches panels locally; play and store only
        /// raise events, leaving the panel change to the owner.
        /// </summary>
        private void SetClickHandlers()
        {
            _btn_intro.Clicked += () =>
            {
                // Opening the parcel only hides the intro here; the owner is expected to react to
                // ParcelClicked.
                ParcelClicked();
                Intro_Hide();
            };

            _btn_back.Clicked += () =>
            {
                // Declining the offer does not close the popup: it swaps the selection panel for
                // the confirmation question.
                MissOutClicked();
                Selection_Hide();
                Question_Show();
            };

            _btn_play.Clicked += () =>
            {
                TakeItClicked();
            };
            
            _btn_store.Clicked += () =>
            {
                StoreUpgradeClicked();
            };

            // Answering no returns from the question to the selection panel.
            _btn_no.Clicked += () =>
            {
                NoIWillMissOutClicked();
                Question_Hide();
                Selection_Show();
            };

            // Answering yes hides the question and shows nothing else; what follows is up to
            // YesIWillMissOutClicked subscribers.
            _btn_yes.Clicked += () =>
            {
                YesIWillMissOutClicked();
                Question_Hide();
            };

            // Leaving the no-coins panel raises no event and goes straight back to the selection
            // panel.
            _btn_back_noCoins.Clicked += () =>
            {
                NoCoins_Hide();
                Selection_Show();
            };
        }

        /// <summary>
        /// Builds one serial animation: wait for the selection panel to hide, pick the reward
        /// layout, set the reward texts, show the reward panel, optionally count the spins up, then
        /// hide it, and awaits the whole run.
        /// </summary>
        public async Task ShowRewardPopup(int boosterId, bool @static = false)
        {
            var animationBuilder = CreateSeriesAnimationBuilder();

            // The wild count comes from the upgraded reward's BoosterValue, not from the base
            // reward used in the selection panel; a value of 3 selects the states wild_3 and
            // symbol_3.
            var wildsAmount = _wildsAmount.ToString();
            animationBuilder.State.WaitState("selection", "hide");
            // boosterId is supplied by the caller and maps straight to a state name, so 2 gives
            // reward_2; RewardsContainer_Reward1 to 4 post the same names directly.
            animationBuilder.State.ChangeState("rewardsContainer", $"reward_{boosterId}");

            // Only the two mystery booster types have the nested wild and symbol containers; other
            // booster types skip these state changes.
            if (BoosterWithInnerContainer())
            {
                animationBuilder.State.ChangeState("reward_wildsContainer", $"wild_{wildsAmount}");
                animationBuilder.State.ChangeState("reward_symbolsContainer", $"symbol_{wildsAmount}");
            }
             
            animationBuilder.Text.ChangeText("reward_amount_multiplier", wildsAmount);
            animationBuilder.Text.ChangeText("amount_wilds_reward", wildsAmount);
            // The spins text starts at the base count so the animated counter below can run from
            // it to the upgraded count.
            animationBuilder.Text.ChangeText("amount_spins_reward", _initialSpinsAmount.ToString());
            
            animationBuilder.State.WaitState("reward", "show");
            
            // With static set, the counter and its sound are replaced by a fixed delay of 1500
            // before the panel is hidden.
            if (@static)
            {
                animationBuilder.General.Delay(1500);
            }
            else
            {
                // The sound and the text counter run in one parallel group that waits for both,
                // counting from the initial to the upgraded spin total over 1000 with the short
                // formatter; with base 10 and upgraded 15 the text runs from 10 to 15.
                animationBuilder
                    .Group
                    .Parallel(ParallelType.WaitAll)
                    .Sound
                        .PlaySound("counter_sound")
                    .Text
                        .AnimateTextProgress("amount_spins_reward", _initialSpinsAmount, _updgradedSpinsAmount, 1000, _numberShortFormatter, true, false, true);
                // The group must be closed with End so the following hide step runs after the
                // parallel pair, not inside it.
                animationBuilder
                    .Group
                    .End();
            }
            
            // The reward panel hides at the end of the sequence either way, so the returned task
            // completes only after the popup is gone.
            animationBuilder.State.WaitState("reward", "hide");
            await PlayAnimation(animationBuilder.Build());
        }

        /// <summary>
        /// Stores the round data; the DTO references and gems amount are kept for every round id,
        /// while spin counts, booster type and wild count are derived only for a positive round id.
        /// </summary>
        public void SetData(int roundId, Episodes2BoosterType boosterType, Episodes2BoosterRewardDto boosterReward, Episodes2BoosterRewardDto boosterGemsReward, double gemsAmount)
        {
            _roundId = roundId;
            _boosterReward = boosterReward;
            _boosterGemsReward = boosterGemsReward;
            _gemsAmount = gemsAmount;
            
            if (roundId > 0)
            {
                _initialSpinsAmount = (int)boosterReward.SpinLimit;
                _boosterType = boosterType;
                _wildsAmount = boosterGemsReward.BoosterValue;
                // Both SpinLimit values are truncated to int before subtracting: base 10 and
                // upgraded 15 give 5 added spins, base 10 and upgraded 8 give -2.
                _addedSpinsAmount = (int)_boosterGemsReward.SpinLimit - (int)_boosterReward.SpinLimit;
                _updgradedSpinsAmount = _initialSpinsAmount + _addedSpinsAmount;
            }
        }
        
        /// <summary>
        /// Round 0 only starts the intro; any other round writes the static texts directly, then
        /// queues the booster layout and the selection show in one animation and awaits it.
        /// </summary>
        public async Task StartGame()
        {
            if (_roundId == 0)
            {
                Intro_Show();
            }
            else
            {
                // A negative spin difference is shown as 0 on the store button, so with base 10
                // and upgraded 8 the button reads 0.
                _amount_spins_btn.TextRenderer.Text = (_addedSpinsAmount >= 0 ? _addedSpinsAmount : 0).ToString();
                _amount_bet.TextRenderer.Text = _numberShortFormatter.Format(_boosterGemsReward.TotalBet);
                // The SpinLimit and gems amount are truncated to whole numbers, so 12.9 gems
                // displays as 12.
                _amount_spins.TextRenderer.Text = ((int)_boosterReward.SpinLimit).ToString();
                _amount_gems.TextRenderer.Text = ((int)_gemsAmount).ToString();
                
                var animationBuilder = CreateSeriesAnimationBuilder();
                ShowBoosterReward(animationBuilder);
                // The booster layout changes are queued first, so the containers are already in
                // place when the selection panel shows.
                animationBuilder.State.WaitState("selection", "show");
                await PlayAnimation(animationBuilder.Build());
            }
        }

        /// <summary>
        /// Fills the two no-coins texts and swaps the selection panel for the no-coins panel
        /// without an animation builder.
        /// </summary>
        public void ShowNotEnoughCoinsPopup(string value, double spinCount)
        {
            // Invariant culture keeps a fractional spin count written as 2.5 whatever the device
            // locale; the value string is shown exactly as passed.
            _amount_noCoins_Spins.ChangeText(spinCount.ToString(CultureInfo.InvariantCulture));
            _amount_noCoins.ChangeText(value);
            
            Selection_Hide();
            NoCoins_Show();
        }

        /// <summary>
        /// Toggles play, store, back, no and yes together; the intro button and the no-coins back
        /// button are not touched here.
        /// </summary>
        public void SetActiveControls(bool active)
        {
            _btn_play.Disabled = !active;
            _btn_store.Disabled = !active;
            _btn_back.Disabled = !active;
            _btn_no.Disabled = !active;
            _btn_yes.Disabled = !active;
        }

        /// <summary>
        /// The platform back action only raises BackButtonClicked; no panel changes here.
        /// </summary>
        protected override void OnBackButton()
        {
            BackButtonClicked();
        }
        
        /// <summary>
        /// Adds the selection-panel booster states and texts to the caller's builder without
        /// building or playing it; the caller decides when it runs.
        /// </summary>
        private void ShowBoosterReward(IAnimationBuilder animationBuilder)
        {
            var boosterId = _boosterReward.BoosterId.ToString();
            // BoosterValue drives both the state names and the texts, so a value of 4 selects
            // wild_4 and symbol_4 and shows 4 in both labels.
            var boosterValue = _boosterReward.BoosterValue.ToString();
            
            animationBuilder.State.ChangeState("boostersContainer", $"booster_{boosterId}");

            if (BoosterWithInnerContainer())
            {
                animationBuilder.State.ChangeState("wildsContainer", $"wild_{boosterValue}");
                animationBuilder.State.ChangeState("symbolsContainer", $"symbol_{boosterValue}");
            }

            animationBuilder.Text.ChangeText("amount_wilds", boosterValue);
            animationBuilder.Text.ChangeText("amount_multiplier", boosterValue);
        }

        /// <summary>
        /// Reads _boosterType, which SetData sets only for a positive round id, so with round 0 it
        /// holds the enum default.
        /// </summary>
        private bool BoosterWithInnerContainer()
        {
            return _boosterType == Episodes2BoosterType.HighLifeMysteryBooster2 || _boosterType == Episodes2BoosterType.HighLifeMysteryBooster3;
        }
        
        /// <summary>
        /// Each method from here posts one fixed event name to one node's state machine; the names
        /// must match the states defined in the scene resource.
        /// </summary>
        public void Intro_Default()
        {
            _intro.PostStateMachineEvent("default");
        }

        public void Intro_Show()
        {
            _intro.PostStateMachineEvent("show");
        }

        public void Intro_Static()
        {
            _intro.PostStateMachineEvent("static");
        }

        public void Intro_Hide()
        {
            _intro.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// The Up methods post up to a button node; they are not called from the click handlers in
        /// this class.
        /// </summary>
        public void Btn_intro_Up()
        {
            _btn_intro.PostStateMachineEvent("up");
        }

        public void Selection_Default()
        {
            _selection.PostStateMachineEvent("default");
        }

        public void Selection_Show()
        {
            _selection.PostStateMachineEvent("show");
        }

        public void Selection_Hide()
        {
            _selection.PostStateMachineEvent("hide");
        }

        public void Btn_back_Up()
        {
            _btn_back.PostStateMachineEvent("up");
        }

        public void Btn_play_Up()
        {
            _btn_play.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Sweep animation nodes are children named SweepAnim under each button and accept default
        /// and play.
        /// </summary>
        public void Btn_playSweepAnim_Default()
        {
            _btn_playSweepAnim.PostStateMachineEvent("default");
        }

        public void Btn_playSweepAnim_Play()
        {
            _btn_playSweepAnim.PostStateMachineEvent("play");
        }

        public void Btn_store_Up()
        {
            _btn_store.PostStateMachineEvent("up");
        }

        public void Btn_storeSweepAnim_Default()
        {
            _btn_storeSweepAnim.PostStateMachineEvent("default");
        }

        public void Btn_storeSweepAnim_Play()
        {
            _btn_storeSweepAnim.PostStateMachineEvent("play");
        }

        /// <summary>
        /// These fixed booster events match the booster_ names ShowBoosterReward builds from
        /// BoosterId, and cover only ids 1 to 4.
        /// </summary>
        public void BoostersContainer_Booster1()
        {
            _boostersContainer.PostStateMachineEvent("booster_1");
        }

        public void BoostersContainer_Booster2()
        {
            _boostersContainer.PostStateMachineEvent("booster_2");
        }

        public void BoostersContainer_Booster3()
        {
            _boostersContainer.PostStateMachineEvent("booster_3");
        }

        public void BoostersContainer_Booster4()
        {
            _boostersContainer.PostStateMachineEvent("booster_4");
        }

        /// <summary>
        /// Wild and symbol events cover values 1 to 5, the same names ShowBoosterReward builds from
        /// BoosterValue.
        /// </summary>
        public void WildsContainer_Wild1()
        {
            _wildsContainer.PostStateMachineEvent("wild_1");
        }

        public void WildsContainer_Wild2()
        {
            _wildsContainer.PostStateMachineEvent("wild_2");
        }

        public void WildsContainer_Wild3()
        {
            _wildsContainer.PostStateMachineEvent("wild_3");
        }

        public void WildsContainer_Wild4()
        {
            _wildsContainer.PostStateMachineEvent("wild_4");
        }

        public void WildsContainer_Wild5()
        {
            _wildsContainer.PostStateMachineEvent("wild_5");
        }

        public void SymbolsContainer_Symbol1()
        {
            _symbolsContainer.PostStateMachineEvent("symbol_1");
        }

        public void SymbolsContainer_Symbol2()
        {
            _symbolsContainer.PostStateMachineEvent("symbol_2");
        }

        public void SymbolsContainer_Symbol3()
        {
            _symbolsContainer.PostStateMachineEvent("symbol_3");
        }

        public void SymbolsContainer_Symbol4()
        {
            _symbolsContainer.PostStateMachineEvent("symbol_4");
        }

        public void SymbolsContainer_Symbol5()
        {
            _symbolsContainer.PostStateMachineEvent("symbol_5");
        }

        /// <summary>
        /// Reward panel controls, matching the show and hide states ShowRewardPopup waits on.
        /// </summary>
        public void Reward_Default()
        {
            _reward.PostStateMachineEvent("default");
        }

        public void Reward_Show()
        {
            _reward.PostStateMachineEvent("show");
        }

        public void Reward_Hide()
        {
            _reward.PostStateMachineEvent("hide");
        }

        public void RewardsContainer_Reward1()
        {
            _rewardsContainer.PostStateMachineEvent("reward_1");
        }

        public void RewardsContainer_Reward2()
        {
            _rewardsContainer.PostStateMachineEvent("reward_2");
        }

        public void RewardsContainer_Reward3()
        {
            _rewardsContainer.PostStateMachineEvent("reward_3");
        }

        public void RewardsContainer_Reward4()
        {
            _rewardsContainer.PostStateMachineEvent("reward_4");
        }

        /// <summary>
        /// Same wild and symbol range as the selection panel, but for the nested containers inside
        /// the reward panel.
        /// </summary>
        public void Reward_wildsContainer_Wild1()
        {
            _reward_wildsContainer.PostStateMachineEvent("wild_1");
        }

        public void Reward_wildsContainer_Wild2()
        {
            _reward_wildsContainer.PostStateMachineEvent("wild_2");
        }

        public void Reward_wildsContainer_Wild3()
        {
            _reward_wildsContainer.PostStateMachineEvent("wild_3");
        }

        public void Reward_wildsContainer_Wild4()
        {
            _reward_wildsContainer.PostStateMachineEvent("wild_4");
        }

        public void Reward_wildsContainer_Wild5()
        {
            _reward_wildsContainer.PostStateMachineEvent("wild_5");
        }

        public void Reward_symbolsContainer_Symbol1()
        {
            _reward_symbolsContainer.PostStateMachineEvent("symbol_1");
        }

        public void Reward_symbolsContainer_Symbol2()
        {
            _reward_symbolsContainer.PostStateMachineEvent("symbol_2");
        }

        public void Reward_symbolsContainer_Symbol3()
        {
            _reward_symbolsContainer.PostStateMachineEvent("symbol_3");
        }

        public void Reward_symbolsContainer_Symbol4()
        {
            _reward_symbolsContainer.PostStateMachineEvent("symbol_4");
        }

        public void Reward_symbolsContainer_Symbol5()
        {
            _reward_symbolsContainer.PostStateMachineEvent("symbol_5");
        }

        /// <summary>
        /// Question panel opened by the back button and closed by yes or no.
        /// </summary>
        public void Question_Default()
        {
            _question.PostStateMachineEvent("default");
        }

        public void Question_Show()
        {
            _question.PostStateMachineEvent("show");
        }

        public void Question_Hide()
        {
            _question.PostStateMachineEvent("hide");
        }

        public void Btn_yes_Up()
        {
            _btn_yes.PostStateMachineEvent("up");
        }

        public void Btn_yesSweepAnim_Default()
        {
            _btn_yesSweepAnim.PostStateMachineEvent("default");
        }

        public void Btn_yesSweepAnim_Play()
        {
            _btn_yesSweepAnim.PostStateMachineEvent("play");
        }

        public void Btn_no_Up()
        {
            _btn_no.PostStateMachineEvent("up");
        }

        public void Btn_noSweepAnim_Default()
        {
            _btn_noSweepAnim.PostStateMachineEvent("default");
        }

        public void Btn_noSweepAnim_Play()
        {
            _btn_noSweepAnim.PostStateMachineEvent("play");
        }

        /// <summary>
        /// No-coins panel opened by ShowNotEnoughCoinsPopup and closed by its back button.
        /// </summary>
        public void NoCoins_Default()
        {
            _noCoins.PostStateMachineEvent("default");
        }

        public void NoCoins_Show()
        {
            _noCoins.PostStateMachineEvent("show");
        }

        public void NoCoins_Hide()
        {
            _noCoins.PostStateMachineEvent("hide");
        }

        public void Btn_back_noCoins_Up()
        {
            _btn_back_noCoins.PostStateMachineEvent("up");
        }

        public void Btn_back_noCoinsSweepAnim_Default()
        {
            _btn_back_noCoinsSweepAnim.PostStateMachineEvent("default");
        }

        public void Btn_back_noCoinsSweepAnim_Play()
        {
            _btn_back_noCoinsSweepAnim.PostStateMachineEvent("play");
        }

        /// <summary>
        /// The sound master node accepts noSound and buttonSound.
        /// </summary>
        public void SoundMaster_NoSound()
        {
            _soundMaster.PostStateMachineEvent("noSound");
        }

        public void SoundMaster_ButtonSound()
        {
            _soundMaster.PostStateMachineEvent("buttonSound");
        }

        /// <summary>
        /// Looks up every node by id within its parent, which is why the same id such as RaysAdd or
        /// SweepAnim resolves to a different node under intro, selection or each button.
        /// </summary>
        protected override void InitializeComponents()
        {
            _intro = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("intro");
            _selection = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("selection");
            _reward = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("reward");
            _question = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("question");
            _noCoins = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("noCoins");
            _soundMaster = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("soundMaster");
            _counter_sound = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("counter_sound");
            // Child lookups depend on parents found above, so the order matters: _btn_store must
            // be assigned before the gems and spins texts inside it are found.
            _btn_intro = _intro.FindById<ButtonNode>("btn_intro");
            _parcelAdd = _intro.FindById<Monosyne.Scene.V3.RenderTargetNode>("ParcelAdd");
            _amount_bet = _selection.FindById<Monosyne.Scene.V3.BitmapTextNode>("amount_bet");
            _btn_back = _selection.FindById<ButtonNode>("btn_back");
            _btn_play = _selection.FindById<ButtonNode>("btn_play");
            _btn_store = _selection.FindById<ButtonNode>("btn_store");
            _boostersContainer = _selection.FindById<Monosyne.Scene.V3.ControlNode>("boostersContainer");
            _rewardsContainer = _reward.FindById<Monosyne.Scene.V3.ControlNode>("rewardsContainer");
            _btn_yes = _question.FindById<ButtonNode>("btn_yes");
            _btn_no = _question.FindById<ButtonNode>("btn_no");
            _amount_noCoins = _noCoins.FindById<Monosyne.Scene.V3.BitmapTextNode>("amount_noCoins");
            _amount_noCoins_Spins = _noCoins.FindById<Monosyne.Scene.V3.BitmapTextNode>("amount_noCoins_Spins");
            _btn_back_noCoins = _noCoins.FindById<ButtonNode>("btn_back_noCoins");
            _introRaysAdd = _intro.FindById<Monosyne.Scene.V3.RenderTargetNode>("RaysAdd");
            _selectionRaysAdd = _selection.FindById<Monosyne.Scene.V3.RenderTargetNode>("RaysAdd");
            _amount_gems = _btn_store.FindById<Monosyne.Scene.V3.BitmapTextNode>("amount_gems");
            _amount_spins_btn = _btn_store.FindById<Monosyne.Scene.V3.BitmapTextNode>("amount_spins_btn");
            _amount_spins = _boostersContainer.FindById<Monosyne.Scene.V3.BitmapTextNode>("amount_spins");
            _amount_wilds = _boostersContainer.FindById<Monosyne.Scene.V3.BitmapTextNode>("amount_wilds");
            _wildsContainer = _boostersContainer.FindById<Monosyne.Scene.V3.ControlNode>("wildsContainer");
            _symbolsContainer = _boostersContainer.FindById<Monosyne.Scene.V3.ControlNode>("symbolsContainer");
            _amount_multiplier = _boostersContainer.FindById<Monosyne.Scene.V3.BitmapTextNode>("amount_multiplier");
            _amount_wilds_reward = _rewardsContainer.FindById<Monosyne.Scene.V3.BitmapTextNode>("amount_wilds_reward");
            _amount_spins_reward = _rewardsContainer.FindById<Monosyne.Scene.V3.BitmapTextNode>("amount_spins_reward");
            _reward_wildsContainer = _rewardsContainer.FindById<Monosyne.Scene.V3.ControlNode>("reward_wildsContainer");
            _reward_symbolsContainer = _rewardsContainer.FindById<Monosyne.Scene.V3.ControlNode>("reward_symbolsContainer");
            _reward_amount_multiplier = _rewardsContainer.FindById<Monosyne.Scene.V3.BitmapTextNode>("reward_amount_multiplier");
            _btn_playSweepAnim = _btn_play.FindById<Monosyne.Scene.V3.ControlNode>("SweepAnim");
            _btn_storeSweepAnim = _btn_store.FindById<Monosyne.Scene.V3.ControlNode>("SweepAnim");
            _btn_yesSweepAnim = _btn_yes.FindById<Monosyne.Scene.V3.ControlNode>("SweepAnim");
            _btn_noSweepAnim = _btn_no.FindById<Monosyne.Scene.V3.ControlNode>("SweepAnim");
            _btn_back_noCoinsSweepAnim = _btn_back_noCoins.FindById<Monosyne.Scene.V3.ControlNode>("SweepAnim");

            // The base version runs only after every field of this class has been assigned.
            base.InitializeComponents();
        }
    }
}
