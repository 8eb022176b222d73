/*
 * Runs a popup in which one of up to three baskets is opened as the win and the others as losses.
 * InitializeComponents binds the scene nodes by id, and the constructor relies on some of those
 * nodes already being bound. OnInitialize wires the close button and the EventTimer's "CloseScene"
 * event to OnSceneClose. Setup must run before the animation, open and enable calls, because it
 * creates the basket views and the cards container they use. A basket click reaches
 * OnBasketClicked with that basket's string id, which a caller passes back to OpenWinBasket and
 * OpenLoseBaskets. The many small helpers each post one fixed event name to one node's state
 * machine.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.HeroesMiniGames.Model;

namespace BRITEVEX.HeroesMiniGames.UI {
    /// <summary>
    /// A popup whose result type is HeroesOneOfThreeMiniGameViewResult, loaded from the scene
    /// resource named in the attribute. Its public node fields mirror nodes of that scene and are
    /// filled by id in InitializeComponents.
    /// </summary>
    [SceneResource("Heroes/MiniGame/Wolf/sceneWolfMiniGame@.object", ScreenConstructor.ExactSize, SceneVersion.NGUI2D)]
    public class HeroesOneOfThreeMiniGameView : PopupV3<HeroesOneOfThreeMiniGameViewResult> {
        /// <summary>
        /// Upper bound on basket views created in Setup, matching the three item_N buttons and the
        /// three card placeholders. When the model has fewer rewards, fewer baskets are created.
        /// </summary>
        private const int BasketCount = 3;

        /// <summary>
        /// Maps basket index 0..2 to the card placeholder inside the matching item button. Setup
        /// reads it with the same index it uses for the item_N lookup, so basket i always gets
        /// placeholder i.
        /// </summary>
        private readonly Dictionary<int, ContainerNode> _rewardCardContainers;
        /// <summary>
        /// Keyed by the basket index as a string ("0", "1", "2"), the same id handed to each basket
        /// view. OpenWinBasket indexes it directly, so an id that Setup never created throws
        /// KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<string, HeroesOneOfThreeMiniGameBasketItemView> _basketItems;
        /// <summary>
        /// Null until Setup runs. PlayShuffleAnimation dereferences it, so it must not be called
        /// before Setup.
        /// </summary>
        private MiniGameCardsContainer _cardsContainer;
        private readonly IUIFactory _uiFactory;
        /// <summary>
        /// Kept so OnDeinitialize can remove exactly the filter instance that OnInitialize added to
        /// the timer.
        /// </summary>
        private EventFilterByEventName _closeSceneFilter;

        /// <summary>
        /// Scene node references, each assigned in InitializeComponents by a lookup under its
        /// parent node.
        /// </summary>
        public ControlNode _eventTimer;
        public ControlNode _wolfMiniGame;
        public ControlNode _wolfSpine;
        public ButtonNode _item_0;
        public ButtonNode _item_2;
        public ButtonNode _item_1;
        public ButtonNode _closeBtn;
        public ContainerNode _root;
        public TexturedSkinnerNode _cloak_5;
        public TexturedSkinnerNode _cloak_6;
        public TexturedSkinnerNode _cloak_7;
        public TexturedSkinnerNode _cloak_back;
        public TexturedSkinnerNode _cloak_4;
        public TexturedSkinnerNode _cloak_down;
        public TexturedSkinnerNode _arm_l;
        public TexturedSkinnerNode _f_l_4;
        public TexturedSkinnerNode _f_l_3;
        public TexturedSkinnerNode _f_l_2;
        public TexturedSkinnerNode _f_l_1;
        public TexturedSkinnerNode _tail;
        public TexturedSkinnerNode _leg22;
        public TexturedSkinnerNode _leg1;
        public TexturedSkinnerNode _body;
        public TexturedSkinnerNode _arm_r1;
        public TexturedSkinnerNode _cloak_3;
        public TexturedSkinnerNode _tail_22;
        public TexturedSkinnerNode _head;
        public TexturedSkinnerNode _beard;
        public TexturedSkinnerNode _lip;
        public TexturedSkinnerNode _chek;
        public TexturedSkinnerNode _nous1;
        public TexturedSkinnerNode _nous_wool;
        public TexturedSkinnerNode _nous12;
        public TexturedSkinnerNode _eye12;
        public TexturedSkinnerNode _eye1;
        public TexturedSkinnerNode _wool2;
        public TexturedSkinnerNode _wool1;
        public TexturedSkinnerNode _veco12;
        public TexturedSkinnerNode _veco1;
        public TexturedSkinnerNode _pupil12;
        public TexturedSkinnerNode _pupil1;
        public TexturedSkinnerNode _lid12;
        public TexturedSkinnerNode _cloak_2;
        public TexturedSkinnerNode _ear2;
        public TexturedSkinnerNode _ear1;
        public TexturedSkinnerNode _foot_r;
        public TexturedSkinnerNode _finger_r_11;
        public TexturedSkinnerNode _fr_4;
        public TexturedSkinnerNode _fr_3;
        public TexturedSkinnerNode _fr_2;
        public TexturedSkinnerNode _brovs12;
        public TexturedSkinnerNode _brovs1;
        public TexturedSkinnerNode _cloaks_shadow;
        public TexturedSkinnerNode _cloak_1;
        public TexturedMeshNode _card2;
        public TexturedSkinnerNode _arm_r3;
        public TexturedSkinnerNode _shadow;
        public TexturedSkinnerNode _brush_r;
        public TexturedSkinnerNode _arm_r1_new;
        public ColorCorrectionNode _cardPlaceholder_0;
        public ColorCorrectionNode _cardPlaceholder_2;
        public ColorCorrectionNode _cardPlaceholder_1;
        /// <summary>
        /// Collections for ids that FindAllById may match more than once under wolfSpine, so every
        /// match is kept instead of a single node.
        /// </summary>
        public IReadOnlyCollection<TexturedSkinnerNode> _wolfSpinearm_r2;
        public IReadOnlyCollection<TexturedSkinnerNode> _wolfSpineteech;
        public IReadOnlyCollection<TexturedSkinnerNode> _wolfSpinelid1;
        public IReadOnlyCollection<TexturedSkinnerNode> _wolfSpinefr_1;
        public ContainerNode _all;
        public ContainerNode _foot13;
        public ContainerNode _foot15;
        public ContainerNode _all4;
        public ContainerNode _leg13;
        public ContainerNode _foot1;
        public ContainerNode _body1;
        public ContainerNode _tall1;
        public ContainerNode _all4leg1;
        public ContainerNode _leg_l1;
        public ContainerNode _leg_l13;
        public ContainerNode _cloak;
        public ContainerNode _tall12;
        public ContainerNode _leg12;
        public ContainerNode _leg_l12;
        public ContainerNode _cloakhead;
        public ContainerNode _sholders;
        public ContainerNode _sholders2;
        public ContainerNode _ok_body;
        public ContainerNode _no_body;
        public ContainerNode _body13;
        public ContainerNode _cloak2;
        public ContainerNode _cloak9;
        public ContainerNode _cloak13;
        public ContainerNode _tall13;
        public ContainerNode _headear2;
        public ContainerNode _headear1;
        public ContainerNode _nous;
        public ContainerNode _ok;
        public ContainerNode _no;
        public ContainerNode _eye;
        public ContainerNode _headeye1;
        public ContainerNode _br2;
        public ContainerNode _br4;
        public ContainerNode _br3;
        public ContainerNode _br;
        public ContainerNode _all62;
        public ContainerNode _all75;
        public ContainerNode _all78;
        public ContainerNode _head2;
        public ContainerNode _head3;
        public ContainerNode _head4;
        public ContainerNode _arm_r1_card;
        public ContainerNode _arm_l14;
        public ContainerNode _cloak3;
        public ContainerNode _cloak10;
        public ContainerNode _cloak14;
        public ContainerNode _cloak17;
        public ContainerNode _tall14;
        public ContainerNode _all63;
        public ContainerNode _all65;
        public ContainerNode _all67;
        public ContainerNode _all69;
        public ContainerNode _all71;
        public ContainerNode _all73;
        public ContainerNode _arm_r12;
        public ContainerNode _arm_r13;
        public ContainerNode _arm_l15;
        public ContainerNode _cloak4;
        public ContainerNode _cloak11;
        public ContainerNode _cloak15;
        public ContainerNode _cloak18;
        public ContainerNode _tall16;
        public ContainerNode _all64;
        public ContainerNode _all66;
        public ContainerNode _all68;
        public ContainerNode _all70;
        public ContainerNode _all72;
        public ContainerNode _all74;
        public ContainerNode _all22;
        public ContainerNode _all28;
        public ContainerNode _arm_l17;
        public ContainerNode _cloak5;
        public ContainerNode _cloak12;
        public ContainerNode _cloak16;
        public ContainerNode _cloak19;
        public ContainerNode _all54;
        public ContainerNode _all56;
        public ContainerNode _all58;
        public ContainerNode _all60;
        public ContainerNode _all40;
        public ContainerNode _all41;
        public ContainerNode _all42;
        public ContainerNode _all76;
        public ContainerNode _all45;
        public ContainerNode _all47;
        public ContainerNode _all49;
        public ContainerNode _all51;
        public ContainerNode _cloak6;
        public ContainerNode _cloak20;
        public ContainerNode _all55;
        public ContainerNode _all57;
        public ContainerNode _all59;
        public ContainerNode _all61;
        public ContainerNode _all43;
        public ContainerNode _card_2;
        public ContainerNode _all77;
        public ContainerNode _all46;
        public ContainerNode _all48;
        public ContainerNode _all50;
        public ContainerNode _all52;
        public ContainerNode _cloak7;
        public ContainerNode _racurs_cloak21;
        public ContainerNode _cloak8;

        /// <summary>
        /// Both events start with an empty delegate, so CloseScene and the basket forwarding lambda
        /// can invoke them with no null check, even when nothing is subscribed.
        /// </summary>
        public event System.Action<string> OnBasketClicked = delegate {};
        public event System.Action OnSceneClose = delegate { };

        /// <summary>
        /// The uiFactory is kept for creating basket views and the cards container in Setup.
        /// </summary>
        public HeroesOneOfThreeMiniGameView(ContainerNode rootNode, IHierarchicContentManager contentManager, IUIFactory uiFactory) : base(rootNode, contentManager) {
            _uiFactory = uiFactory;
            _basketItems = new Dictionary<string, HeroesOneOfThreeMiniGameBasketItemView>();
            // The placeholder fields are read when this body runs, and SetCloseButtonActive below
            // dereferences _closeBtn. Both steps rely on InitializeComponents having already
            // assigned those fields; otherwise the map would hold nulls and the hide call would
            // throw.
            _rewardCardContainers = new Dictionary<int, ContainerNode> {
                {0, _cardPlaceholder_0},
                {1, _cardPlaceholder_1},
                {2, _cardPlaceholder_2}
            };

            // The close button starts hidden. A caller has to call SetCloseButtonActive(true) to
            // let the player close the popup through it.
            SetCloseButtonActive(false);
        }

        /// <summary>
        /// Calls the base first, then gives the popup two close routes: a click on the close
        /// button, and a "CloseScene" event seen by the filter on the EventTimer node. Both routes
        /// end in CloseScene, which raises OnSceneClose.
        /// </summary>
        protected override void OnInitialize() {
            base.OnInitialize();

            _closeBtn.Clicked += CloseScene;
            _closeSceneFilter = new EventFilterByEventName("CloseScene", CloseScene);
            _eventTimer.EventFilters.Add(_closeSceneFilter);
        }

        /// <summary>
        /// Clearing the basket views means a later Setup starts from an empty map, and that the
        /// enable, disable and open calls find no baskets until Setup runs again.
        /// </summary>
        protected override void OnDeinitialize() {
            _basketItems.Clear();

            // The button handler and the timer's event filter added in OnInitialize are both
            // removed here, so reinitialization does not stack them.
            _closeBtn.Clicked -= CloseScene;
            // The null check makes a second deinitialize, or one with no matching initialize, skip
            // the removal instead of removing a filter that was never added.
            if (_closeSceneFilter != null) {
                _eventTimer.EventFilters.Remove(_closeSceneFilter);
                _closeSceneFilter = null;
            }

            // The base is deinitialized last, the reverse of OnInitialize, where the base goes
            // first.
            base.OnDeinitialize();
        }

        /// <summary>
        /// Builds one basket view per reward up to BasketCount, then creates the cards container
        /// from the same model. For example, 5 rewards give size 3 and baskets "0".."2", while 2
        /// rewards give only "0" and "1", leaving item_2 without a view.
        /// </summary>
        public void Setup(HeroesOneOfThreeMiniGamePreviewModel model) {
            HeroesOneOfThreeMiniGameRewardModel[] rewards = model.HeroesOneOfThreeMiniGameRewards;
            // Taking the minimum keeps i inside the three placeholders in _rewardCardContainers.
            // Otherwise a model with more than three rewards would hit a missing key at index 3.
            int size = System.Math.Min(BasketCount, rewards.Length);

            for (var i = 0; i < size; i++) {
                // The button is found again by its "item_i" id on the scene object rather than
                // through the _item_0.._item_2 fields, so the index alone selects the node.
                ButtonNode basketNode = _sceneObject.FindById<ButtonNode>($"item_{i}");
                ContainerNode rewardContainer = _rewardCardContainers[i];
                var item = new HeroesOneOfThreeMiniGameBasketItemView(basketNode, rewardContainer, $"{i}", _uiFactory);
                // The lambda invokes OnBasketClicked when the click arrives, so handlers
                // subscribed after Setup still receive the basket id.
                item.OnAcceptedClick += s => OnBasketClicked(s);
                // Indexer assignment replaces any earlier view stored under the same key rather
                // than throwing as Add would.
                _basketItems[$"{i}"] = item;
            }

            _cardsContainer = _uiFactory.CreateAndInitialize<MiniGameCardsContainer>();
            _cardsContainer.Setup(model);

            // The container is attached only when the card2 mesh's parent is a ContainerNode;
            // otherwise it is created and set up but never added to the scene. It is placed beside
            // card2 and copies card2's draw order, so it draws at that mesh's depth.
            if (_card2.Parent is ContainerNode container) {
                container.AddChild(_cardsContainer);
                // The transform is taken from the card_2 container nested under the arm_r1_card
                // branch, not from the card2 mesh, so the cards follow that node as the wolfSpine
                // animation moves it.
                _cardsContainer.ParentTransformModel = _card_2.TransformModel;
                _cardsContainer.DrawOrder = _card2.DrawOrder;
            }
        }

        /// <summary>
        /// The hidden flag is the inverse of the requested state: true shows the button and false
        /// hides it.
        /// </summary>
        public void SetCloseButtonActive(bool active) {
            _closeBtn.Hidden = !active;
        }

        /// <summary>
        /// Returns a task that completes when wolfMiniGame raises "CloseIntro". The filter is
        /// registered before "intro" is posted, so an event fired right away is not missed.
        /// TrySetResult lets repeated "CloseIntro" events pass without throwing. If the event never
        /// fires, the task never completes.
        /// </summary>
        public Task PlayIntroAnimation() {
            var introTcs = new TaskCompletionSource<Unit>();
            _wolfMiniGame.EventFilters.Add(new EventFilterByEventName("CloseIntro", () => introTcs.TrySetResult(Unit.Nothing)));
            WolfMiniGame_Intro();
            return introTcs.Task;
        }

        /// <summary>
        /// Posts "action" to wolfMiniGame, but the returned task finishes when the cards
        /// container's PlayAction task does, not when the wolfMiniGame state machine finishes.
        /// Requires Setup to have created _cardsContainer.
        /// </summary>
        public async Task PlayShuffleAnimation() {
            WolfMiniGame_Action();
            await _cardsContainer.PlayAction();
        }

        /// <summary>
        /// Shows the winning reward's card type and max rarity in the chosen basket, then starts
        /// the event timer. If the timer later raises "CloseScene", the filter added in
        /// OnInitialize turns that into OnSceneClose.
        /// </summary>
        public void OpenWinBasket(string id, HeroesOneOfThreeMiniGameRewardModel reward) {
            _basketItems[id].ShowWin(reward.CardType, reward.MaxRarity);
            EventTimer_Start();
        }

        /// <summary>
        /// Gives each basket other than the chosen id one reward from the queue, in the
        /// dictionary's enumeration order. With three baskets and id "1", baskets "0" and "2" take
        /// the first two rewards. Queue.Dequeue throws InvalidOperationException if the queue holds
        /// fewer rewards than there are losing baskets. An id that is not a key makes every basket
        /// a loser.
        /// </summary>
        public void OpenLoseBaskets(string id, Queue<HeroesOneOfThreeMiniGameRewardModel> rewards) {
            // ToList takes a snapshot of the losing views before any of them is shown, so the loop
            // walks a fixed list.
            foreach (HeroesOneOfThreeMiniGameBasketItemView item in _basketItems.Where(b => b.Key != id).Select(b => b.Value).ToList()) {
                HeroesOneOfThreeMiniGameRewardModel reward = rewards.Dequeue();
                item.ShowLose(reward.CardType, reward.MaxRarity);
            }
        }

        /// <summary>
        /// Acts only on the baskets Setup created; before Setup, or after OnDeinitialize clears the
        /// map, this does nothing.
        /// </summary>
        public void EnableBaskets() {
            foreach (HeroesOneOfThreeMiniGameBasketItemView item in _basketItems.Values) {
                item.EnableButton();
            }
        }

        /// <summary>
        /// Like EnableBaskets, touches only the created basket views, so a basket without a reward
        /// stays as the scene left it.
        /// </summary>
        public void DisableBaskets() {
            foreach (HeroesOneOfThreeMiniGameBasketItemView item in _basketItems.Values) {
                item.DisableButton();
            }
        }

        /// <summary>
        /// Shared target of the close button click and the timer's "CloseScene" filter, so both
        /// routes raise the same OnSceneClose event.
        /// </summary>
        private void CloseScene() {
            OnSceneClose();
        }

        /// <summary>
        /// The empty override means a back press takes no action in this popup itself.
        /// </summary>
        protected override void OnBackButton() {
        }
        
        /// <summary>
        /// Each helper from here on posts one fixed event name to one node's state machine. The
        /// strings are matched against that node's state machine, so a renamed state in the scene
        /// needs the same change here.
        /// </summary>
        public void EventTimer_Stop() {
            _eventTimer.PostStateMachineEvent("stop");
        }

        public void EventTimer_Start() {
            _eventTimer.PostStateMachineEvent("start");
        }

        /// <summary>
        /// The wolfMiniGame helpers post "hide", "intro" and "action"; PlayIntroAnimation and
        /// PlayShuffleAnimation reuse the last two.
        /// </summary>
        public void WolfMiniGame_Hide() {
            _wolfMiniGame.PostStateMachineEvent("hide");
        }

        public void WolfMiniGame_Intro() {
            _wolfMiniGame.PostStateMachineEvent("intro");
        }

        public void WolfMiniGame_Action() {
            _wolfMiniGame.PostStateMachineEvent("action");
        }

        /// <summary>
        /// These post events to the wolfSpine node under wolfMiniGame, which is separate from the
        /// wolfMiniGame machine used by the intro and shuffle methods.
        /// </summary>
        public void WolfSpine_Default() {
            _wolfSpine.PostStateMachineEvent("default");
        }

        public void WolfSpine_ActionCloak() {
            _wolfSpine.PostStateMachineEvent("action_cloak");
        }

        public void WolfSpine_IdleCardsCloak() {
            _wolfSpine.PostStateMachineEvent("idle_cards_cloak");
        }

        public void WolfSpine_IdleNoCardsCloak() {
            _wolfSpine.PostStateMachineEvent("idle_no_cards_cloak");
        }

        public void WolfSpine_ActionCloakRepeat() {
            _wolfSpine.PostStateMachineEvent("action_cloak_repeat");
        }

        public void WolfSpine_IdleCardsCloakRepeat() {
            _wolfSpine.PostStateMachineEvent("idle_cards_cloak_repeat");
        }

        public void WolfSpine_IdleNoCardsCloakRepeat() {
            _wolfSpine.PostStateMachineEvent("idle_no_cards_cloak_repeat");
        }

        /// <summary>
        /// The item helpers post straight to the item_0, item_1 and item_2 buttons found in
        /// InitializeComponents, not through the basket views that Setup builds over the same
        /// buttons.
        /// </summary>
        public void Item_0_NoSoundDown() {
            _item_0.PostStateMachineEvent("noSoundDown");
        }

        public void Item_0_YesSoundDown() {
            _item_0.PostStateMachineEvent("yesSoundDown");
        }

        public void Item_0_Up() {
            _item_0.PostStateMachineEvent("up");
        }

        public void Item_0_Win() {
            _item_0.PostStateMachineEvent("win");
        }

        public void Item_0_Lose() {
            _item_0.PostStateMachineEvent("lose");
        }

        public void Item_2_NoSoundDown() {
            _item_2.PostStateMachineEvent("noSoundDown");
        }

        public void Item_2_YesSoundDown() {
            _item_2.PostStateMachineEvent("yesSoundDown");
        }

        public void Item_2_Up() {
            _item_2.PostStateMachineEvent("up");
        }

        public void Item_2_Win() {
            _item_2.PostStateMachineEvent("win");
        }

        public void Item_2_Lose() {
            _item_2.PostStateMachineEvent("lose");
        }

        public void Item_1_NoSoundDown() {
            _item_1.PostStateMachineEvent("noSoundDown");
        }

        public void Item_1_YesSoundDown() {
            _item_1.PostStateMachineEvent("yesSoundDown");
        }

        public void Item_1_Up() {
            _item_1.PostStateMachineEvent("up");
        }

        public void Item_1_Win() {
            _item_1.PostStateMachineEvent("win");
        }

        public void Item_1_Lose() {
            _item_1.PostStateMachineEvent("lose");
        }

        /// <summary>
        /// The close button helpers post hover and up events to CloseBtn, whatever its hidden state
        /// is.
        /// </summary>
        public void CloseBtn_NoSoundHover() {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CloseBtn_YesSoundHover() {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CloseBtn_Up() {
            _closeBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Each lookup searches under a node found earlier, so a parent must be assigned before its
        /// children and the order of these lines matters. A null parent would make the next lookup
        /// under it throw. Scoping also tells apart ids used in more than one place, such as ear2,
        /// ear1, eye1, head and leg1, which appear both as skinned meshes under wolfSpine and as
        /// containers deeper in the tree. The base method runs only after every field is set.
        /// </summary>
        protected override void InitializeComponents() {
            _eventTimer = _sceneObject.FindById<ControlNode>("EventTimer");
            _wolfMiniGame = _sceneObject.FindById<ControlNode>("wolfMiniGame");
            // wolfSpine, the item buttons and CloseBtn are searched under wolfMiniGame rather than
            // the whole scene object, unlike EventTimer.
            _wolfSpine = _wolfMiniGame.FindById<ControlNode>("wolfSpine");
            _item_0 = _wolfMiniGame.FindById<ButtonNode>("item_0");
            _item_2 = _wolfMiniGame.FindById<ButtonNode>("item_2");
            _item_1 = _wolfMiniGame.FindById<ButtonNode>("item_1");
            _closeBtn = _wolfMiniGame.FindById<ButtonNode>("CloseBtn");
            _root = _wolfSpine.FindById<ContainerNode>("root");
            _cloak_5 = _wolfSpine.FindById<TexturedSkinnerNode>("cloak_5");
            _cloak_6 = _wolfSpine.FindById<TexturedSkinnerNode>("cloak_6");
            _cloak_7 = _wolfSpine.FindById<TexturedSkinnerNode>("cloak_7");
            _cloak_back = _wolfSpine.FindById<TexturedSkinnerNode>("cloak_back");
            _cloak_4 = _wolfSpine.FindById<TexturedSkinnerNode>("cloak_4");
            _cloak_down = _wolfSpine.FindById<TexturedSkinnerNode>("cloak_down");
            _arm_l = _wolfSpine.FindById<TexturedSkinnerNode>("arm_l");
            _f_l_4 = _wolfSpine.FindById<TexturedSkinnerNode>("f_l_4");
            _f_l_3 = _wolfSpine.FindById<TexturedSkinnerNode>("f_l_3");
            _f_l_2 = _wolfSpine.FindById<TexturedSkinnerNode>("f_l_2");
            _f_l_1 = _wolfSpine.FindById<TexturedSkinnerNode>("f_l_1");
            _tail = _wolfSpine.FindById<TexturedSkinnerNode>("tail");
            _leg22 = _wolfSpine.FindById<TexturedSkinnerNode>("leg22");
            _leg1 = _wolfSpine.FindById<TexturedSkinnerNode>("leg1");
            _body = _wolfSpine.FindById<TexturedSkinnerNode>("body");
            _arm_r1 = _wolfSpine.FindById<TexturedSkinnerNode>("arm_r1");
            _cloak_3 = _wolfSpine.FindById<TexturedSkinnerNode>("cloak_3");
            _tail_22 = _wolfSpine.FindById<TexturedSkinnerNode>("tail_22");
            _head = _wolfSpine.FindById<TexturedSkinnerNode>("head");
            _beard = _wolfSpine.FindById<TexturedSkinnerNode>("beard");
            _lip = _wolfSpine.FindById<TexturedSkinnerNode>("lip");
            _chek = _wolfSpine.FindById<TexturedSkinnerNode>("chek");
            _nous1 = _wolfSpine.FindById<TexturedSkinnerNode>("nous1");
            _nous_wool = _wolfSpine.FindById<TexturedSkinnerNode>("nous_wool");
            _nous12 = _wolfSpine.FindById<TexturedSkinnerNode>("nous12");
            _eye12 = _wolfSpine.FindById<TexturedSkinnerNode>("eye12");
            _eye1 = _wolfSpine.FindById<TexturedSkinnerNode>("eye1");
            _wool2 = _wolfSpine.FindById<TexturedSkinnerNode>("wool2");
            _wool1 = _wolfSpine.FindById<TexturedSkinnerNode>("wool1");
            _veco12 = _wolfSpine.FindById<TexturedSkinnerNode>("veco12");
            _veco1 = _wolfSpine.FindById<TexturedSkinnerNode>("veco1");
            _pupil12 = _wolfSpine.FindById<TexturedSkinnerNode>("pupil12");
            _pupil1 = _wolfSpine.FindById<TexturedSkinnerNode>("pupil1");
            _lid12 = _wolfSpine.FindById<TexturedSkinnerNode>("lid12");
            _cloak_2 = _wolfSpine.FindById<TexturedSkinnerNode>("cloak_2");
            _ear2 = _wolfSpine.FindById<TexturedSkinnerNode>("ear2");
            _ear1 = _wolfSpine.FindById<TexturedSkinnerNode>("ear1");
            _foot_r = _wolfSpine.FindById<TexturedSkinnerNode>("foot_r");
            _finger_r_11 = _wolfSpine.FindById<TexturedSkinnerNode>("finger_r_11");
            _fr_4 = _wolfSpine.FindById<TexturedSkinnerNode>("fr_4");
            _fr_3 = _wolfSpine.FindById<TexturedSkinnerNode>("fr_3");
            _fr_2 = _wolfSpine.FindById<TexturedSkinnerNode>("fr_2");
            _brovs12 = _wolfSpine.FindById<TexturedSkinnerNode>("brovs12");
            _brovs1 = _wolfSpine.FindById<TexturedSkinnerNode>("brovs1");
            _cloaks_shadow = _wolfSpine.FindById<TexturedSkinnerNode>("cloaks_shadow");
            _cloak_1 = _wolfSpine.FindById<TexturedSkinnerNode>("cloak_1");
            // The card2 mesh is the node whose parent and draw order Setup uses to place the cards
            // container.
            _card2 = _wolfSpine.FindById<TexturedMeshNode>("card2");
            _arm_r3 = _wolfSpine.FindById<TexturedSkinnerNode>("arm_r3");
            _shadow = _wolfSpine.FindById<TexturedSkinnerNode>("shadow");
            _brush_r = _wolfSpine.FindById<TexturedSkinnerNode>("brush_r");
            _arm_r1_new = _wolfSpine.FindById<TexturedSkinnerNode>("arm_r1_new");
            // Each placeholder is searched inside its own item button, so placeholder i always
            // belongs to item_i, as the index map in the constructor assumes.
            _cardPlaceholder_0 = _item_0.FindById<ColorCorrectionNode>("cardPlaceholder_0");
            _cardPlaceholder_2 = _item_2.FindById<ColorCorrectionNode>("cardPlaceholder_2");
            _cardPlaceholder_1 = _item_1.FindById<ColorCorrectionNode>("cardPlaceholder_1");
            // FindAllById keeps every node with these ids, since a single-result lookup would
            // return only one of them.
            _wolfSpinearm_r2 = _wolfSpine.FindAllById<TexturedSkinnerNode>("arm_r2");
            _wolfSpineteech = _wolfSpine.FindAllById<TexturedSkinnerNode>("teech");
            _wolfSpinelid1 = _wolfSpine.FindAllById<TexturedSkinnerNode>("lid1");
            _wolfSpinefr_1 = _wolfSpine.FindAllById<TexturedSkinnerNode>("fr_1");
            // From here the container hierarchy is walked down from root, one level per parent, so
            // each field depends on the one it is searched under.
            _all = _root.FindById<ContainerNode>("all");
            _foot13 = _all.FindById<ContainerNode>("foot13");
            _foot15 = _all.FindById<ContainerNode>("foot15");
            _all4 = _all.FindById<ContainerNode>("all4");
            _leg13 = _foot13.FindById<ContainerNode>("leg13");
            _foot1 = _foot15.FindById<ContainerNode>("foot1");
            _body1 = _all4.FindById<ContainerNode>("body1");
            _tall1 = _all4.FindById<ContainerNode>("tall1");
            _all4leg1 = _all4.FindById<ContainerNode>("leg1");
            _leg_l1 = _all4.FindById<ContainerNode>("leg_l1");
            _leg_l13 = _foot1.FindById<ContainerNode>("leg_l13");
            _cloak = _body1.FindById<ContainerNode>("cloak");
            _tall12 = _tall1.FindById<ContainerNode>("tall12");
            _leg12 = _all4leg1.FindById<ContainerNode>("leg12");
            _leg_l12 = _leg_l1.FindById<ContainerNode>("leg_l12");
            _cloakhead = _cloak.FindById<ContainerNode>("head");
            _sholders = _cloak.FindById<ContainerNode>("sholders");
            _sholders2 = _cloak.FindById<ContainerNode>("sholders2");
            _ok_body = _cloak.FindById<ContainerNode>("ok_body");
            _no_body = _cloak.FindById<ContainerNode>("no_body");
            _body13 = _cloak.FindById<ContainerNode>("body13");
            _cloak2 = _cloak.FindById<ContainerNode>("cloak2");
            _cloak9 = _cloak.FindById<ContainerNode>("cloak9");
            _cloak13 = _cloak.FindById<ContainerNode>("cloak13");
            _tall13 = _tall12.FindById<ContainerNode>("tall13");
            _headear2 = _cloakhead.FindById<ContainerNode>("ear2");
            _headear1 = _cloakhead.FindById<ContainerNode>("ear1");
            _nous = _cloakhead.FindById<ContainerNode>("nous");
            _ok = _cloakhead.FindById<ContainerNode>("ok");
            _no = _cloakhead.FindById<ContainerNode>("no");
            _eye = _cloakhead.FindById<ContainerNode>("eye");
            _headeye1 = _cloakhead.FindById<ContainerNode>("eye1");
            _br2 = _cloakhead.FindById<ContainerNode>("br2");
            _br4 = _cloakhead.FindById<ContainerNode>("br4");
            _br3 = _cloakhead.FindById<ContainerNode>("br3");
            _br = _cloakhead.FindById<ContainerNode>("br");
            _all62 = _cloakhead.FindById<ContainerNode>("all62");
            _all75 = _cloakhead.FindById<ContainerNode>("all75");
            _all78 = _cloakhead.FindById<ContainerNode>("all78");
            _head2 = _cloakhead.FindById<ContainerNode>("head2");
            _head3 = _cloakhead.FindById<ContainerNode>("head3");
            _head4 = _cloakhead.FindById<ContainerNode>("head4");
            _arm_r1_card = _sholders.FindById<ContainerNode>("arm_r1_card");
            _arm_l14 = _sholders2.FindById<ContainerNode>("arm_l14");
            _cloak3 = _cloak2.FindById<ContainerNode>("cloak3");
            _cloak10 = _cloak9.FindById<ContainerNode>("cloak10");
            _cloak14 = _cloak13.FindById<ContainerNode>("cloak14");
            _cloak17 = _cloak13.FindById<ContainerNode>("cloak17");
            _tall14 = _tall13.FindById<ContainerNode>("tall14");
            _all63 = _all62.FindById<ContainerNode>("all63");
            _all65 = _all62.FindById<ContainerNode>("all65");
            _all67 = _all62.FindById<ContainerNode>("all67");
            _all69 = _all62.FindById<ContainerNode>("all69");
            _all71 = _all62.FindById<ContainerNode>("all71");
            _all73 = _all62.FindById<ContainerNode>("all73");
            _arm_r12 = _arm_r1_card.FindById<ContainerNode>("arm_r12");
            _arm_r13 = _arm_r1_card.FindById<ContainerNode>("arm_r13");
            _arm_l15 = _arm_l14.FindById<ContainerNode>("arm_l15");
            _cloak4 = _cloak3.FindById<ContainerNode>("cloak4");
            _cloak11 = _cloak10.FindById<ContainerNode>("cloak11");
            _cloak15 = _cloak14.FindById<ContainerNode>("cloak15");
            _cloak18 = _cloak17.FindById<ContainerNode>("cloak18");
            _tall16 = _tall14.FindById<ContainerNode>("tall16");
            _all64 = _all63.FindById<ContainerNode>("all64");
            _all66 = _all65.FindById<ContainerNode>("all66");
            _all68 = _all67.FindById<ContainerNode>("all68");
            _all70 = _all69.FindById<ContainerNode>("all70");
            _all72 = _all71.FindById<ContainerNode>("all72");
            _all74 = _all73.FindById<ContainerNode>("all74");
            _all22 = _arm_r12.FindById<ContainerNode>("all22");
            _all28 = _arm_r13.FindById<ContainerNode>("all28");
            _arm_l17 = _arm_l15.FindById<ContainerNode>("arm_l17");
            _cloak5 = _cloak4.FindById<ContainerNode>("cloak5");
            _cloak12 = _cloak11.FindById<ContainerNode>("cloak12");
            _cloak16 = _cloak15.FindById<ContainerNode>("cloak16");
            _cloak19 = _cloak18.FindById<ContainerNode>("cloak19");
            _all54 = _all22.FindById<ContainerNode>("all54");
            _all56 = _all22.FindById<ContainerNode>("all56");
            _all58 = _all22.FindById<ContainerNode>("all58");
            _all60 = _all22.FindById<ContainerNode>("all60");
            _all40 = _all28.FindById<ContainerNode>("all40");
            _all41 = _all28.FindById<ContainerNode>("all41");
            _all42 = _all28.FindById<ContainerNode>("all42");
            _all76 = _all28.FindById<ContainerNode>("all76");
            _all45 = _arm_l17.FindById<ContainerNode>("all45");
            _all47 = _arm_l17.FindById<ContainerNode>("all47");
            _all49 = _arm_l17.FindById<ContainerNode>("all49");
            _all51 = _arm_l17.FindById<ContainerNode>("all51");
            _cloak6 = _cloak5.FindById<ContainerNode>("cloak6");
            _cloak20 = _cloak19.FindById<ContainerNode>("cloak20");
            _all55 = _all54.FindById<ContainerNode>("all55");
            _all57 = _all56.FindById<ContainerNode>("all57");
            _all59 = _all58.FindById<ContainerNode>("all59");
            _all61 = _all60.FindById<ContainerNode>("all61");
            _all43 = _all40.FindById<ContainerNode>("all43");
            // card_2 sits under all41 in the arm_r1_card branch. Setup binds the cards container's
            // parent transform to it.
            _card_2 = _all41.FindById<ContainerNode>("card_2");
            _all77 = _all76.FindById<ContainerNode>("all77");
            _all46 = _all45.FindById<ContainerNode>("all46");
            _all48 = _all47.FindById<ContainerNode>("all48");
            _all50 = _all49.FindById<ContainerNode>("all50");
            _all52 = _all51.FindById<ContainerNode>("all52");
            _cloak7 = _cloak6.FindById<ContainerNode>("cloak7");
            _racurs_cloak21 = _cloak20.FindById<ContainerNode>("racurs_cloak21");
            _cloak8 = _cloak7.FindById<ContainerNode>("cloak8");
            base.InitializeComponents();
        }

        /// <summary>
        /// A single static behavior, created once with the type and shared by every instance of
        /// this popup.
        /// </summary>
        public static readonly IShowingBehavior<AbstractNode> ShowingBehavior = SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.SnapshotWithFadeBackShowingBehavior();
    }
}
