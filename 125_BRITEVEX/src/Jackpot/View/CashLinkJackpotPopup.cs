/*
 * Shows a jackpot selection popup with three mega bet options, three super bet options and a
 * no-link choice, and closes it with an EligibilityResult describing the pick. A caller sets it up
 * through WithData, which fills the prize and bet texts and locks any option whose bet is above
 * the user's maximum, and through SetJackpotStage, which drives the title's stage state. OnShow
 * wires the click handlers. Picking an available option dims the other panels, disables every
 * button and the back button, waits a fixed delay, plays the hide event and then closes; clicking
 * a locked option only shows that option's tooltip. Dispose cancels a shared token that each step
 * of the closing sequence checks before going on.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Jackpot.API.Model;

namespace BRITEVEX.Jackpot.View
{
    /// <summary>
    /// Ties the popup to its scene resource; every node below is looked up by id or by search
    /// inside that scene.
    /// </summary>
    [SceneResource("Jackpot/CashLink/SelectionPopup/scene@.object", ScreenConstructor.InstantiateAsLandscape)]
    public class CashLinkJackpotPopup : PopupV3<EligibilityResult> 
    {
        /// <summary>
        /// Number of bet options per jackpot panel. The mega and super arrays each hold this many
        /// blocks, and super bets are read at index + ButtonCount, so the bets array needs 2 *
        /// ButtonCount entries (6).
        /// </summary>
        private const int ButtonCount = 3;
        
        /// <summary>
        /// Groups the scene nodes of one bet option so mega and super options can be handled by
        /// index in loops rather than through the separate per-node fields.
        /// </summary>
        private class BetBlock
        {
            public ButtonNode Button;
            public BitmapTextNode BetText;
            public ControlNode Lock;
            public LinearLayoutGroupNode Tooltip;
            public BitmapTextNode Level;
        }
        
        /// <summary>
        /// Cancelled in Dispose. WaitAndHide checks it before and after each await, so a popup
        /// disposed during the closing delay or the hide event never reaches DoClose.
        /// </summary>
        private readonly CancellationTokenSource _disposeCancellationTokenSource;
        /// <summary>
        /// All six blocks, mega 0 to 2 followed by super 0 to 2. This order matches the layout of
        /// _bets, so _allBlocks[i] displays and is checked against _bets[i].
        /// </summary>
        private readonly BetBlock[] _allBlocks;
        private readonly BetBlock[] _megaBlocks;
        private readonly BetBlock[] _superBlocks;
        /// <summary>
        /// Set once a selection starts closing the popup, so OnBackButton cannot close it a second
        /// time with an Unknown result.
        /// </summary>
        private bool _disableBackButton;
        /// <summary>
        /// Highest bet the user may pick; an option is available when its bet is less than or equal
        /// to this value.
        /// </summary>
        private double _userMaxBet;
        /// <summary>
        /// Bets as given to WithData: indices 0 to 2 belong to the mega options, 3 to 5 to the
        /// super options.
        /// </summary>
        private double[] _bets;
        /// <summary>
        /// Passed to GameTimer.Wait as the pause between a selection and the hide event.
        /// </summary>
        private const int DelayBeforeClose = 3000;

        /// <summary>
        /// Scene nodes that InitializeComponents assigns by id. The click and lock logic works
        /// through the BetBlock arrays instead, which FillBlocks fills by its own search of the
        /// same scene.
        /// </summary>
        public ControlNode _bg;
        public ControlNode _panel_nolink;
        public ControlNode _panel_mega;
        public ControlNode _panel_super;
        public ControlNode _title;
        public ButtonNode _btn_backToGame;
        public ControlNode _shadow;
        public ControlNode _sound;
        public ControlNode _slotoClub;
        public ButtonNode _btn_nolink;
        public ButtonNode _btn_mega_2;
        public ButtonNode _btn_mega_1;
        public ButtonNode _btn_mega_0;
        public BitmapTextNode _txt_mega;
        public ControlNode _lock_mega_panel_0;
        public ControlNode _lock_mega_panel_1;
        public ControlNode _lock_mega_panel_2;
        public ButtonNode _btn_super_0;
        public ButtonNode _btn_super_1;
        public ButtonNode _btn_super_2;
        public BitmapTextNode _txt_super;
        public ControlNode _lock_super_panel_0;
        public ControlNode _lock_super_panel_1;
        public ControlNode _lock_super_panel_2;
        public ControlNode _stage;
        public BitmapTextNode _txt_bet_mega_2;
        public BitmapTextNode _txt_bet_mega_1;
        public BitmapTextNode _txt_bet_mega_0;
        public BitmapTextNode _txt_bet_super_0;
        public BitmapTextNode _txt_bet_super_1;
        public BitmapTextNode _txt_bet_super_2;
        public BitmapTextNode _txt_stage;
        public BitmapTextNode _btn_mega_2txtBet;
        public BitmapTextNode _btn_mega_1txtBet;
        public BitmapTextNode _btn_mega_0txtBet;
        public BitmapTextNode _btn_super_0txtBet;
        public BitmapTextNode _btn_super_1txtBet;
        public BitmapTextNode _btn_super_2txtBet;
        public LinearLayoutGroupNode _lock_mega_panel_0tooltip_super_panel;
        public LinearLayoutGroupNode _lock_mega_panel_1tooltip_super_panel;
        public LinearLayoutGroupNode _lock_mega_panel_2tooltip_super_panel;
        public LinearLayoutGroupNode _lock_super_panel_0tooltip_super_panel;
        public LinearLayoutGroupNode _lock_super_panel_1tooltip_super_panel;
        public LinearLayoutGroupNode _lock_super_panel_2tooltip_super_panel;
        public BitmapTextNode _lock_mega_panel_0tooltip_super_paneltxtLevelUp;
        public BitmapTextNode _lock_mega_panel_1tooltip_super_paneltxtLevelUp;
        public BitmapTextNode _lock_mega_panel_2tooltip_super_paneltxtLevelUp;
        public BitmapTextNode _lock_super_panel_0tooltip_super_paneltxtLevelUp;
        public BitmapTextNode _lock_super_panel_1tooltip_super_paneltxtLevelUp;
        public BitmapTextNode _lock_super_panel_2tooltip_super_paneltxtLevelUp;

        public CashLinkJackpotPopup(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            _disposeCancellationTokenSource = new CancellationTokenSource();
            _megaBlocks = new BetBlock[ButtonCount];
            _superBlocks = new BetBlock[ButtonCount];
            for (int i = 0; i < ButtonCount; i++)
            {
                _megaBlocks[i] = new BetBlock();
                _superBlocks[i] = new BetBlock();
            }

            // Union compares BetBlock instances by reference, and every block is a new instance,
            // so no element is dropped and the result keeps the mega blocks first, then the super
            // blocks.
            _allBlocks = _megaBlocks.Union(_superBlocks).ToArray();
            // Resolves each block's nodes now, so WithData and the click handlers can use them
            // without further lookups.
            FillBlocks();
        }

        public override void OnShow()
        {
            for (int i = 0; i < ButtonCount; i++)
            {
                // A copy of the loop variable, so each lambda keeps its own index. A for loop's
                // variable is shared by all iterations, so capturing i directly would make every
                // handler see 3 and read past the arrays.
                int index = i;
                _megaBlocks[index].Button.Clicked += () => OnMegaClicked(index);
                _superBlocks[index].Button.Clicked += () => OnSuperClicked(index);
                
                // The back-to-game button is looked up by id and handed to HandleCloseButton only
                // when the lookup finds it.
                ButtonNode backButton = _sceneObject.FindById<ButtonNode>("btn_backToGame");
                if (backButton != null)
                {
                    HandleCloseButton(backButton);
                }
            }

            _btn_nolink.Clicked += OnNoLinkClicked;
        }

        /// <summary>
        /// Expects at least two pools: the first prize goes to the mega panel and the second to the
        /// super panel, both written through ToCommaSeparatedString.
        /// </summary>
        public void UpdatePools(JackpotPool[] pools)
        {
            _txt_mega.TextRenderer.Text = pools[0].Prize.ToCommaSeparatedString();
            _txt_super.TextRenderer.Text = pools[1].Prize.ToCommaSeparatedString();
        }

        /// <summary>
        /// Sets up the popup and returns it for chaining. The bets array must hold one entry per
        /// block (six) in _allBlocks order, because the loop reads _bets[i] for each block.
        /// ConfigureButtons runs after the texts are set. The SlotoClub node receives show only
        /// when slotoClub is true; otherwise it is left untouched.
        /// </summary>
        public CashLinkJackpotPopup WithData(double[] bets, JackpotPool[] jpPools, double userMaxBet, bool slotoClub)
        {
            _bets = bets;
            _userMaxBet = userMaxBet;
            
            UpdatePools(jpPools);
            
            for (int i = 0; i < _allBlocks.Length; i++)
            {
                _allBlocks[i].BetText.TextRenderer.Text = _bets[i].ToCommaSeparatedString();
            }
            
            ConfigureButtons();

            if (slotoClub)
            {
                SlotoClub_Show();
            }
            
            return this;
        }
        
        /// <summary>
        /// Always puts the title in its bonus state. With a stage number, the stage node either
        /// transitions or goes to default and displays the number. Without one, the stage node
        /// plays its anim state and its text is left as it was.
        /// </summary>
        public void SetJackpotStage(int? stage, bool allowTransition)
        {
            Title_Bonus();
            if (stage.HasValue)
            {
                if (allowTransition)
                {
                    Stage_Transition();
                }
                else
                {
                    Stage_Default();
                }
                // ToString on the nullable gives the number's text; for example, a stage of 3
                // becomes "3".
                _txt_stage.TextRenderer.Text = stage.ToString();
            }
            else
            {
                Stage_Anim();
            }
        }

        /// <summary>
        /// Cancels the token before the base disposal, so any closing sequence still awaiting stops
        /// at its next check instead of calling DoClose on a disposed popup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _disposeCancellationTokenSource.Cancel();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Ignored once a selection is closing the popup; otherwise closes with index 0, bet 0 and
        /// EligibilityStatus.Unknown.
        /// </summary>
        protected override void OnBackButton()
        {
            if (!_disableBackButton)
            {
                DoClose(new EligibilityResult(0, 0, EligibilityStatus.Unknown));
            }
        }

        /// <summary>
        /// Hides every tooltip and posts lock to each block whose bet is above the user's maximum.
        /// Available blocks receive no event, so they stay in whatever state the scene gives them.
        /// For example, with mega bets 1000, 5000 and 20000 and a maximum of 5000, only mega 2 is
        /// locked.
        /// </summary>
        private void ConfigureButtons()
        {
            for (int i = 0; i < _allBlocks.Length; i++)
            {
                _allBlocks[i].Tooltip.Visible = false;
                double minBet = _bets[i];
                if (!IsBetAvailable(minBet))
                {
                    _allBlocks[i].Lock.PostStateMachineEvent("lock");
                }
            }
        }

        private bool IsBetAvailable(double minBet)
        {
            // CompareTo returns zero or less when minBet is not greater than _userMaxBet, so a bet
            // equal to the maximum counts as available: 5000 against 5000 gives 0 and is
            // available, while 10000 gives 1 and is locked.
            return minBet.CompareTo(_userMaxBet) <= 0;
        }

        /// <summary>
        /// async void because it runs as a click handler; the selection result leaves through
        /// DoClose in WaitAndHide, not as a return value.
        /// </summary>
        private async void OnMegaClicked(int index)
        {
            double totalBet = _bets[index];
            if (IsBetAvailable(totalBet))
            {
                // Draw orders one and two above the shadow keep the chosen panel and the title in
                // front of the shadow that WaitAndHide shows.
                _panel_mega.DrawOrder = _shadow.DrawOrder + 1;
                _title.DrawOrder = _shadow.DrawOrder + 2;
                
                Btn_nolink_Dis();
                Panel_super_Dim();
                Panel_nolink_Dim();
                Title_Win();
                
                
                // Result index 0 marks a mega choice and carries the chosen bet.
                await WaitAndHide(0, _bets[index], EligibilityStatus.Mega);
            }
            else
            {
                // A locked option shows only its own tooltip and hides every other one; no
                // selection is made.
                ShowLock(_megaBlocks[index].Tooltip);
            }
        }

        /// <summary>
        /// No-link needs no bet check. It raises its panel above the shadow, disables its button,
        /// dims the other panels and the title, and closes with index 2 and bet 0.
        /// </summary>
        private async void OnNoLinkClicked()
        {
            _panel_nolink.DrawOrder = _shadow.DrawOrder + 1;
            _btn_nolink.Disabled = true;
            Panel_mega_Dim();
            Panel_super_Dim();
            Title_Dim();
            await WaitAndHide(2, 0, EligibilityStatus.NoLink);
        }

        /// <summary>
        /// Shows only the tooltip that is the same node as lockNode. Passing null matches none, so
        /// every tooltip is hidden.
        /// </summary>
        private void ShowLock(LinearLayoutGroupNode lockNode)
        {  
            for (int i = 0; i < _allBlocks.Length; i++)
            {
                _allBlocks[i].Tooltip.Visible = lockNode == _allBlocks[i].Tooltip;
            }
        }

        /// <summary>
        /// Same flow as OnMegaClicked but for the super panel. Its bet is at index + ButtonCount,
        /// so super option 1 reads _bets[4], and the result index is 1.
        /// </summary>
        private async void OnSuperClicked(int index)
        {
            double totalBet = _bets[index + ButtonCount];
            if (IsBetAvailable(totalBet))
            {
                _panel_super.DrawOrder = _shadow.DrawOrder + 1;
                _title.DrawOrder = _shadow.DrawOrder + 2;

                Btn_nolink_Dis();
                Panel_mega_Dim();
                Panel_nolink_Dim();
                Title_Win();
                
                await WaitAndHide(1, _bets[index + ButtonCount],EligibilityStatus.Mega);
            }
            else
            {
                ShowLock(_superBlocks[index].Tooltip);
            }
        }

        /// <summary>
        /// Disables all six bet buttons and the no-link button so no second selection can start
        /// during the closing delay.
        /// </summary>
        private void DisableButtons()
        {
            for (int i = 0; i < _allBlocks.Length; i++)
            {
                _allBlocks[i].Button.Disabled = true;
            }
            _btn_nolink.Disabled = true;
        }

        /// <summary>
        /// Runs the closing sequence shared by every selection: hide the tooltips, block the back
        /// button and all buttons, dim the background, show the shadow, wait DelayBeforeClose, post
        /// hide to the content's first child, then close with the result. Cancellation is checked
        /// again after each await because Dispose may run while either one is pending.
        /// </summary>
        private async Task WaitAndHide(int index, double totalBet, EligibilityStatus status)
        {
            // A popup that is already disposed does nothing here.
            if(_disposeCancellationTokenSource.IsCancellationRequested) return;

            ShowLock(null);
            _disableBackButton = true;
            DisableButtons();
            Bg_Dim();
            Shadow_Show();

            await GameTimer.Wait(DelayBeforeClose, FramePulse, _disposeCancellationTokenSource.Token);

            if (!_disposeCancellationTokenSource.IsCancellationRequested)
            {
                // Awaited, so DoClose runs only after PostStateMachineEventAsync has completed.
                await Content.GetFirstChild<ControlNode>().PostStateMachineEventAsync("hide");
                
                if (!_disposeCancellationTokenSource.IsCancellationRequested)
                {
                    DoClose(new EligibilityResult(index, totalBet, status));
                }
            }
        }

        /// <summary>
        /// Fills each block from the scene by name. It first looks up the button, lock node and bet
        /// text for each index, then the tooltip and level text inside each block's own lock node.
        /// This needs the arrays to hold their BetBlock instances already.
        /// </summary>
        private void FillBlocks()
        {
            for (int i = 0; i < ButtonCount; i++)
            {
                _megaBlocks[i].Button = _sceneObject.BfSearch<ButtonNode>($"btn_mega_{i}");
                _superBlocks[i].Button = _sceneObject.BfSearch<ButtonNode>($"btn_super_{i}");
                
                _megaBlocks[i].Lock = _sceneObject.BfSearch<ControlNode>($"lock_mega_panel_{i}");
                _superBlocks[i].Lock = _sceneObject.BfSearch<ControlNode>($"lock_super_panel_{i}");
                
                _megaBlocks[i].BetText = _sceneObject.BfSearch<BitmapTextNode>($"txt_bet_mega_{i}");
                _superBlocks[i].BetText = _sceneObject.BfSearch<BitmapTextNode>($"txt_bet_super_{i}");
            }
            
            for (int i = 0; i < _allBlocks.Length; i++)
            {
                // Searched under Lock rather than across the whole scene, because every lock
                // contains a child with the same name and only this search gives each block its
                // own.
                _allBlocks[i].Tooltip = _allBlocks[i].Lock.BfSearch<LinearLayoutGroupNode>("tooltip_super_panel");
                _allBlocks[i].Level = _allBlocks[i].Lock.BfSearch<BitmapTextNode>("txt_level_super");
            }
        }

        /// <summary>
        /// Each method from here on posts one fixed event name to one node's state machine and
        /// keeps no state of its own.
        /// </summary>
        public void Bg_Static()
        {
            _bg.PostStateMachineEvent("static");
        }

        public void Bg_Dim()
        {
            _bg.PostStateMachineEvent("dim");
        }

        public void SlotoClub_Default()
        {
            _slotoClub.PostStateMachineEvent("default");
        }

        public void SlotoClub_Show()
        {
            _slotoClub.PostStateMachineEvent("show");
        }

        public void Panel_nolink_Static()
        {
            _panel_nolink.PostStateMachineEvent("static");
        }

        public void Panel_nolink_Dim()
        {
            _panel_nolink.PostStateMachineEvent("dim");
        }

        public void Btn_nolink_Up()
        {
            _btn_nolink.PostStateMachineEvent("up");
        }

        public void Btn_nolink_Dis()
        {
            _btn_nolink.PostStateMachineEvent("dis");
        }

        public void Panel_mega_Static()
        {
            _panel_mega.PostStateMachineEvent("static");
        }

        public void Panel_mega_Dim()
        {
            _panel_mega.PostStateMachineEvent("dim");
        }

        public void Btn_mega_2_Up()
        {
            _btn_mega_2.PostStateMachineEvent("up");
        }

        public void Btn_mega_2_Dis()
        {
            _btn_mega_2.PostStateMachineEvent("dis");
        }

        public void Btn_mega_1_Up()
        {
            _btn_mega_1.PostStateMachineEvent("up");
        }

        public void Btn_mega_1_Dis()
        {
            _btn_mega_1.PostStateMachineEvent("dis");
        }

        public void Btn_mega_0_Up()
        {
            _btn_mega_0.PostStateMachineEvent("up");
        }

        public void Btn_mega_0_Dis()
        {
            _btn_mega_0.PostStateMachineEvent("dis");
        }

        /// <summary>
        /// These lock helpers post the same lock event name that ConfigureButtons posts through the
        /// BetBlock lock nodes.
        /// </summary>
        public void Lock_mega_panel_0_Unlock()
        {
            _lock_mega_panel_0.PostStateMachineEvent("unlock");
        }

        public void Lock_mega_panel_0_Lock()
        {
            _lock_mega_panel_0.PostStateMachineEvent("lock");
        }

        public void Lock_mega_panel_1_Unlock()
        {
            _lock_mega_panel_1.PostStateMachineEvent("unlock");
        }

        public void Lock_mega_panel_1_Lock()
        {
            _lock_mega_panel_1.PostStateMachineEvent("lock");
        }

        public void Lock_mega_panel_2_Unlock()
        {
            _lock_mega_panel_2.PostStateMachineEvent("unlock");
        }

        public void Lock_mega_panel_2_Lock()
        {
            _lock_mega_panel_2.PostStateMachineEvent("lock");
        }

        public void Panel_super_Static()
        {
            _panel_super.PostStateMachineEvent("static");
        }

        public void Panel_super_Dim()
        {
            _panel_super.PostStateMachineEvent("dim");
        }

        public void Btn_super_0_Up()
        {
            _btn_super_0.PostStateMachineEvent("up");
        }

        public void Btn_super_0_Dis()
        {
            _btn_super_0.PostStateMachineEvent("dis");
        }

        public void Btn_super_1_Up()
        {
            _btn_super_1.PostStateMachineEvent("up");
        }

        public void Btn_super_1_Dis()
        {
            _btn_super_1.PostStateMachineEvent("dis");
        }

        public void Btn_super_2_Up()
        {
            _btn_super_2.PostStateMachineEvent("up");
        }

        public void Btn_super_2_Dis()
        {
            _btn_super_2.PostStateMachineEvent("dis");
        }

        public void Lock_super_panel_0_Unlock()
        {
            _lock_super_panel_0.PostStateMachineEvent("unlock");
        }

        public void Lock_super_panel_0_Lock()
        {
            _lock_super_panel_0.PostStateMachineEvent("lock");
        }

        public void Lock_super_panel_1_Unlock()
        {
            _lock_super_panel_1.PostStateMachineEvent("unlock");
        }

        public void Lock_super_panel_1_Lock()
        {
            _lock_super_panel_1.PostStateMachineEvent("lock");
        }

        public void Lock_super_panel_2_Unlock()
        {
            _lock_super_panel_2.PostStateMachineEvent("unlock");
        }

        public void Lock_super_panel_2_Lock()
        {
            _lock_super_panel_2.PostStateMachineEvent("lock");
        }

        public void Title_Static()
        {
            _title.PostStateMachineEvent("static");
        }

        /// <summary>
        /// Both bet selections post win to the title and the no-link selection posts dim.
        /// SetJackpotStage posts bonus.
        /// </summary>
        public void Title_Win()
        {
            _title.PostStateMachineEvent("win");
        }

        public void Title_Dim()
        {
            _title.PostStateMachineEvent("dim");
        }

        public void Title_Bonus()
        {
            _title.PostStateMachineEvent("bonus");
        }

        /// <summary>
        /// SetJackpotStage chooses among these stage states: Transition or Default when a stage
        /// number is given, Anim when it is not.
        /// </summary>
        public void Stage_Default()
        {
            _stage.PostStateMachineEvent("default");
        }

        public void Stage_Anim()
        {
            _stage.PostStateMachineEvent("anim");
        }

        public void Stage_Transition()
        {
            _stage.PostStateMachineEvent("transition");
        }

        public void Btn_backToGame_Up()
        {
            _btn_backToGame.PostStateMachineEvent("up");
        }

        public void Shadow_Default()
        {
            _shadow.PostStateMachineEvent("default");
        }

        /// <summary>
        /// Posted by WaitAndHide; panels raised above the shadow's draw order stay in front of it.
        /// </summary>
        public void Shadow_Show()
        {
            _shadow.PostStateMachineEvent("show");
        }

        public void Sound_Default()
        {
            _sound.PostStateMachineEvent("default");
        }

        public void Sound_Play()
        {
            _sound.PostStateMachineEvent("play");
        }

        /// <summary>
        /// Assigns the per-node fields by id. Order matters, because each nested lookup searches
        /// inside a node found earlier: SlotoClub under the background, buttons and locks under
        /// their panels, bet texts under their buttons, tooltips under locks, and level-up texts
        /// under tooltips. A parent must be assigned before its children. The base implementation
        /// runs last.
        /// </summary>
        protected override void InitializeComponents()
        {
            _bg = _sceneObject.FindById<ControlNode>("bg");
            _panel_nolink = _sceneObject.FindById<ControlNode>("panel_nolink");
            _panel_mega = _sceneObject.FindById<ControlNode>("panel_mega");
            _panel_super = _sceneObject.FindById<ControlNode>("panel_super");
            _title = _sceneObject.FindById<ControlNode>("title");
            _btn_backToGame = _sceneObject.FindById<ButtonNode>("btn_backToGame");
            _shadow = _sceneObject.FindById<ControlNode>("shadow");
            _sound = _sceneObject.FindById<ControlNode>("sound");
            _slotoClub = _bg.FindById<ControlNode>("SlotoClub");
            _btn_nolink = _panel_nolink.FindById<ButtonNode>("btn_nolink");
            _btn_mega_2 = _panel_mega.FindById<ButtonNode>("btn_mega_2");
            _btn_mega_1 = _panel_mega.FindById<ButtonNode>("btn_mega_1");
            _btn_mega_0 = _panel_mega.FindById<ButtonNode>("btn_mega_0");
            _txt_mega = _panel_mega.FindById<BitmapTextNode>("txt_mega");
            _lock_mega_panel_0 = _panel_mega.FindById<ControlNode>("lock_mega_panel_0");
            _lock_mega_panel_1 = _panel_mega.FindById<ControlNode>("lock_mega_panel_1");
            _lock_mega_panel_2 = _panel_mega.FindById<ControlNode>("lock_mega_panel_2");
            _btn_super_0 = _panel_super.FindById<ButtonNode>("btn_super_0");
            _btn_super_1 = _panel_super.FindById<ButtonNode>("btn_super_1");
            _btn_super_2 = _panel_super.FindById<ButtonNode>("btn_super_2");
            _txt_super = _panel_super.FindById<BitmapTextNode>("txt_super");
            _lock_super_panel_0 = _panel_super.FindById<ControlNode>("lock_super_panel_0");
            _lock_super_panel_1 = _panel_super.FindById<ControlNode>("lock_super_panel_1");
            _lock_super_panel_2 = _panel_super.FindById<ControlNode>("lock_super_panel_2");
            _stage = _title.FindById<ControlNode>("stage");
            _txt_bet_mega_2 = _btn_mega_2.FindById<BitmapTextNode>("txt_bet_mega_2");
            _txt_bet_mega_1 = _btn_mega_1.FindById<BitmapTextNode>("txt_bet_mega_1");
            _txt_bet_mega_0 = _btn_mega_0.FindById<BitmapTextNode>("txt_bet_mega_0");
            _txt_bet_super_0 = _btn_super_0.FindById<BitmapTextNode>("txt_bet_super_0");
            _txt_bet_super_1 = _btn_super_1.FindById<BitmapTextNode>("txt_bet_super_1");
            _txt_bet_super_2 = _btn_super_2.FindById<BitmapTextNode>("txt_bet_super_2");
            _txt_stage = _stage.FindById<BitmapTextNode>("txt_stage");
            _btn_mega_2txtBet = _btn_mega_2.FindById<BitmapTextNode>("txtBet");
            _btn_mega_1txtBet = _btn_mega_1.FindById<BitmapTextNode>("txtBet");
            _btn_mega_0txtBet = _btn_mega_0.FindById<BitmapTextNode>("txtBet");
            _btn_super_0txtBet = _btn_super_0.FindById<BitmapTextNode>("txtBet");
            _btn_super_1txtBet = _btn_super_1.FindById<BitmapTextNode>("txtBet");
            _btn_super_2txtBet = _btn_super_2.FindById<BitmapTextNode>("txtBet");
            // Every lock holds a tooltip with the same id, so each one is looked up within its own
            // lock node.
            _lock_mega_panel_0tooltip_super_panel = _lock_mega_panel_0.FindById<LinearLayoutGroupNode>("tooltip_super_panel");
            _lock_mega_panel_1tooltip_super_panel = _lock_mega_panel_1.FindById<LinearLayoutGroupNode>("tooltip_super_panel");
            _lock_mega_panel_2tooltip_super_panel = _lock_mega_panel_2.FindById<LinearLayoutGroupNode>("tooltip_super_panel");
            _lock_super_panel_0tooltip_super_panel = _lock_super_panel_0.FindById<LinearLayoutGroupNode>("tooltip_super_panel");
            _lock_super_panel_1tooltip_super_panel = _lock_super_panel_1.FindById<LinearLayoutGroupNode>("tooltip_super_panel");
            _lock_super_panel_2tooltip_super_panel = _lock_super_panel_2.FindById<LinearLayoutGroupNode>("tooltip_super_panel");
            _lock_mega_panel_0tooltip_super_paneltxtLevelUp = _lock_mega_panel_0tooltip_super_panel.FindById<BitmapTextNode>("txtLevelUp");
            _lock_mega_panel_1tooltip_super_paneltxtLevelUp = _lock_mega_panel_1tooltip_super_panel.FindById<BitmapTextNode>("txtLevelUp");
            _lock_mega_panel_2tooltip_super_paneltxtLevelUp = _lock_mega_panel_2tooltip_super_panel.FindById<BitmapTextNode>("txtLevelUp");
            _lock_super_panel_0tooltip_super_paneltxtLevelUp = _lock_super_panel_0tooltip_super_panel.FindById<BitmapTextNode>("txtLevelUp");
            _lock_super_panel_1tooltip_super_paneltxtLevelUp = _lock_super_panel_1tooltip_super_panel.FindById<BitmapTextNode>("txtLevelUp");
            _lock_super_panel_2tooltip_super_paneltxtLevelUp = _lock_super_panel_2tooltip_super_panel.FindById<BitmapTextNode>("txtLevelUp");
            base.InitializeComponents();
        }
    }
}
