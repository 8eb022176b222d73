/*
 * Runs the map selection popup for the Civil3 map. It binds scene nodes by id, wires button clicks
 * to the close, rules, sell, random-choice and payment handlers, and turns model data into named
 * events on each node's state machine. WithData is the entry point: it keeps a filtered list of
 * selectable items, builds a Civil3UiModel, shows the guard, the controls and each boat group,
 * then plays the map's show animation. Sell and DoRandomChoose set the _sellSelecting and
 * _perlSelecting flags, and ShowConfirmation reads them to choose which dialog to show. A guard
 * purchase goes out through two events, and the presenter answers through ShowPaymentPage,
 * ShowPaymentPageFailed and ShowPaymentComplete.
 */
namespace BRITEVEX.Civil3Map.UI
{
    using ContentSystem.Scenes;
    using Monosyne;
    using Monosyne.Components;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Renderers;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Monosyne.Utils;
    using Payments.API.Model;
    using PaymentPageTemplate.API.Model;
    using ProgressMap.Dto;
    using ProgressMap.Model;
    using ProgressMap.UI;
    using Segmentation.API;
    using SF.Common.Logging;
    using SF.Common.UI;
    using SF.Common.Utils;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using TextValueFormatter;
    using TextValueFormatter.Implementation.Container;
    using UI.Models;
    using XLog;

    /// <summary>
    /// The scene resource attribute ties this class to its V3 scene object. Every id that
    /// InitializeComponents looks up must exist inside that scene.
    /// </summary>
    [SceneResource("ProgressMapsModule/progressMap_2/scene@.object", ScreenConstructor.Screen, SceneVersion.V3)]
    public class Civil3MapSelectionPopup : MapSelectionPopupBase, IProgressMapPaymentPresenter
    {
        #region Fields

        /// <summary>
        /// Used only in WithData, to log exceptions thrown while the model is turned into UI state.
        /// </summary>
        private static readonly XLog.Logger Log = LogManager.Default.GetLogger<Civil3MapSelectionPopup>();
        /// <summary>
        /// A single static formatter for the average bet. Both the map label and the sell
        /// confirmation label use it.
        /// </summary>
        private static readonly RangeFormatContainer RangeFormat = new RangeFormatContainer(RangeFormatterInfoPresets.ShortRangeFormatterInfos);

        /// <summary>
        /// Maps an item type to a state-event template for _process_messages, filled with the group
        /// id. For example, CONTRACTS in group 2 gives "contract_2". GUARD and SELL_COMMISSIONS
        /// have no entry, so no process message is posted for them.
        /// </summary>
        private static readonly Dictionary<string, string> ProcessIconMapping = new Dictionary<string, string>
        {
            { "BOAT", "boat_{0}" },
            { "CONTRACTS", "contract_{0}" },
            { "SET_SAIL", "set_sail_{0}" }
        };

        // Assets
        private const string Default = "default";
        /// <summary>
        /// Event names that are posted to node state machines throughout this class. PostEventOn
        /// and PostEventUp pick between them from a boolean.
        /// </summary>
        private const string Dis = "dis";
        private const string On = "on";
        private const string Up = "up";
        private const string Hide = "hide";
        /// <summary>
        /// Id of the counter text child inside each count_N button. ShowItems and
        /// InitializeComponents both look it up by this id.
        /// </summary>
        private const string TxtCounter = "txt_counter";

        /// <summary>
        /// Templates filled with an index through string.Format. SoundTemplate gets a random 0 to
        /// 4, and the others get the group number 1 to 4 in ShowItems.
        /// </summary>
        private const string SoundTemplate = "sound_{0}";
        private const string ItemTemplate = "item_{0}";
        private const string CountTemplate = "count_{0}";
        private const string ContractTemplate = "contract_{0}";
        private const string SetSailTemplate = "set_sail_{0}";
        private const string RequiredSailTemplate = "set_sailReady_{0}";
        private const string BoatTemplate = "boat_{0}";

        private const int LinesAmount = 20;

        /// <summary>
        /// Taken from the game in the constructor. Used to pick the voiceover sound index in
        /// ShowProgressMap and DoRandomChoose.
        /// </summary>
        private readonly Random _random;

        /// <summary>
        /// Set by DoRandomChoose before it simulates an item click. ShowConfirmation then shows the
        /// random-choose dialog instead of the items dialog, and OnItemClicked skips its process
        /// message. ShowConfirmation clears the flag.
        /// </summary>
        private bool _perlSelecting;
        /// <summary>
        /// Set by Sell. ShowConfirmation clears it when it opens the sell dialog, and it takes
        /// priority over _perlSelecting there.
        /// </summary>
        private bool _sellSelecting;

        /// <summary>
        /// The chip model's average bet with the fraction dropped. For example, 1234.7 is stored as
        /// 1234.
        /// </summary>
        private double _averageTotalBet;

        /// <summary>
        /// The mode from the last WithData call. OnBackButton closes the popup only in Selection
        /// mode.
        /// </summary>
        private MapMode _mode;
        /// <summary>
        /// The server's selectable items without SELL_COMMISSIONS. It is the pool DoRandomChoose
        /// picks from. After a successful guard purchase its group 0 entry is removed.
        /// </summary>
        private List<MapItemDto> _selectable;
        /// <summary>
        /// Set by ShowPaymentPage and read by BuyGuard. It stays null until the presenter has sent
        /// a payment option.
        /// </summary>
        private PaymentPageTemplateOptionModel _paymentOptionModel;

        /// <summary>
        /// A widget sized to the root and set to accept touch. It is drawn just below the
        /// confirmation dialogs and is shown only while a confirmation is open.
        /// </summary>
        private Monosyne.Scene.V3.Widgets.WidgetNode _confirmationWidget;

        /// <summary>
        /// Public scene node references. Their names mirror the scene ids, and InitializeComponents
        /// assigns all of them.
        /// </summary>
        public ControlNode _map;
        public ControlNode _confirmation_dialogs;
        public ButtonNode _count_1;
        public ButtonNode _count_3;
        public ButtonNode _count_4;
        public ButtonNode _count_2;
        public ButtonNode _item_4;
        public ButtonNode _item_3;
        public ButtonNode _item_0;
        public ButtonNode _item_1;
        public ButtonNode _item_2;
        public ButtonNode _set_sail_4;
        public ButtonNode _set_sail_1;
        public ButtonNode _set_sail_2;
        public ButtonNode _set_sail_3;
        public ControlNode _set_sailReady_3;
        public ControlNode _set_sailReady_2;
        public ControlNode _set_sailReady_4;
        public ControlNode _set_sailReady_1;
        public ButtonNode _btn_0;
        public ButtonNode _btn_1;
        public ButtonNode _btn_2;
        public BitmapTextNode _txt_averageBet;
        public ButtonNode _btn_3;
        public ControlNode _title;
        public RenderTargetNode _render_building;
        public RenderTargetNode _renderLoad;
        public RenderTargetNode _renderGlow;
        public RenderTargetNode _renderCicle;
        public RenderTargetNode _render_target_0;
        public ControlNode _info_holder;
        public ControlNode _random_voiceoverBtn;
        public ControlNode _map_voiceover;
        public ControlNode _sound_bg;
        public ControlNode _sound_boat;
        public ControlNode _sound_contract;
        public ControlNode _sound_button;
        public ControlNode _sound_setSail;
        public ControlNode _sound_selectContract;
        public ControlNode _sound_letChoose;
        public ControlNode _sound_btnYes;
        public ControlNode _sound_btnNo;
        public ControlNode _sound_appearGuard;
        public ControlNode _confirm_sell;
        public ControlNode _confirm_guard;
        public ControlNode _confirm_items;
        public ControlNode _confirm_randomChoose;
        public ControlNode _build;
        public ControlNode _personLoad;
        public ControlNode _personGlow;
        public ControlNode _personCicle;
        public ControlNode _render_0;
        public BitmapTextNode _txt_confirnAverageBet;
        public ControlNode _effect;
        public ButtonNode _btn_protected_no;
        public ButtonNode _btn_protected_yes;
        public ButtonNode _btn_protected_bay;
        public ControlNode _process_messages;
        public BitmapTextNode _count_1txt_counter;
        public BitmapTextNode _count_3txt_counter;
        public BitmapTextNode _count_4txt_counter;
        public BitmapTextNode _count_2txt_counter;
        public ButtonNode _confirm_sellbtn_no;
        public ButtonNode _confirm_itemsbtn_no;
        public ButtonNode _confirm_randomChoosebtn_no;
        public ButtonNode _confirm_sellbtn_yes;
        public ButtonNode _confirm_itemsbtn_yes;
        public ButtonNode _confirm_randomChoosebtn_yes;
        public BitmapTextNode _txt_0;

        #endregion

        #region Constructors

        /// <summary>
        /// Every field used here is assigned only in InitializeComponents. The constructor body
        /// therefore relies on that having run during base construction.
        /// </summary>
        public Civil3MapSelectionPopup(ContainerNode node, IHierarchicContentManager contentManager, Monosyne.Game game)
            : base(node, contentManager)
        {
            // The random source is captured before any handler that uses it can fire.
            _random = game.Random;

            // Closing by button reports no selection, with -1 as the index.
            _btn_3.Clicked += () => OnClosePopup(new MapSelectionPopupResult(MapSelectionType.None, -1));
            // The rules button shows the rules inside _info_holder.
            _btn_0.Clicked += () => ShowRules(_info_holder);
            _btn_1.Clicked += Sell;
            _btn_2.Clicked += DoRandomChoose;

            // The yes and no buttons of all three plain dialogs share the same Confirm and
            // DisConfirm handlers. Which action runs is decided by the base class, not by which
            // dialog is open.
            _confirm_sellbtn_yes.Clicked += Confirm;
            _confirm_sellbtn_no.Clicked += DisConfirm;

            _confirm_itemsbtn_yes.Clicked += Confirm;
            _confirm_itemsbtn_no.Clicked += DisConfirm;

            _confirm_randomChoosebtn_yes.Clicked += Confirm;
            _confirm_randomChoosebtn_no.Clicked += DisConfirm;

            // In the guard dialog, yes and no behave like the other dialogs. The buy button starts
            // a payment instead.
            _btn_protected_no.Clicked += DisConfirm;
            _btn_protected_yes.Clicked += Confirm;
            _btn_protected_bay.Clicked += BuyGuard;

            // Turns on the base class's confirmation step. Its ShowConfirmation, HideConfirmation
            // and HideDisConfirmation hooks are overridden below.
            ConfirmationNeeded = true;

            // The widget must exist before the next line reads its DrawOrder. With the widget at
            // 1000, the dialogs are drawn at 1001, above it.
            CreateConfirmationWidget(game);
            _confirmation_dialogs.DrawOrder = _confirmationWidget.DrawOrder + 1;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Item buttons are built and subscribed before the model is read, so they stay wired even
        /// if the try block throws. Any exception is logged and swallowed, and the map is still
        /// shown. Returns this so calls can be chained.
        /// </summary>
        public override MapSelectionPopupBase WithData(MapModel model, Chips.Api.Model.ChipsDtoModel chipsModel)
        {
            SelectableItems = BuildSelectableItems();
            SubscribeItemButtons();

            try
            {
                // SELL_COMMISSIONS is excluded because selling has its own button. DoRandomChoose
                // therefore never picks it.
                _selectable = model.Selectable.Where(dto => dto.type != "SELL_COMMISSIONS").ToList();
                _mode = model.MapMode;
                var uiModel = new Civil3UiModelBuilder().Build(model);
                // Math.Floor truncates toward negative infinity. For example, 57.9 becomes 57 and
                // is then shown as a formatted range.
                _averageTotalBet = Math.Floor(chipsModel.AverageBet);
                // An average that IsInsignificant judges within 0.01 of zero leaves the label
                // blank rather than showing a formatted zero.
                _txt_averageBet.TextLineRenderer.Text = _averageTotalBet.IsInsignificant(0.01) ? string.Empty : RangeFormat.Format(_averageTotalBet);
                ShowGuard(uiModel.Guard);
                ShowControls(uiModel);
                // Each boat key is a group index. ShowItems turns the key into node ids, so every
                // key must have matching item_, count_, set_sail_ and set_sailReady_ nodes in the
                // scene.
                foreach (var boat in uiModel.Boats)
                {
                    ShowItems(boat.Key, boat.Value);
                }
            }
            catch (Exception e)
            {
                Log.Error(LogCategory.Feature, "Error during showing Civil3 selection popup", e);
            }
            // This call is outside the try block, so the map animates in even when building the UI
            // state failed.
            ShowProgressMap(model.MapMode);

            return this;
        }

        /// <summary>
        /// Group 0 holds only the guard button. Groups 1 to 4 each hold a boat, contracts and
        /// set-sail button. The type strings here are what OnItemClicked receives and what
        /// DoRandomChoose matches against each item's type.
        /// </summary>
        protected override Dictionary<int, KeyValuePair<ButtonNode, string>[]> BuildSelectableItems()
        {
            var result = new Dictionary<int, KeyValuePair<ButtonNode, string>[]>();
            result.Add(0, new[]
            {
                new KeyValuePair<ButtonNode, string>(_item_0, "GUARD"),
            });
            result.Add(1, new[]
            {
                new KeyValuePair<ButtonNode, string>(_item_1, "BOAT"),
                new KeyValuePair<ButtonNode, string>(_count_1, "CONTRACTS"),
                new KeyValuePair<ButtonNode, string>(_set_sail_1, "SET_SAIL")
            });
            result.Add(2, new[]
            {
                new KeyValuePair<ButtonNode, string>(_item_2, "BOAT"),
                new KeyValuePair<ButtonNode, string>(_count_2, "CONTRACTS"),
                new KeyValuePair<ButtonNode, string>(_set_sail_2, "SET_SAIL")
            });
            result.Add(3, new[]
            {
                new KeyValuePair<ButtonNode, string>(_item_3, "BOAT"),
                new KeyValuePair<ButtonNode, string>(_count_3, "CONTRACTS"),
                new KeyValuePair<ButtonNode, string>(_set_sail_3, "SET_SAIL")
            });
            result.Add(4, new[]
            {
                new KeyValuePair<ButtonNode, string>(_item_4, "BOAT"),
                new KeyValuePair<ButtonNode, string>(_count_4, "CONTRACTS"),
                new KeyValuePair<ButtonNode, string>(_set_sail_4, "SET_SAIL")
            });

            return result;
        }

        /// <summary>
        /// Called by the payment presenter after RequestPaymentPageTemplate. It opens the guard
        /// dialog and writes the shortened cost on the buy button. It also keeps the option so
        /// BuyGuard can pay for it.
        /// </summary>
        public void ShowPaymentPage(PaymentPageType type, PaymentPageTemplateOptionModel option)
        {
            Confirm_guard_Show();
            _txt_0.TextRenderer.Text = option.Cost.ToShortenedString(4, "#,0");
            _paymentOptionModel = option;
        }

        /// <summary>
        /// On failure the guard dialog is sent its show_0 state instead of show.
        /// </summary>
        public void ShowPaymentPageFailed(PaymentPageType type)
        {
            Confirm_guard_Show0();
        }

        /// <summary>
        /// An unsuccessful payment changes nothing on screen. A successful one rebuilds the UI
        /// model from the updated map model.
        /// </summary>
        public void ShowPaymentComplete(bool successful, MapModel model)
        {
            if (successful)
            {
                var uiModel = new Civil3UiModelBuilder().Build(model);
                if (uiModel.Guard.GuardShown)
                {
                    ShowGuard(uiModel.Guard);
                    // Once the guard is shown, group 0 leaves the random pool. If no entry has
                    // group 0, FirstOrDefault gives null, and since the list holds no nulls,
                    // nothing is removed.
                    _selectable.Remove(_selectable.FirstOrDefault(d => d.groupId == 0));
                }
                // The controls are refreshed after any successful payment, whether or not the
                // guard is now shown.
                ShowControls(uiModel);
            }
        }

        #endregion

        #region Event handling

        /// <summary>
        /// The order of checks sets priority. A selected guard wins over both flags, so a random
        /// pick that lands on the guard requests a payment page and clears _perlSelecting. The sell
        /// flag is checked before the random flag. Any other selection falls through to the items
        /// dialog.
        /// </summary>
        protected override void ShowConfirmation()
        {
            _confirmationWidget.Visible = true;

            if (Selected != null && Selected.Id == "item_0")
            {
                // No dialog is opened here. The payment presenter replies through ShowPaymentPage
                // or ShowPaymentPageFailed, which show the guard dialog.
                RequestPaymentPageTemplate(PaymentPageType.item_0, GameFeature.Unknown, false);
                _perlSelecting = false;
            }
            else if (_sellSelecting)
            {
                _sellSelecting = false;
                Confirm_sell_Show();
            }
            else if (_perlSelecting)
            {
                Confirm_randomChoose_Show();
                _perlSelecting = false;
            }
            else
            {
                // Reached for a boat, contracts or set-sail item the player clicked directly.
                Confirm_items_Show();
            }
        }

        /// <summary>
        /// Plays the map's show state. In Selection mode it also posts one of sound_0 to sound_4 to
        /// the map voiceover node, because the upper bound of 5 is exclusive.
        /// </summary>
        private async void ShowProgressMap(MapMode mode)
        {
            Map_Show();

            if (mode == MapMode.Selection)
            {
                _map_voiceover.PostStateMachineEvent(string.Format(SoundTemplate, _random.Next(0, 5)));
            }
        }

        /// <summary>
        /// Only Selection mode reacts to the back button, closing with no selection. In other modes
        /// the back button is ignored.
        /// </summary>
        protected override void OnBackButton()
        {
            switch (_mode)
            {
                case MapMode.Selection:
                    {
                        OnClosePopup(new MapSelectionPopupResult(MapSelectionType.None, -1));
                        break;
                    }
            }
        }

        /// <summary>
        /// If an item is selected, its animation plays first. BOAT entries get build_anim and every
        /// other type, the guard included, gets load. The method then waits 3000 ms and awaits the
        /// map's hide state before the base class closes. First throws if Selected is not one of
        /// the mapped item buttons.
        /// </summary>
        protected override async void OnClosePopup(MapSelectionPopupResult result)
        {
            if (Selected != null)
            {
                var loading = SelectableItems.Values.SelectMany(i => i).First(i => i.Key == Selected).Value == "BOAT";
                Selected.PostStateMachineEvent(loading ? "build_anim" : "load");
                await Task.Delay(3000);
            }

            await _map.PostStateMachineEventAsync(Hide);
            base.OnClosePopup(result);
        }

        /// <summary>
        /// Runs the same steps as HideDisConfirmation. It additionally disables the rules, sell and
        /// random buttons and every map item, so nothing else can be chosen afterward.
        /// </summary>
        protected override void HideConfirmation()
        {
            _btn_0.Disabled = true;
            _btn_1.Disabled = true;
            _btn_2.Disabled = true;

            DisableMapItems();

            _confirmationWidget.Visible = false;

            ConfirmationDialogsDefault();
        }

        /// <summary>
        /// Hides the overlay and resets every dialog, but leaves all buttons usable.
        /// </summary>
        protected override void HideDisConfirmation()
        {
            _confirmationWidget.Visible = false;
            ConfirmationDialogsDefault();
        }

        /// <summary>
        /// For example, SET_SAIL in group 3 posts "set_sail_3". No message is posted during a
        /// random choice or for the guard, and types missing from ProcessIconMapping are skipped.
        /// </summary>
        protected override void OnItemClicked(int groupId, string type)
        {
            if (!_perlSelecting && type != "GUARD" && ProcessIconMapping.TryGetValue(type, out string audiokey))
            {
                _process_messages.PostStateMachineEvent(string.Format(audiokey, groupId));
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// The sell dialog's label is filled before confirmation. Unlike the map label, it shows a
        /// formatted value even when the average is zero. SelectAction("SELL_COMMISSIONS") runs
        /// only through the base class's confirmation path.
        /// </summary>
        private void Sell()
        {
            _sellSelecting = true;
            _txt_confirnAverageBet.TextLineRenderer.Text = RangeFormat.Format(_averageTotalBet);
            DoActionWithConfirmation(() => SelectAction("SELL_COMMISSIONS"));
        }
        /// <summary>
        /// Plays one of sound_0 to sound_4, since the upper bound of 5 is exclusive. When nothing
        /// is selectable only the sound plays.
        /// </summary>
        private void DoRandomChoose()
        {
            _random_voiceoverBtn.PostStateMachineEvent(string.Format(SoundTemplate, _random.Next(0, 5)));
            if (_selectable.Any())
            {
                // Set before the simulated click, so that ShowConfirmation and OnItemClicked see a
                // random choice in progress.
                _perlSelecting = true;
                // The index is uniform over the current pool. For example, with 3 items, Next(3)
                // returns 0, 1 or 2.
                var selected = _selectable[Game.Random.Next(_selectable.Count)];
                // Finds the button in the chosen group whose type matches the item's type, then
                // clicks it. The choice then follows the same path as a manual click.
                SelectableItems[selected.groupId].FirstOrDefault(i => i.Value == selected.type).Key.DoClick();
            }
        }

        /// <summary>
        /// Returns the voiceover node and all four dialogs to their default state. Both hide hooks
        /// call this.
        /// </summary>
        private void ConfirmationDialogsDefault()
        {
            Random_voiceoverBtn_Default();
            Confirm_randomChoose_Default();
            Confirm_guard_Default();
            Confirm_items_Default();
            Confirm_sell_Default();
        }

        /// <summary>
        /// true posts "on" and false posts "default".
        /// </summary>
        private void PostEventOn(ControlNode node, bool isOn)
        {
            PostEvent(node, isOn ? On : Default);
        }

        private void PostEvent(ControlNode node, string eventId)
        {
            node.PostStateMachineEvent(eventId);
        }

        /// <summary>
        /// true posts "up" and false posts "default".
        /// </summary>
        private void PostEventUp(ControlNode node, bool isOn)
        {
            PostEvent(node, isOn ? Up : Default);
        }

        /// <summary>
        /// For example, index 2 resolves item_2, count_2, set_sail_2 and set_sailReady_2 through
        /// BfSearch. The boat, contract and set-sail states are event names taken straight from the
        /// model.
        /// </summary>
        private void ShowItems(int index, MapItemsUiModel model)
        {
            var item = BfSearch<ButtonNode>(string.Format(ItemTemplate, index));
            var count = BfSearch<ButtonNode>(string.Format(CountTemplate, index));
            var setSail = BfSearch<ButtonNode>(string.Format(SetSailTemplate, index));
            var requiredSail = BfSearch<ControlNode>(string.Format(RequiredSailTemplate, index));

            // A count of 0 leaves the counter blank. For example, a count of 3 shows "3".
            var counterText = model.ContractsCount == 0 ? string.Empty : string.Format("{0}", model.ContractsCount);
            count.BfSearch<BitmapTextNode>(TxtCounter).TextLineRenderer.Text = counterText;

            PostEvent(item, model.BoatStatus);
            PostEvent(count, model.ContractState);
            PostEvent(setSail, model.SetSailState);
            PostEventOn(requiredSail, model.RequiredSailEnabled);
            // Whether the item is enabled is set separately from its visual state event.
            item.Disabled = !model.BoatEnabled;
        }

        /// <summary>
        /// The enabled flags and the visual events are set independently.
        /// </summary>
        private void ShowControls(Civil3UiModel model)
        {
            _btn_1.Disabled = !model.SellEnabled;
            _btn_2.Disabled = !model.PerlChooseEnabled;

            PostEvent(_btn_3, model.CloseButtonEnabled ? Up : Default);
            // The sell button gets three states. It is up when sell is enabled. When sell is
            // disabled it is default if the close button is enabled, and dis otherwise. For
            // example, sell off and close on gives default.
            PostEvent(_btn_1, model.SellEnabled ? Up : model.CloseButtonEnabled ? Default : Dis);
            PostEventUp(_btn_2, model.PerlChooseEnabled);
        }

        /// <summary>
        /// The guard button's visual state and its disabled flag both come from the guard model.
        /// </summary>
        private void ShowGuard(GuardUiModel model)
        {
            PostEvent(_item_0, model.GuardBoatState);
            _item_0.Disabled = model.GuardBoatDisabled;
        }

        /// <summary>
        /// The widget is added as a sibling of the confirmation dialogs, so both share one parent.
        /// Its touch area matches the root's size. It starts hidden, and its draw order of 1000 is
        /// what the constructor builds on.
        /// </summary>
        private void CreateConfirmationWidget(Monosyne.Game game)
        {
            _confirmationWidget = new Monosyne.Scene.V3.Widgets.WidgetNode(game);
            _confirmationWidget.TouchableArea = new Rectangle(Root.BoundingRect.Size());

            (_confirmation_dialogs.Parent as ContainerNode).AddChild(_confirmationWidget);
            _confirmationWidget.AcceptTouch = true;
            _confirmationWidget.Visible = false;
            _confirmationWidget.DrawOrder = 1000;
        }

        /// <summary>
        /// Raises RequestPayment with the stored option, then closes the dialog the same way
        /// declining would. Selected is cleared so that a later close plays no item animation.
        /// </summary>
        private void BuyGuard()
        {
            RequestPayment(_paymentOptionModel, TransactionSourceType.civil3_guard_purchase);
            HideDisConfirmation();
            Selected = null;
        }
        #endregion

        /// <summary>
        /// The methods from here on each post one fixed event to one node. The map's events are
        /// default, show, base and hide. Map_Hide posts the same event OnClosePopup awaits, but
        /// does not wait for it.
        /// </summary>
        public void Map_Default()
        {
            _map.PostStateMachineEvent(Default);
        }

        public void Map_Show()
        {
            _map.PostStateMachineEvent("show");
        }
        public void Map_Base()
        {
            _map.PostStateMachineEvent("base");
        }
        public void Map_Hide()
        {
            _map.PostStateMachineEvent(Hide);
        }

        /// <summary>
        /// Contract counter states for group 1. The count_2, count_3 and count_4 wrappers below
        /// follow the same five-event pattern.
        /// </summary>
        public void Count_1_Default()
        {
            _count_1.PostStateMachineEvent(Default);
        }
        public void Count_1_Up()
        {
            _count_1.PostStateMachineEvent(Up);
        }

        public void Count_1_Load()
        {
            _count_1.PostStateMachineEvent("load");
        }
        public void Count_1_Dis()
        {
            _count_1.PostStateMachineEvent(Dis);
        }
        public void Count_1_Hide()
        {
            _count_1.PostStateMachineEvent(Hide);
        }

        public void Count_3_Default()
        {
            _count_3.PostStateMachineEvent(Default);
        }
        public void Count_3_Up()
        {
            _count_3.PostStateMachineEvent(Up);
        }

        public void Count_3_Load()
        {
            _count_3.PostStateMachineEvent("load");
        }
        public void Count_3_Dis()
        {
            _count_3.PostStateMachineEvent(Dis);
        }
        public void Count_3_Hide()
        {
            _count_3.PostStateMachineEvent(Hide);
        }

        public void Count_4_Default()
        {
            _count_4.PostStateMachineEvent(Default);
        }
        public void Count_4_Up()
        {
            _count_4.PostStateMachineEvent(Up);
        }

        public void Count_4_Load()
        {
            _count_4.PostStateMachineEvent("load");
        }
        public void Count_4_Dis()
        {
            _count_4.PostStateMachineEvent(Dis);
        }
        public void Count_4_Hide()
        {
            _count_4.PostStateMachineEvent(Hide);
        }

        public void Count_2_Default()
        {
            _count_2.PostStateMachineEvent(Default);
        }
        public void Count_2_Up()
        {
            _count_2.PostStateMachineEvent(Up);
        }

        public void Count_2_Load()
        {
            _count_2.PostStateMachineEvent("load");
        }
        public void Count_2_Dis()
        {
            _count_2.PostStateMachineEvent(Dis);
        }
        public void Count_2_Hide()
        {
            _count_2.PostStateMachineEvent(Hide);
        }

        /// <summary>
        /// Boat states for group 4. build_anim is the same event OnClosePopup posts to a selected
        /// boat.
        /// </summary>
        public void Item_4_Up()
        {
            _item_4.PostStateMachineEvent(Up);
        }
        public void Item_4_Dis()
        {
            _item_4.PostStateMachineEvent(Dis);
        }
        public void Item_4_BuildAnim()
        {
            _item_4.PostStateMachineEvent("build_anim");
        }
        public void Item_4_BuildStatic()
        {
            _item_4.PostStateMachineEvent("build_static");
        }
        public void Item_4_Hide()
        {
            _item_4.PostStateMachineEvent(Hide);
        }

        public void Item_3_Up()
        {
            _item_3.PostStateMachineEvent(Up);
        }
        public void Item_3_Dis()
        {
            _item_3.PostStateMachineEvent(Dis);
        }
        public void Item_3_BuildAnim()
        {
            _item_3.PostStateMachineEvent("build_anim");
        }
        public void Item_3_BuildStatic()
        {
            _item_3.PostStateMachineEvent("build_static");
        }
        public void Item_3_Hide()
        {
            _item_3.PostStateMachineEvent(Hide);
        }

        /// <summary>
        /// The guard button has load and guard states instead of the boats' build states. Load is
        /// what OnClosePopup posts to a selected guard.
        /// </summary>
        public void Item_0_Up()
        {
            _item_0.PostStateMachineEvent(Up);
        }
        public void Item_0_Dis()
        {
            _item_0.PostStateMachineEvent(Dis);
        }
        public void Item_0_Load()
        {
            _item_0.PostStateMachineEvent("load");
        }
        public void Item_0_Guard()
        {
            _item_0.PostStateMachineEvent("guard");
        }
        public void Item_0_Hide()
        {
            _item_0.PostStateMachineEvent(Hide);
        }

        public void Item_1_Up()
        {
            _item_1.PostStateMachineEvent(Up);
        }
        public void Item_1_Dis()
        {
            _item_1.PostStateMachineEvent(Dis);
        }
        public void Item_1_BuildAnim()
        {
            _item_1.PostStateMachineEvent("build_anim");
        }
        public void Item_1_BuildStatic()
        {
            _item_1.PostStateMachineEvent("build_static");
        }
        public void Item_1_Hide()
        {
            _item_1.PostStateMachineEvent(Hide);
        }

        public void Item_2_Up()
        {
            _item_2.PostStateMachineEvent(Up);
        }
        public void Item_2_Dis()
        {
            _item_2.PostStateMachineEvent(Dis);
        }
        public void Item_2_BuildAnim()
        {
            _item_2.PostStateMachineEvent("build_anim");
        }
        public void Item_2_BuildStatic()
        {
            _item_2.PostStateMachineEvent("build_static");
        }
        public void Item_2_Hide()
        {
            _item_2.PostStateMachineEvent(Hide);
        }

        /// <summary>
        /// Set-sail button states for group 4. The wrappers for groups 1 to 3 below match it.
        /// </summary>
        public void Set_sail_4_Default()
        {
            _set_sail_4.PostStateMachineEvent(Default);
        }
        public void Set_sail_4_Up()
        {
            _set_sail_4.PostStateMachineEvent(Up);
        }

        public void Set_sail_4_Load()
        {
            _set_sail_4.PostStateMachineEvent("load");
        }
        public void Set_sail_4_Dis()
        {
            _set_sail_4.PostStateMachineEvent(Dis);
        }
        public void Set_sail_4_Hide()
        {
            _set_sail_4.PostStateMachineEvent(Hide);
        }

        public void Set_sail_1_Default()
        {
            _set_sail_1.PostStateMachineEvent(Default);
        }
        public void Set_sail_1_Up()
        {
            _set_sail_1.PostStateMachineEvent(Up);
        }

        public void Set_sail_1_Load()
        {
            _set_sail_1.PostStateMachineEvent("load");
        }
        public void Set_sail_1_Dis()
        {
            _set_sail_1.PostStateMachineEvent(Dis);
        }
        public void Set_sail_1_Hide()
        {
            _set_sail_1.PostStateMachineEvent(Hide);
        }

        public void Set_sail_2_Default()
        {
            _set_sail_2.PostStateMachineEvent(Default);
        }
        public void Set_sail_2_Up()
        {
            _set_sail_2.PostStateMachineEvent(Up);
        }

        public void Set_sail_2_Load()
        {
            _set_sail_2.PostStateMachineEvent("load");
        }
        public void Set_sail_2_Dis()
        {
            _set_sail_2.PostStateMachineEvent(Dis);
        }
        public void Set_sail_2_Hide()
        {
            _set_sail_2.PostStateMachineEvent(Hide);
        }

        public void Set_sail_3_Default()
        {
            _set_sail_3.PostStateMachineEvent(Default);
        }
        public void Set_sail_3_Up()
        {
            _set_sail_3.PostStateMachineEvent(Up);
        }

        public void Set_sail_3_Load()
        {
            _set_sail_3.PostStateMachineEvent("load");
        }
        public void Set_sail_3_Dis()
        {
            _set_sail_3.PostStateMachineEvent(Dis);
        }
        public void Set_sail_3_Hide()
        {
            _set_sail_3.PostStateMachineEvent(Hide);
        }

        /// <summary>
        /// The set-sail-ready markers have only default and on. ShowItems drives them through
        /// PostEventOn.
        /// </summary>
        public void Set_sailReady_3_Default()
        {
            _set_sailReady_3.PostStateMachineEvent(Default);
        }
        public void Set_sailReady_3_On()
        {
            _set_sailReady_3.PostStateMachineEvent(On);
        }

        public void Set_sailReady_2_Default()
        {
            _set_sailReady_2.PostStateMachineEvent(Default);
        }
        public void Set_sailReady_2_On()
        {
            _set_sailReady_2.PostStateMachineEvent(On);
        }

        public void Set_sailReady_4_Default()
        {
            _set_sailReady_4.PostStateMachineEvent(Default);
        }
        public void Set_sailReady_4_On()
        {
            _set_sailReady_4.PostStateMachineEvent(On);
        }

        public void Set_sailReady_1_Default()
        {
            _set_sailReady_1.PostStateMachineEvent(Default);
        }
        public void Set_sailReady_1_On()
        {
            _set_sailReady_1.PostStateMachineEvent(On);
        }

        /// <summary>
        /// The bottom-bar buttons: btn_0 opens the rules, btn_1 sells, btn_2 chooses at random and
        /// btn_3 closes.
        /// </summary>
        public void Btn_0_Up()
        {
            _btn_0.PostStateMachineEvent(Up);
        }

        public void Btn_1_Default()
        {
            _btn_1.PostStateMachineEvent(Default);
        }
        public void Btn_1_Up()
        {
            _btn_1.PostStateMachineEvent(Up);
        }
        public void Btn_1_Dis()
        {
            _btn_1.PostStateMachineEvent(Dis);
        }

        public void Btn_2_Default()
        {
            _btn_2.PostStateMachineEvent(Default);
        }
        public void Btn_2_Up()
        {
            _btn_2.PostStateMachineEvent(Up);
        }

        public void Btn_3_Default()
        {
            _btn_3.PostStateMachineEvent(Default);
        }
        public void Btn_3_Up()
        {
            _btn_3.PostStateMachineEvent(Up);
        }

        public void Title_Default()
        {
            _title.PostStateMachineEvent(Default);
        }
        public void Title_Show()
        {
            _title.PostStateMachineEvent("show");
        }

        public void Build_Default()
        {
            _build.PostStateMachineEvent(Default);
        }
        public void Build_Show0()
        {
            _build.PostStateMachineEvent("show_0");
        }

        public void PersonLoad_Default()
        {
            _personLoad.PostStateMachineEvent(Default);
        }
        public void PersonLoad_Show0()
        {
            _personLoad.PostStateMachineEvent("show_0");
        }

        public void PersonGlow_Default()
        {
            _personGlow.PostStateMachineEvent(Default);
        }
        public void PersonGlow_Show0()
        {
            _personGlow.PostStateMachineEvent("show_0");
        }

        public void PersonCicle_Default()
        {
            _personCicle.PostStateMachineEvent(Default);
        }
        public void PersonCicle_Show0()
        {
            _personCicle.PostStateMachineEvent("show_0");
        }

        public void Render_0_Default()
        {
            _render_0.PostStateMachineEvent(Default);
        }
        public void Render_0_Show0()
        {
            _render_0.PostStateMachineEvent("show_0");
        }

        /// <summary>
        /// Fixed-index versions of the random sound that DoRandomChoose posts to the same node.
        /// </summary>
        public void Random_voiceoverBtn_Default()
        {
            _random_voiceoverBtn.PostStateMachineEvent(Default);
        }
        public void Random_voiceoverBtn_Sound0()
        {
            _random_voiceoverBtn.PostStateMachineEvent("sound_0");
        }
        public void Random_voiceoverBtn_Sound1()
        {
            _random_voiceoverBtn.PostStateMachineEvent("sound_1");
        }
        public void Random_voiceoverBtn_Sound2()
        {
            _random_voiceoverBtn.PostStateMachineEvent("sound_2");
        }
        public void Random_voiceoverBtn_Sound3()
        {
            _random_voiceoverBtn.PostStateMachineEvent("sound_3");
        }
        public void Random_voiceoverBtn_Sound4()
        {
            _random_voiceoverBtn.PostStateMachineEvent("sound_4");
        }

        /// <summary>
        /// Fixed-index versions of the random sound that ShowProgressMap posts in Selection mode.
        /// </summary>
        public void Map_voiceover_Default()
        {
            _map_voiceover.PostStateMachineEvent(Default);
        }
        public void Map_voiceover_Sound0()
        {
            _map_voiceover.PostStateMachineEvent("sound_0");
        }
        public void Map_voiceover_Sound1()
        {
            _map_voiceover.PostStateMachineEvent("sound_1");
        }
        public void Map_voiceover_Sound2()
        {
            _map_voiceover.PostStateMachineEvent("sound_2");
        }
        public void Map_voiceover_Sound3()
        {
            _map_voiceover.PostStateMachineEvent("sound_3");
        }
        public void Map_voiceover_Sound4()
        {
            _map_voiceover.PostStateMachineEvent("sound_4");
        }

        /// <summary>
        /// Background sound control, with play and fade states.
        /// </summary>
        public void Sound_bg_Default()
        {
            _sound_bg.PostStateMachineEvent(Default);
        }
        public void Sound_bg_Play()
        {
            _sound_bg.PostStateMachineEvent("play");
        }
        public void Sound_bg_FadeOut()
        {
            _sound_bg.PostStateMachineEvent("fade_out");
        }
        public void Sound_bg_FadeIn()
        {
            _sound_bg.PostStateMachineEvent("fade_in");
        }

        /// <summary>
        /// Per-boat sound events, one per named boat plus the guard.
        /// </summary>
        public void Sound_boat_Default()
        {
            _sound_boat.PostStateMachineEvent(Default);
        }
        public void Sound_boat_Nikitin()
        {
            _sound_boat.PostStateMachineEvent("nikitin");
        }
        public void Sound_boat_Columbus()
        {
            _sound_boat.PostStateMachineEvent("columbus");
        }
        public void Sound_boat_Cheng()
        {
            _sound_boat.PostStateMachineEvent("cheng");
        }
        public void Sound_boat_Magellan()
        {
            _sound_boat.PostStateMachineEvent("magellan");
        }
        public void Sound_boat_Guard()
        {
            _sound_boat.PostStateMachineEvent("guard");
        }

        public void Sound_contract_Default()
        {
            _sound_contract.PostStateMachineEvent(Default);
        }
        public void Sound_contract_Nikitin()
        {
            _sound_contract.PostStateMachineEvent("nikitin");
        }
        public void Sound_contract_Columbus()
        {
            _sound_contract.PostStateMachineEvent("columbus");
        }
        public void Sound_contract_Cheng()
        {
            _sound_contract.PostStateMachineEvent("cheng");
        }
        public void Sound_contract_Magellan()
        {
            _sound_contract.PostStateMachineEvent("magellan");
        }

        public void Sound_button_Default()
        {
            _sound_button.PostStateMachineEvent(Default);
        }
        public void Sound_button_Play()
        {
            _sound_button.PostStateMachineEvent("play");
        }

        public void Sound_setSail_Default()
        {
            _sound_setSail.PostStateMachineEvent(Default);
        }
        public void Sound_setSail_Play()
        {
            _sound_setSail.PostStateMachineEvent("play");
        }

        public void Sound_selectContract_Default()
        {
            _sound_selectContract.PostStateMachineEvent(Default);
        }
        public void Sound_selectContract_Play()
        {
            _sound_selectContract.PostStateMachineEvent("play");
        }

        public void Sound_letChoose_Default()
        {
            _sound_letChoose.PostStateMachineEvent(Default);
        }
        public void Sound_letChoose_Play()
        {
            _sound_letChoose.PostStateMachineEvent("play");
        }

        public void Sound_btnYes_Default()
        {
            _sound_btnYes.PostStateMachineEvent(Default);
        }
        public void Sound_btnYes_Play()
        {
            _sound_btnYes.PostStateMachineEvent("play");
        }

        public void Sound_btnNo_Default()
        {
            _sound_btnNo.PostStateMachineEvent(Default);
        }
        public void Sound_btnNo_Play()
        {
            _sound_btnNo.PostStateMachineEvent("play");
        }

        public void Sound_appearGuard_Default()
        {
            _sound_appearGuard.PostStateMachineEvent(Default);
        }
        public void Sound_appearGuard_Play()
        {
            _sound_appearGuard.PostStateMachineEvent("play");
        }

        /// <summary>
        /// Sell dialog states. ShowConfirmation posts show, and ConfirmationDialogsDefault posts
        /// default.
        /// </summary>
        public void Confirm_sell_Default()
        {
            _confirm_sell.PostStateMachineEvent(Default);
        }
        public void Confirm_sell_Show()
        {
            _confirm_sell.PostStateMachineEvent("show");
        }

        public void Confirm_sellbtn_no_Up()
        {
            _confirm_sellbtn_no.PostStateMachineEvent(Up);
        }
        public void Confirm_sellbtn_yes_Up()
        {
            _confirm_sellbtn_yes.PostStateMachineEvent(Up);
        }

        /// <summary>
        /// Guard dialog states. show comes from ShowPaymentPage and show_0 from
        /// ShowPaymentPageFailed.
        /// </summary>
        public void Confirm_guard_Default()
        {
            _confirm_guard.PostStateMachineEvent(Default);
        }
        public void Confirm_guard_Show()
        {
            _confirm_guard.PostStateMachineEvent("show");
        }
        public void Confirm_guard_Show0()
        {
            _confirm_guard.PostStateMachineEvent("show_0");
        }

        public void Effect_Derfault()
        {
            _effect.PostStateMachineEvent("derfault");
        }
        public void Effect_Play()
        {
            _effect.PostStateMachineEvent("play");
        }

        public void Btn_protected_no_Up()
        {
            _btn_protected_no.PostStateMachineEvent(Up);
        }

        public void Btn_protected_yes_Up()
        {
            _btn_protected_yes.PostStateMachineEvent(Up);
        }

        public void Btn_protected_bay_Up()
        {
            _btn_protected_bay.PostStateMachineEvent(Up);
        }

        /// <summary>
        /// Items dialog states. It is shown for directly clicked boat, contract and set-sail items.
        /// </summary>
        public void Confirm_items_Default()
        {
            _confirm_items.PostStateMachineEvent(Default);
        }
        public void Confirm_items_Show()
        {
            _confirm_items.PostStateMachineEvent("show");
        }

        public void Confirm_itemsbtn_yes_Up()
        {
            _confirm_itemsbtn_yes.PostStateMachineEvent(Up);
        }
        public void Confirm_itemsbtn_no_Up()
        {
            _confirm_itemsbtn_no.PostStateMachineEvent(Up);
        }

        /// <summary>
        /// Fixed versions of the messages OnItemClicked builds from ProcessIconMapping.
        /// </summary>
        public void Process_messages_Default()
        {
            _process_messages.PostStateMachineEvent(Default);
        }
        public void Process_messages_Contract4()
        {
            _process_messages.PostStateMachineEvent("contract_4");
        }
        public void Process_messages_Contract3()
        {
            _process_messages.PostStateMachineEvent("contract_3");
        }
        public void Process_messages_Contract2()
        {
            _process_messages.PostStateMachineEvent("contract_2");
        }
        public void Process_messages_Contract1()
        {
            _process_messages.PostStateMachineEvent("contract_1");
        }
        public void Process_messages_SetSail4()
        {
            _process_messages.PostStateMachineEvent("set_sail_4");
        }
        public void Process_messages_SetSail3()
        {
            _process_messages.PostStateMachineEvent("set_sail_3");
        }
        public void Process_messages_SetSail2()
        {
            _process_messages.PostStateMachineEvent("set_sail_2");
        }
        public void Process_messages_SetSail1()
        {
            _process_messages.PostStateMachineEvent("set_sail_1");
        }
        public void Process_messages_Boat4()
        {
            _process_messages.PostStateMachineEvent("boat_4");
        }
        public void Process_messages_Boat3()
        {
            _process_messages.PostStateMachineEvent("boat_3");
        }
        public void Process_messages_Boat2()
        {
            _process_messages.PostStateMachineEvent("boat_2");
        }
        public void Process_messages_Boat1()
        {
            _process_messages.PostStateMachineEvent("boat_1");
        }

        /// <summary>
        /// Random-choose dialog states. It is shown when _perlSelecting is set.
        /// </summary>
        public void Confirm_randomChoose_Default()
        {
            _confirm_randomChoose.PostStateMachineEvent(Default);
        }
        public void Confirm_randomChoose_Show()
        {
            _confirm_randomChoose.PostStateMachineEvent("show");
        }

        public void Confirm_randomChoosebtn_yes_Up()
        {
            _confirm_randomChoosebtn_yes.PostStateMachineEvent(Up);
        }
        public void Confirm_randomChoosebtn_no_Up()
        {
            _confirm_randomChoosebtn_no.PostStateMachineEvent(Up);
        }

        /// <summary>
        /// Lookups are scoped to a parent, so each parent must be assigned before its children are
        /// searched. The base implementation is called only after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            // The two top-level roots come from the scene object. Everything else is searched
            // under them or their descendants.
            _map = _sceneObject.FindById<ControlNode>("map");
            _confirmation_dialogs = _sceneObject.FindById<ControlNode>("confirmation_dialogs");
            _count_1 = _map.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("count_1");
            _count_3 = _map.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("count_3");
            _count_4 = _map.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("count_4");
            _count_2 = _map.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("count_2");
            _item_4 = _map.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("item_4");
            _item_3 = _map.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("item_3");
            _item_0 = _map.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("item_0");
            _item_1 = _map.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("item_1");
            _item_2 = _map.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("item_2");
            _set_sail_4 = _map.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("set_sail_4");
            _set_sail_1 = _map.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("set_sail_1");
            _set_sail_2 = _map.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("set_sail_2");
            _set_sail_3 = _map.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("set_sail_3");
            _set_sailReady_3 = _map.FindById<ControlNode>("set_sailReady_3");
            _set_sailReady_2 = _map.FindById<ControlNode>("set_sailReady_2");
            _set_sailReady_4 = _map.FindById<ControlNode>("set_sailReady_4");
            _set_sailReady_1 = _map.FindById<ControlNode>("set_sailReady_1");
            _btn_0 = _map.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btn_0");
            _btn_1 = _map.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btn_1");
            _btn_2 = _map.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btn_2");
            _txt_averageBet = _map.FindById<BitmapTextNode>("txt_averageBet");
            _btn_3 = _map.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btn_3");
            _title = _map.FindById<ControlNode>("title");
            _render_building = _map.FindById<RenderTargetNode>("render_building");
            _renderLoad = _map.FindById<RenderTargetNode>("renderLoad");
            _renderGlow = _map.FindById<RenderTargetNode>("renderGlow");
            _renderCicle = _map.FindById<RenderTargetNode>("renderCicle");
            _render_target_0 = _map.FindById<RenderTargetNode>("render_target_0");
            _info_holder = _map.FindById<ControlNode>("info_holder");
            _random_voiceoverBtn = _map.FindById<ControlNode>("random_voiceoverBtn");
            _map_voiceover = _map.FindById<ControlNode>("map_voiceover");
            _sound_bg = _map.FindById<ControlNode>("sound_bg");
            _sound_boat = _map.FindById<ControlNode>("sound_boat");
            _sound_contract = _map.FindById<ControlNode>("sound_contract");
            _sound_button = _map.FindById<ControlNode>("sound_button");
            _sound_setSail = _map.FindById<ControlNode>("sound_setSail");
            _sound_selectContract = _map.FindById<ControlNode>("sound_selectContract");
            _sound_letChoose = _map.FindById<ControlNode>("sound_letChoose");
            _sound_btnYes = _map.FindById<ControlNode>("sound_btnYes");
            _sound_btnNo = _map.FindById<ControlNode>("sound_btnNo");
            _sound_appearGuard = _map.FindById<ControlNode>("sound_appearGuard");
            _confirm_sell = _confirmation_dialogs.FindById<ControlNode>("confirm_sell");
            _confirm_guard = _confirmation_dialogs.FindById<ControlNode>("confirm_guard");
            _confirm_items = _confirmation_dialogs.FindById<ControlNode>("confirm_items");
            _confirm_randomChoose = _confirmation_dialogs.FindById<ControlNode>("confirm_randomChoose");
            // Nodes inside render targets are searched under their own render target node.
            _build = _render_building.FindById<ControlNode>("build");
            _personLoad = _renderLoad.FindById<ControlNode>("personLoad");
            _personGlow = _renderGlow.FindById<ControlNode>("personGlow");
            _personCicle = _renderCicle.FindById<ControlNode>("personCicle");
            _render_0 = _render_target_0.FindById<ControlNode>("render_0");
            _txt_confirnAverageBet = _confirm_sell.FindById<BitmapTextNode>("txt_confirnAverageBet");
            _effect = _confirm_guard.FindById<ControlNode>("effect");
            _btn_protected_no = _confirm_guard.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btn_protected_no");
            _btn_protected_yes = _confirm_guard.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btn_protected_yes");
            _btn_protected_bay = _confirm_guard.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btn_protected_bay");
            _process_messages = _confirm_items.FindById<ControlNode>("process_messages");
            // Same id that ShowItems searches for with BfSearch when it writes the counters.
            _count_1txt_counter = _count_1.FindById<BitmapTextNode>(TxtCounter);
            _count_3txt_counter = _count_3.FindById<BitmapTextNode>(TxtCounter);
            _count_4txt_counter = _count_4.FindById<BitmapTextNode>(TxtCounter);
            _count_2txt_counter = _count_2.FindById<BitmapTextNode>(TxtCounter);
            // Every dialog reuses the ids btn_no and btn_yes. Only the scoped search tells the
            // three pairs apart.
            _confirm_sellbtn_no = _confirm_sell.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btn_no");
            _confirm_itemsbtn_no = _confirm_items.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btn_no");
            _confirm_randomChoosebtn_no = _confirm_randomChoose.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btn_no");
            _confirm_sellbtn_yes = _confirm_sell.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btn_yes");
            _confirm_itemsbtn_yes = _confirm_items.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btn_yes");
            _confirm_randomChoosebtn_yes = _confirm_randomChoose.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btn_yes");
            // The cost label sits inside the buy button. ShowPaymentPage writes to it.
            _txt_0 = _btn_protected_bay.FindById<BitmapTextNode>("txt_0");
            base.InitializeComponents();
        }

        #region IProgressMapPaymentPresenter implementation

        /// <summary>
        /// Starts as an empty delegate, so raising it with no subscribers does not throw. Only
        /// ShowConfirmation raises it, when the guard is selected.
        /// </summary>
        public event Action<PaymentPageType, GameFeature, bool> RequestPaymentPageTemplate = delegate { };

        /// <summary>
        /// Raised only by BuyGuard. The option comes from the last ShowPaymentPage call.
        /// </summary>
        public event Action<PaymentPageTemplateOptionModel, TransactionSourceType> RequestPayment = delegate { };
        #endregion
    }
}
