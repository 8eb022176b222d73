/*
 * Shows a farm-themed map selection popup. It loads a scene resource, posts string events to its
 * nodes' state machines, and reports the user's choice or a dog purchase request.
 * InitializeComponents binds the scene nodes to fields, and the constructor body then wires click
 * handlers to them. WithData turns a MapModel into a FarmUiModel and uses it to draw the dog
 * house, four barns, controls and idle animations. Clicks go through OnItemClicked and the
 * confirmation overlay, and a dog-house choice is sent out through the RequestPaymentPageTemplate
 * and RequestPayment events. Replies come back through ShowPaymentPage, ShowPaymentPageFailed and
 * ShowPaymentComplete, and _selectable, _mode and _moleSelecting are shared by these paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.Common;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Threading;
using SF.Common.UI;
using BRITEVEX.ProgressMap.Dto;
using BRITEVEX.ProgressMap.UI;
using BRITEVEX.Chips.Api.Model;
using XLog;
using BRITEVEX.ProgressMap.Model;
using BRITEVEX.Payments.API.Model;
using PaymentPageTemplate.API.Model;
using BRITEVEX.Segmentation.API;
using BRITEVEX.FarmMarketMap.UI.Models;
using SF.Common.Logging;
using ButtonNode = Monosyne.Scene.V3.Widgets.ButtonNode;

namespace BRITEVEX.FarmMarketMap.UI
{
	/// <summary>
	/// Binds this popup to the scene object at this resource path. Every id looked up in
	/// InitializeComponents must exist in that scene, or the matching field gets whatever FindById
	/// returns for a missing id.
	/// </summary>
	[SceneResource("ProgressMapsModule/progressMap_0/scene@.object", ScreenConstructor.Native)]
	public class FarmMapSelectionPopup : MapSelectionPopupBase, IProgressMapPaymentPresenter
	{
		#region Constants

		/// <summary>
		/// State-machine event names posted to scene nodes. Each value must match a state name
		/// defined in the scene, because the helpers and ShowBarn/ShowControls post these literal
		/// strings.
		/// </summary>
		private const string Default = "default";
		private const string On = "on";
		private const string Up = "up";
		private const string Dis = "dis";
		private const string Show = "show";
		private const string Hide = "hide";
		/// <summary>
		/// Id of the counter text node nested inside each count_N button. ShowBarn and
		/// InitializeComponents both look it up under the count button.
		/// </summary>
		private const string TxtCounter = "txt_counter";
		/// <summary>
		/// Period, in milliseconds, of the looping timer that fires RunIdleAnimation, so one random
		/// idle animation starts every five seconds.
		/// </summary>
		private const int IdleAnimationPeriod = 5000;

		/// <summary>
		/// Format templates filled with string.Format and an index, for example ItemTemplate with 3
		/// gives "item_3" and BuildTemplate with 2 gives "build_2". The templates are used both to
		/// find nodes and as event names for the process icons.
		/// </summary>
		private const string BuildTemplate = "build_{0}";
		private const string AnimationTemplate = "anim_{0}";
		private const string SoundTemplate = "sound_{0}";
		private const string ItemTemplate = "item_{0}";
		private const string AnimalTemplate = "animal_{0}";
		/// <summary>
		/// Takes two placeholders, the barn index and the zero-based animal slot, so barn 2, slot 0
		/// gives "animal_2_0".
		/// </summary>
		private const string BarnAnimalTemplate = "animal_{0}_{1}";
		/// <summary>
		/// Names the secondary button of a barn, for example "item_4_btn". ShowBarn posts the plant
		/// state to it.
		/// </summary>
		private const string ButtonTemplate = "item_{0}_btn";
		private const string PlantTemplate = "plant_{0}";
		private const string CountTemplate = "count_{0}";
		private const string PlateTemplate = "plate_{0}";

		#endregion

		#region Constructor

		/// <summary>
		/// Subscribes each button handler once. Because the body uses _btn_* and the sell-panel
		/// buttons, those fields must already be bound when it runs.
		/// </summary>
		public FarmMapSelectionPopup(ContainerNode node, IHierarchicContentManager contentManager, Game game)
			: base(node, contentManager)
		{

			// Keeps the game's Random in a field that hides a base member through "new". Idle,
			// touch and voiceover picks use it, while DoRandomChoose reads Game.Random directly.
			_random = game.Random;

			// Creates a looping timer but does not start it. InitIdleAnimations starts it only
			// when the model lists at least one idle animation id.
			_timer = new GameTimer(IdleAnimationPeriod, GameTimer.TimerMode.Looping);

			// Stops the timer when the popup closes, so RunIdleAnimation no longer posts "idle"
			// events to its nodes.
			Closed += a => _timer.Stop();

			// The close button sends MapSelectionType.None with -1 and two nulls. OnBackButton
			// sends the same result in view mode.
			_btn_3.Clicked += () => OnClosePopup(new MapSelectionPopupResult(MapSelectionType.None, -1, null, null));

			// Passes _info_holder to ShowRules as the node in which the rules are shown.
			_btn_0.Clicked += () => ShowRules(_info_holder);

			// Starts the sell-farm flow, which sets the sell panel's text and icons before asking
			// for confirmation.
			_btn_1.Clicked += SellFarm;

			// Picks a random selectable item and clicks it in code. See DoRandomChoose and the
			// _moleSelecting branch in OnItemClicked.
			_btn_2.Clicked += DoRandomChoose;

			// Two "no" buttons exist in the sell panel, and both are routed to DisConfirm.
			_no.Clicked += DisConfirm;

			_no_btn.Clicked += DisConfirm;

			// Likewise, both "yes" variants are routed to Confirm.
			_yes.Clicked += Confirm;

			_yes_btn.Clicked += Confirm;

			// The gem-priced "yes" button buys the dog, using the option stored earlier by
			// ShowPaymentPage.
			_yes_gem.Clicked += BuyDog;

			// Sets the confirmation flag before the overlay exists. The overlay is created on the
			// next line and is shown and hidden by the ShowConfirmation and HideConfirmation
			// overrides.
			ConfirmationNeeded = true;

			// Must run before the next line, which reads the overlay's DrawOrder.
			CreateConfirmationWidget(game);

			// Puts the sell panel one step above the overlay (1000 + 1 = 1001). The panel then
			// sits over the full-size touch-accepting overlay, so its yes/no buttons stay
			// reachable while the map underneath is covered.
			_sell.DrawOrder = _confirmationWidget.DrawOrder + 1;
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Rebuilds the item groups, subscribes their buttons, converts the model to UI state and
		/// applies it, then shows the map. It returns this so the call can be chained.
		/// </summary>
		public override MapSelectionPopupBase WithData(MapModel model, ChipsDtoModel chipsModel)
		{
			// Recreates the group dictionary from the bound button fields on each call.
			// SubscribeItemButtons runs only after the new dictionary is assigned.
			SelectableItems = BuildSelectableItems();

			SubscribeItemButtons();

			// Any exception while building or applying the farm UI is logged and swallowed.
			// ShowProgressMap below still runs, so the map appears even if part of the farm failed
			// to draw.
			try
			{
				// Stores the selectable list that DiscardHighlight, DoRandomChoose and
				// ShowPaymentComplete read and change later.
				_selectable = model.Selectable;

				// Stores the mode, which OnBackButton checks before closing.
				_mode = model.MapMode;

				var modelBuilder = new FarmUiModelBuilder();

				var uiModel = modelBuilder.Build(model);

				// Order of steps: the dog house first, then the buttons, then each barn, then idle
				// timers. The just-collected replay comes last because it hides one already-drawn
				// item and draws it again.
				ShowDog(uiModel.Dog);

				ShowControls(uiModel.General);

				// Each key is used as N in item_N, count_N, plant_N, plate_N and item_N_btn, so
				// every key must have matching nodes in the scene.
				foreach (var barn in uiModel.Barns)
				{
					ShowBarn(barn.Key, barn.Value);
				}

				InitIdleAnimations(uiModel.IdleAnimations);

				// Needs SelectableItems from above, because it looks up the just-completed item's
				// button by group and type.
				BuildJustCollectedAnimation(uiModel);
			}
			catch (Exception ex)
			{
				Log.Error(LogCategory.Feature, "Error during showng Farm selection popup", ex);
			}

			// Outside the try, so the map is shown and, in selection mode, a voiceover plays even
			// when drawing failed.
			ShowProgressMap(model.MapMode);

			return this;
		}

		/// <summary>
		/// Redraws the farm only after a successful payment, by rebuilding the UI model from the
		/// updated map model. On failure it changes nothing.
		/// </summary>
		public void ShowPaymentComplete(bool successful, MapModel model)
		{
			if (successful)
			{
				var modelBuilder = new FarmUiModelBuilder();

				var uiModel = modelBuilder.Build(model);

				if (uiModel.Dog.DogShown)
				{
					// Plays the dog's "gem_show" state instead of the usual "on" to mark the
					// purchase.
					ShowDog(uiModel.Dog, "gem_show");

					// Drops the first group-0 entry from the selectable list. The dog house then
					// is no longer picked by DoRandomChoose or dimmed by DiscardHighlight.
					_selectable.Remove(_selectable.FirstOrDefault(d => d.groupId == 0));
				}

				// Refreshes the buttons after any successful payment, whether or not the dog is
				// shown.
				ShowControls(uiModel.General);
			}
		}

		/// <summary>
		/// Puts the sell panel in its "show_0" state and writes the option's cost into the gem
		/// button's text.
		/// </summary>
		public void ShowPaymentPage(PaymentPageType type, PaymentPageTemplateOptionModel option)
		{
			Sell_Show0();
			// Formats the cost with ToShortenedString(4, "#,0") before display.
			_txt_0.TextRenderer.Text = option.Cost.ToShortenedString(4, "#,0");

			// Stored for BuyDog. Until this runs, the field is null, and BuyDog would pass null to
			// RequestPayment.
			_paymentOptionModel = option;
		}

		/// <summary>
		/// When the payment page cannot be shown, it falls back to the plain "show" sell state, the
		/// one ShowConfirmation uses for non-dog items.
		/// </summary>
		public void ShowPaymentPageFailed(PaymentPageType type)
		{
			Sell_Show();
		}

		#endregion

		#region SelectableControlsPopup

		/// <summary>
		/// Maps each group id to its buttons, each tagged with a type. Group 0 holds only the dog
		/// house, and groups 1 to 4 each hold the barn ("BARN"), its count badge ("UNFED_ANIMALS")
		/// and its item button ("ANIMALS"). These tags are matched against MapItemDto.type in
		/// DiscardHighlight, DoRandomChoose and BuildJustCollectedAnimation, and against
		/// ProcessIconMapping in OnItemClicked.
		/// </summary>
		protected override Dictionary<int, KeyValuePair<ButtonNode, string>[]> BuildSelectableItems()
		{
			return new Dictionary<int, KeyValuePair<ButtonNode, string>[]>
			{
				{
					0,
					new[]
					{
                        new KeyValuePair<ButtonNode, string>(_item_0, "DOG")
					}
				},
				{
					1,
					new[]
					{
						new KeyValuePair<ButtonNode, string>(_item_1, "BARN"),
						new KeyValuePair<ButtonNode, string>(_count_1, "UNFED_ANIMALS"),
						new KeyValuePair<ButtonNode, string>(_item_1_btn, "ANIMALS"),
					}
				},
				{
					2,
					new[]
					{
						new KeyValuePair<ButtonNode, string>(_item_2, "BARN"),
						new KeyValuePair<ButtonNode, string>(_count_2, "UNFED_ANIMALS"),
						new KeyValuePair<ButtonNode, string>(_item_2_btn, "ANIMALS"),
					}
				},
				{
					3,
					new[]
					{
						new KeyValuePair<ButtonNode, string>(_item_3, "BARN"),
						new KeyValuePair<ButtonNode, string>(_count_3, "UNFED_ANIMALS"),
						new KeyValuePair<ButtonNode, string>(_item_3_btn, "ANIMALS"),
					}
				},
				{
					4,
					new[]
					{
						new KeyValuePair<ButtonNode, string>(_item_4, "BARN"),
						new KeyValuePair<ButtonNode, string>(_count_4, "UNFED_ANIMALS"),
						new KeyValuePair<ButtonNode, string>(_item_4_btn, "ANIMALS"),
					}
				},
			};
		}

		/// <summary>
		/// The back button closes the popup only in MapMode.View and is ignored in any other mode.
		/// </summary>
		protected override void OnBackButton()
		{
            if (_mode == MapMode.View)
            {
                OnClosePopup(new MapSelectionPopupResult(MapSelectionType.None, -1, null, null));
            }
		}

		/// <summary>
		/// Runs the closing sequence in order. It dims the other selectable items, plays the
		/// selected item's last animation, waits, hides the map and awaits that, and then passes
		/// the result to the base class.
		/// </summary>
		protected override async void OnClosePopup(MapSelectionPopupResult result)
		{
			DiscardHighlight();

			if (Selected != null)
			{
				// Finds the tag of the selected button across all groups. Selected must be one of
				// the buttons in SelectableItems, since First has no fallback.
				var isBarn = SelectableItems.Values
					.SelectMany(i => i)
					.First(i => i.Key == Selected).Value == "BARN";

				// A barn gets "build_anim", while the dog house, count badge and item button get
				// "load".
				Selected.PostStateMachineEvent(isBarn ? "build_anim" : "load");

				// A fixed 3000 ms wait lets that animation play before the map hides. It is not
				// tied to the length of the state.
				await Task.Delay(3000);
            }

			// Waits for the map's hide transition to finish, with no cancellation, before the base
			// close runs.
			await _map.PostStateMachineEventAsync(Hide, CancellationToken.None);

			base.OnClosePopup(result);
		}

		/// <summary>
		/// Shows the overlay first so the map is covered. For the dog house (id "item_0") it raises
		/// RequestPaymentPageTemplate, and the sell panel appears later in ShowPaymentPage or
		/// ShowPaymentPageFailed. Any other selection shows the plain sell panel at once.
		/// </summary>
		protected override void ShowConfirmation()
		{
			_confirmationWidget.Visible = true;

            if (Selected != null && Selected.Id == "item_0")
			{
				RequestPaymentPageTemplate(PaymentPageType.dog, GameFeature.Dog, true);
			}
			else
			{
				Sell_Show();
			}
		}

		/// <summary>
		/// Unlike HideDisConfirmation, this also disables the rules, sell and random buttons and
		/// the map items. The close button _btn_3 is left as it is.
		/// </summary>
		protected override void HideConfirmation()
		{
            _btn_0.Disabled = true;
            _btn_1.Disabled = true;
            _btn_2.Disabled = true;

            DisableMapItems();

            // Returns the sell panel to "default" before hiding the overlay.
            Sell_Default();

            _confirmationWidget.Visible = false;
		}

		/// <summary>
		/// Only resets the sell panel and hides the overlay. Buttons and map items keep their
		/// current enabled state.
		/// </summary>
		protected override void HideDisConfirmation()
		{
			Sell_Default();

			_confirmationWidget.Visible = false;
		}

		/// <summary>
		/// Sets the panel text to "selection", then picks which process icon to show for the
		/// clicked item.
		/// </summary>
		protected override void OnItemClicked(int groupId, string type)
		{
			Process_txt_Selection();

			// DoRandomChoose sets _moleSelecting just before it clicks a random item. While set,
			// the click shows the "animal_5" icon whatever the item is. The flag is then cleared
			// so the next manual click uses the normal mapping.
			if (_moleSelecting)
			{
				Process_icons_Animal5();

				_moleSelecting = false;

				return;
			}

            // The dog house has its own icon state, "animal_0", and does not use the group-based
            // mapping.
            if (type == "DOG")
            {
                Process_icons_Animal0();

                return;
            }
            
			// Fills the tag's template with the group id, for example "UNFED_ANIMALS" in group 3
			// gives "animal_3", "BARN" in group 2 gives "build_2", and "ANIMALS" in group 1 gives
			// "item_1". A tag not in the mapping posts nothing.
			if (ProcessIconMapping.TryGetValue(type, out var prefix))
            {
                _process_icons.PostStateMachineEvent(string.Format(prefix, groupId));
			}
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Does nothing when the model has no just-completed item. Otherwise its groupId must be a
		/// key in SelectableItems (0 to 4) and its type must match a tag in that group, since the
		/// indexer and First have no fallback.
		/// </summary>
		private void BuildJustCollectedAnimation(FarmUiModel uiModel)
		{
            if (uiModel.JustCompleted != null)
            {
                var items = SelectableItems[uiModel.JustCompleted.groupId];

                var button = items.First(g => g.Value == uiModel.JustCompleted.type).Key;

                // Starts the replay without awaiting it, so WithData returns while the hide and
                // reappear steps are still running.
                PlayAppearenceAnimation(button, uiModel, uiModel.JustCompleted.groupId);
            }
		}

		/// <summary>
		/// Hides the button, waits for its "hide" state's duration, truncated to int and used as
		/// milliseconds, then draws the item again from the model.
		/// </summary>
		private async void PlayAppearenceAnimation(ButtonNode button, FarmUiModel uiModel, int groupId)
		{
            button.PostStateMachineEvent(Hide);

            await Task.Delay((int) button.FindStateDuration(Hide));

			// After the delay, switches back to the game thread with
			// Game.GameThreadEnvironment.To() before posting more node events.
			await Game.GameThreadEnvironment.To();

            // Group 0 is the dog house and reappears with "on". Other groups are redrawn through
            // ShowBarn, which posts the barn status from the model again.
            if (groupId == 0)
            {
                ShowDog(uiModel.Dog, On);
            }
            else
            {
                ShowBarn(groupId, uiModel.Barns[groupId]);
			}
		}

		/// <summary>
		/// Posts "dis" to each button that is not Selected but is still selectable (same group id
		/// and type in _selectable). Buttons absent from _selectable are not touched. For example,
		/// with Selected = _item_2 and _selectable holding (1, "BARN"), _item_1 is dimmed and
		/// _item_2 is not.
		/// </summary>
		private void DiscardHighlight()
		{
			foreach (var item in SelectableItems)
			{
				foreach (var button in item.Value)
				{
					if (Selected != button.Key && _selectable.Any(s => s.groupId == item.Key && s.type == button.Value))
					{
                        button.Key.PostStateMachineEvent(Dis);
					}
				}
			}
		}

		/// <summary>
		/// With an empty id list, nothing happens. The array stays null and the timer never starts,
		/// so RunIdleAnimation never runs.
		/// </summary>
		private void InitIdleAnimations(List<string> ids)
		{
			if (ids.Any())
			{
				_controlsWithIdleAnimation = new ControlNode[ids.Count];

				for (var i = 0; i < ids.Count; i++)
				{
					// Each id is resolved through BfSearch, and the found node is stored at the
					// same position as its id.
					_controlsWithIdleAnimation[i] = BfSearch<ControlNode>(ids[i]);
				}

				// Subscribes before starting so the first tick already has a handler.
				_timer.Elapsed += RunIdleAnimation;

				_timer.Start();
			}
		}

		/// <summary>
		/// Picks an index uniformly from 0 to Length - 1 (for four nodes, 0 to 3) and posts "idle"
		/// to that node. Only ticks after InitIdleAnimations filled the array reach here.
		/// </summary>
		private void RunIdleAnimation()
		{
			var index = _random.Next(_controlsWithIdleAnimation.Length);

			_controlsWithIdleAnimation[index].PostStateMachineEvent("idle");
		}

		/// <summary>
		/// Does nothing when no item is selectable. Otherwise it picks one entry at random, finds
		/// the button in that group with the same type tag, and clicks it.
		/// </summary>
		private void DoRandomChoose()
		{
			if (_selectable.Any())
			{
				// Set before the click so OnItemClicked shows the random-choice icon for it.
				_moleSelecting = true;

				var selected = _selectable[Game.Random.Next(_selectable.Count)];

				// Each entry in _selectable must match a tag in its group, because the default
				// pair from FirstOrDefault has a null Key.
				SelectableItems[selected.groupId].FirstOrDefault(i => i.Value == selected.type).Key.DoClick();
			}
		}

		/// <summary>
		/// Sets the panel text to "sell" and resets the icons, then passes
		/// SelectAction("SELL_FARM") to DoActionWithConfirmation to run behind the confirmation
		/// step.
		/// </summary>
		private void SellFarm()
		{
			Process_txt_Sell();

			Process_icons_Default();

			DoActionWithConfirmation(() => SelectAction("SELL_FARM"));
		}

		#region Machine states helpers

		/// <summary>
		/// Single point through which the state helpers below post events, taking any node and
		/// event name.
		/// </summary>
		private void PostEvent(ControlNode node, string eventId)
		{
			node.PostStateMachineEvent(eventId);
		}

		/// <summary>
		/// Maps true to "on" and false to "default".
		/// </summary>
		private void PostEventOn(ControlNode node, bool isOn)
		{
			PostEvent(node, isOn ? On : Default);
		}

		/// <summary>
		/// Maps true to "up" and false to "default", as used for enabled and idle buttons.
		/// </summary>
		private void PostEventUp(ControlNode node, bool isOn)
		{
			PostEvent(node, isOn ? Up : Default);
		}

		/// <summary>
		/// Fills the template with the index and searches for that id, for example (PlateTemplate,
		/// 4) looks for "plate_4".
		/// </summary>
		private T Find<T>(string template, int index) where T : class
		{
			return BfSearch<T>(string.Format(template, index));
		}

		/// <summary>
		/// Draws barn N from its model. For index 2 it touches item_2, count_2 and its txt_counter,
		/// animal_2_0 onward, plant_2, item_2_btn and plate_2.
		/// </summary>
		private void ShowBarn(int index, BarnUiModel model)
		{
            var button = Find<ButtonNode>(ItemTemplate, index);
            var count = Find<ButtonNode>(CountTemplate, index);

			// The model's BarnStatus string is posted as-is, so it must name a state of the item_N
			// state machine.
			PostEvent(button, model.BarnStatus);

			button.Disabled = !model.BarnEnabled;

			// Looks up the counter text inside this barn's count button on each call, instead of
			// using the _count_Ntxt_counter fields.
			var animalCount = count.BfSearch<BitmapTextNode>(TxtCounter);

			// The displayed number comes from AnimalCount, while BarnAnimalsCount separately
			// decides how many animal widgets are shown.
			animalCount.TextLineRenderer.Text = $"{model.AnimalCount}";

			ShowBarnAnimals(index, model.BarnAnimalsCount);

			// The plant is turned on only when enabled. A disabled plant gets no event and keeps
			// whatever state it had.
			ShowBarnPlant(Find<WidgetNode>(PlantTemplate, index), model.PlantEnabled);

			// The plant state is posted to the barn's item_N_btn button, not to the plant widget.
			PostEvent(Find<ButtonNode>(ButtonTemplate, index), model.PlantState);

			PostEvent(count, model.AnimalState);

			// The plate node gets "on" when FeedMeEnabled is true and "default" when it is false.
			PostEventOn(Find<ControlNode>(PlateTemplate, index), model.FeedMeEnabled);
		}

		/// <summary>
		/// Applies the button states. The random and close buttons are either "up" or "default".
		/// </summary>
		private void ShowControls(FarmUiGeneral model)
		{
			PostEventUp(_btn_2, model.MoleChooseEnabled);

			PostEventUp(_btn_3, model.CloseButtonEnabled);

			// Chooses one of three states: "up" if the farm can be sold, else "default" if the
			// close button is enabled, else "dis". For example, SellFarmEnabled false with
			// CloseButtonEnabled false gives "dis".
			PostEvent(_btn_1, model.SellFarmEnabled ? Up : model.CloseButtonEnabled ? Default : Dis);

			PostEvent(_title, model.ShowTitle ? Show : Default);
		}

		/// <summary>
		/// Posts the dog house state from the model. The dog widget gets a touch handler and its
		/// appearance state only when that state is "dog". The default appearance is "on", and
		/// ShowPaymentComplete passes "gem_show".
		/// </summary>
		private void ShowDog(DogUiModel model, string dogAppearenceState = On)
		{
			PostEvent(_item_0, model.DogHouseState);

			if (model.DogHouseState == "dog")
			{
				_animal_0.TouchEvent += OnAnimalTouch;

				PostEvent(_animal_0, dogAppearenceState);
			}

			// Applied in every case, so the dog house can be disabled whether or not the dog is
			// shown.
			_item_0.Disabled = model.DogHouseDisabled;
		}

		/// <summary>
		/// Slots are zero-based, so a count of 3 turns on animal_N_0, animal_N_1 and animal_N_2,
		/// and 0 shows none. The bound fields cover slots 0 to 4 of barns 1 to 4.
		/// </summary>
		private void ShowBarnAnimals(int index, int animalCount)
		{
			for (var i = 1; i <= animalCount; i++)
			{
				var animal = BfSearch<WidgetNode>(string.Format(BarnAnimalTemplate, index, i - 1));

				// Each shown animal gets the touch handler that plays a random animation.
				animal.TouchEvent += OnAnimalTouch;

				PostEvent(animal, On);
			}
		}

		/// <summary>
		/// Turns a plant on and makes it respond to touch only when the model enables it.
		/// </summary>
		private void ShowBarnPlant(WidgetNode node, bool isPlantEnabled)
		{
			if (isPlantEnabled)
			{
				node.TouchEvent += OnPlantTouch;

				PostEvent(node, On);
			}
		}

		/// <summary>
		/// Reacts only to events of the TouchEvent subtype and ignores other touch events. It
		/// resets the node to "on", then posts a random "anim_K". K ranges over 0 to 2 for the dog
		/// (anim_0 to anim_2) and 0 to 1 for barn animals.
		/// </summary>
		private void OnAnimalTouch(WidgetNode node, AbstractTouchEvent abstractTouchEvent)
		{
			if (abstractTouchEvent is TouchEvent)
			{
				PostEvent(node, On);

				PostEvent(node, string.Format(AnimationTemplate, _random.Next(0, node.Id == _animal_0.Id ? 3 : 2)));
			}
		}

		/// <summary>
		/// Same pattern as OnAnimalTouch for plants, with only anim_0 or anim_1.
		/// </summary>
		private void OnPlantTouch(WidgetNode node, AbstractTouchEvent abstractTouchEvent)
		{
			if (abstractTouchEvent is TouchEvent)
			{
				PostEvent(node, On);

				PostEvent(node, string.Format(AnimationTemplate, _random.Next(0, 2)));
			}
		}

		/// <summary>
		/// Shows the map in every mode. In MapMode.Selection it also starts one random voiceover
		/// state.
		/// </summary>
		private void ShowProgressMap(MapMode mode)
		{
			Map_Show();

			if (mode == MapMode.Selection)
			{
				// Plays one of five voiceover states, sound_0 to sound_4, only in selection mode.
				_map_voiceover.PostStateMachineEvent(string.Format(SoundTemplate, _random.Next(0, 5)));
			}
		}

        /// <summary>
        /// Raises the payment request with the option stored by ShowPaymentPage. It then hides the
        /// sell panel and overlay and clears Selected, so a later OnClosePopup skips the
        /// selected-item animation and its 3 s wait.
        /// </summary>
        private void BuyDog()
        {
            RequestPayment(_paymentOptionModel, TransactionSourceType.ProgressMap);

			HideDisConfirmation();

			Selected = null;
        }

		/// <summary>
		/// Builds a hidden widget covering the root's bounding size that accepts touches. It is
		/// added under the first ContainerNode child and shown by ShowConfirmation to block the map
		/// while the sell panel is open.
		/// </summary>
		private void CreateConfirmationWidget(Game game)
		{
			_confirmationWidget = new WidgetNode(game)
			{
				TouchableArea = new Rectangle(Root.BoundingRect.Size())
			};

			// Attached to the first ContainerNode child of the popup.
			GetFirstChild<ContainerNode>().AddChild(_confirmationWidget);

            _confirmationWidget.AcceptTouch = true;

            // Stays hidden until ShowConfirmation, and both hide paths set it invisible again.
            _confirmationWidget.Visible = false;

            // Fixed at 1000, and the constructor places _sell at 1001 just above it.
            _confirmationWidget.DrawOrder = 1000;
		}

		#endregion

		#endregion

        #region Model helpers

        /// <summary>
        /// One-line wrappers from here on each post one fixed event name to one bound node. The
        /// method name joins the node and the event, so Map_Show posts "show" to _map.
        /// </summary>
        public void Map_Default() => _map.PostStateMachineEvent(Default);

        public void Map_Show() => _map.PostStateMachineEvent(Show);

        public void Map_Base() => _map.PostStateMachineEvent("base");

        public void Map_Hide() => _map.PostStateMachineEvent(Hide);

        /// <summary>
        /// The item_N buttons accept "up", "dis", "build_anim", "build_static" and "hide".
        /// OnClosePopup posts "build_anim" to a selected barn, and PlayAppearenceAnimation posts
        /// "hide".
        /// </summary>
        public void Item_2_Up() => _item_2.PostStateMachineEvent(Up);

        public void Item_2_Dis() => _item_2.PostStateMachineEvent(Dis);

        public void Item_2_BuildAnim() => _item_2.PostStateMachineEvent("build_anim");

        public void Item_2_BuildStatic() => _item_2.PostStateMachineEvent("build_static");

        public void Item_2_Hide() => _item_2.PostStateMachineEvent(Hide);

        public void Item_1_Up() => _item_1.PostStateMachineEvent(Up);

        public void Item_1_Dis() => _item_1.PostStateMachineEvent(Dis);

        public void Item_1_BuildAnim() => _item_1.PostStateMachineEvent("build_anim");

        public void Item_1_BuildStatic() => _item_1.PostStateMachineEvent("build_static");

        public void Item_1_Hide() => _item_1.PostStateMachineEvent(Hide);

        public void Item_4_Up() => _item_4.PostStateMachineEvent(Up);

        public void Item_4_Dis() => _item_4.PostStateMachineEvent(Dis);

        public void Item_4_BuildAnim() => _item_4.PostStateMachineEvent("build_anim");

        public void Item_4_BuildStatic() => _item_4.PostStateMachineEvent("build_static");

        public void Item_4_Hide() => _item_4.PostStateMachineEvent(Hide);

        public void Item_3_Up() => _item_3.PostStateMachineEvent(Up);

        public void Item_3_Dis() => _item_3.PostStateMachineEvent(Dis);

        public void Item_3_BuildAnim() => _item_3.PostStateMachineEvent("build_anim");

        public void Item_3_BuildStatic() => _item_3.PostStateMachineEvent("build_static");

        public void Item_3_Hide() => _item_3.PostStateMachineEvent(Hide);

        public void Item_0_Up() => _item_0.PostStateMachineEvent(Up);

        public void Item_0_Dis() => _item_0.PostStateMachineEvent(Dis);

        /// <summary>
        /// The dog house accepts "load" and "dog" in place of the barns' build states. OnClosePopup
        /// posts "load", and ShowDog reacts to the "dog" state.
        /// </summary>
        public void Item_0_Load() => _item_0.PostStateMachineEvent("load");

        public void Item_0_Dog() => _item_0.PostStateMachineEvent("dog");

        public void Item_0_Hide() => _item_0.PostStateMachineEvent(Hide);

        public void Plant_2_Default() => _plant_2.PostStateMachineEvent(Default);

        public void Plant_2_On() => _plant_2.PostStateMachineEvent(On);

        public void Plant_2_Idle() => _plant_2.PostStateMachineEvent("idle");

        public void Plant_2_Anim0() => _plant_2.PostStateMachineEvent("anim_0");

        public void Plant_2_Anim1() => _plant_2.PostStateMachineEvent("anim_1");

        public void Plant_1_Default() => _plant_1.PostStateMachineEvent(Default);

        public void Plant_1_On() => _plant_1.PostStateMachineEvent(On);

        public void Plant_1_Idle() => _plant_1.PostStateMachineEvent("idle");

        public void Plant_1_Anim0() => _plant_1.PostStateMachineEvent("anim_0");

        public void Plant_1_Anim1() => _plant_1.PostStateMachineEvent("anim_1");

        public void Plant_3_Default() => _plant_3.PostStateMachineEvent(Default);

        public void Plant_3_On() => _plant_3.PostStateMachineEvent(On);

        public void Plant_3_Idle() => _plant_3.PostStateMachineEvent("idle");

        public void Plant_3_Anim0() => _plant_3.PostStateMachineEvent("anim_0");

        public void Plant_3_Anim1() => _plant_3.PostStateMachineEvent("anim_1");

        public void Plant_4_Default() => _plant_4.PostStateMachineEvent(Default);

        public void Plant_4_On() => _plant_4.PostStateMachineEvent(On);

        public void Plant_4_Idle() => _plant_4.PostStateMachineEvent("idle");

        public void Plant_4_Anim0() => _plant_4.PostStateMachineEvent("anim_0");

        public void Plant_4_Anim1() => _plant_4.PostStateMachineEvent("anim_1");

        /// <summary>
        /// The dog widget has a third touch animation, anim_2, and the "gem_show" state. These
        /// match OnAnimalTouch's 0-to-2 range and ShowPaymentComplete.
        /// </summary>
        public void Animal_0_Default() => _animal_0.PostStateMachineEvent(Default);

        public void Animal_0_On() => _animal_0.PostStateMachineEvent(On);

        public void Animal_0_Idle() => _animal_0.PostStateMachineEvent("idle");

        public void Animal_0_Anim0() => _animal_0.PostStateMachineEvent("anim_0");

        public void Animal_0_Anim1() => _animal_0.PostStateMachineEvent("anim_1");

        public void Animal_0_Anim2() => _animal_0.PostStateMachineEvent("anim_2");

        public void Animal_0_GemShow() => _animal_0.PostStateMachineEvent("gem_show");

        /// <summary>
        /// Barn animal widgets animal_N_S accept "default", "on", "idle", "anim_0" and "anim_1",
        /// which are the states ShowBarnAnimals, RunIdleAnimation and OnAnimalTouch post.
        /// </summary>
        public void Animal_4_2_Default() => _animal_4_2.PostStateMachineEvent(Default);

        public void Animal_4_2_On() => _animal_4_2.PostStateMachineEvent(On);

        public void Animal_4_2_Idle() => _animal_4_2.PostStateMachineEvent("idle");

        public void Animal_4_2_Anim0() => _animal_4_2.PostStateMachineEvent("anim_0");

        public void Animal_4_2_Anim1() => _animal_4_2.PostStateMachineEvent("anim_1");

        public void Animal_4_1_Default() => _animal_4_1.PostStateMachineEvent(Default);

        public void Animal_4_1_On() => _animal_4_1.PostStateMachineEvent(On);

        public void Animal_4_1_Idle() => _animal_4_1.PostStateMachineEvent("idle");

        public void Animal_4_1_Anim0() => _animal_4_1.PostStateMachineEvent("anim_0");

        public void Animal_4_1_Anim1() => _animal_4_1.PostStateMachineEvent("anim_1");

        public void Animal_4_0_Default() => _animal_4_0.PostStateMachineEvent(Default);

        public void Animal_4_0_On() => _animal_4_0.PostStateMachineEvent(On);

        public void Animal_4_0_Idle() => _animal_4_0.PostStateMachineEvent("idle");

        public void Animal_4_0_Anim0() => _animal_4_0.PostStateMachineEvent("anim_0");

        public void Animal_4_0_Anim1() => _animal_4_0.PostStateMachineEvent("anim_1");

        public void Animal_4_3_Default() => _animal_4_3.PostStateMachineEvent(Default);

        public void Animal_4_3_On() => _animal_4_3.PostStateMachineEvent(On);

        public void Animal_4_3_Idle() => _animal_4_3.PostStateMachineEvent("idle");

        public void Animal_4_3_Anim0() => _animal_4_3.PostStateMachineEvent("anim_0");

        public void Animal_4_3_Anim1() => _animal_4_3.PostStateMachineEvent("anim_1");

        public void Animal_4_4_Default() => _animal_4_4.PostStateMachineEvent(Default);

        public void Animal_4_4_On() => _animal_4_4.PostStateMachineEvent(On);

        public void Animal_4_4_Idle() => _animal_4_4.PostStateMachineEvent("idle");

        public void Animal_4_4_Anim0() => _animal_4_4.PostStateMachineEvent("anim_0");

        public void Animal_4_4_Anim1() => _animal_4_4.PostStateMachineEvent("anim_1");

        public void Animal_3_2_Default() => _animal_3_2.PostStateMachineEvent(Default);

        public void Animal_3_2_On() => _animal_3_2.PostStateMachineEvent(On);

        public void Animal_3_2_Idle() => _animal_3_2.PostStateMachineEvent("idle");

        public void Animal_3_2_Anim0() => _animal_3_2.PostStateMachineEvent("anim_0");

        public void Animal_3_2_Anim1() => _animal_3_2.PostStateMachineEvent("anim_1");

        public void Animal_3_4_Default() => _animal_3_4.PostStateMachineEvent(Default);

        public void Animal_3_4_On() => _animal_3_4.PostStateMachineEvent(On);

        public void Animal_3_4_Idle() => _animal_3_4.PostStateMachineEvent("idle");

        public void Animal_3_4_Anim0() => _animal_3_4.PostStateMachineEvent("anim_0");

        public void Animal_3_4_Anim1() => _animal_3_4.PostStateMachineEvent("anim_1");

        public void Animal_3_0_Default() => _animal_3_0.PostStateMachineEvent(Default);

        public void Animal_3_0_On() => _animal_3_0.PostStateMachineEvent(On);

        public void Animal_3_0_Idle() => _animal_3_0.PostStateMachineEvent("idle");

        public void Animal_3_0_Anim0() => _animal_3_0.PostStateMachineEvent("anim_0");

        public void Animal_3_0_Anim1() => _animal_3_0.PostStateMachineEvent("anim_1");

        public void Animal_3_3_Default() => _animal_3_3.PostStateMachineEvent(Default);

        public void Animal_3_3_On() => _animal_3_3.PostStateMachineEvent(On);

        public void Animal_3_3_Idle() => _animal_3_3.PostStateMachineEvent("idle");

        public void Animal_3_3_Anim0() => _animal_3_3.PostStateMachineEvent("anim_0");

        public void Animal_3_3_Anim1() => _animal_3_3.PostStateMachineEvent("anim_1");

        public void Animal_3_1_Default() => _animal_3_1.PostStateMachineEvent(Default);

        public void Animal_3_1_On() => _animal_3_1.PostStateMachineEvent(On);

        public void Animal_3_1_Idle() => _animal_3_1.PostStateMachineEvent("idle");

        public void Animal_3_1_Anim0() => _animal_3_1.PostStateMachineEvent("anim_0");

        public void Animal_3_1_Anim1() => _animal_3_1.PostStateMachineEvent("anim_1");

        public void Animal_1_1_Default() => _animal_1_1.PostStateMachineEvent(Default);

        public void Animal_1_1_On() => _animal_1_1.PostStateMachineEvent(On);

        public void Animal_1_1_Idle() => _animal_1_1.PostStateMachineEvent("idle");

        public void Animal_1_1_Anim0() => _animal_1_1.PostStateMachineEvent("anim_0");

        public void Animal_1_1_Anim1() => _animal_1_1.PostStateMachineEvent("anim_1");

        public void Animal_1_4_Default() => _animal_1_4.PostStateMachineEvent(Default);

        public void Animal_1_4_On() => _animal_1_4.PostStateMachineEvent(On);

        public void Animal_1_4_Idle() => _animal_1_4.PostStateMachineEvent("idle");

        public void Animal_1_4_Anim0() => _animal_1_4.PostStateMachineEvent("anim_0");

        public void Animal_1_4_Anim1() => _animal_1_4.PostStateMachineEvent("anim_1");

        public void Animal_1_3_Default() => _animal_1_3.PostStateMachineEvent(Default);

        public void Animal_1_3_On() => _animal_1_3.PostStateMachineEvent(On);

        public void Animal_1_3_Idle() => _animal_1_3.PostStateMachineEvent("idle");

        public void Animal_1_3_Anim0() => _animal_1_3.PostStateMachineEvent("anim_0");

        public void Animal_1_3_Anim1() => _animal_1_3.PostStateMachineEvent("anim_1");

        public void Animal_1_0_Default() => _animal_1_0.PostStateMachineEvent(Default);

        public void Animal_1_0_On() => _animal_1_0.PostStateMachineEvent(On);

        public void Animal_1_0_Idle() => _animal_1_0.PostStateMachineEvent("idle");

        public void Animal_1_0_Anim0() => _animal_1_0.PostStateMachineEvent("anim_0");

        public void Animal_1_0_Anim1() => _animal_1_0.PostStateMachineEvent("anim_1");

        public void Animal_1_2_Default() => _animal_1_2.PostStateMachineEvent(Default);

        public void Animal_1_2_On() => _animal_1_2.PostStateMachineEvent(On);

        public void Animal_1_2_Idle() => _animal_1_2.PostStateMachineEvent("idle");

        public void Animal_1_2_Anim0() => _animal_1_2.PostStateMachineEvent("anim_0");

        public void Animal_1_2_Anim1() => _animal_1_2.PostStateMachineEvent("anim_1");

        public void Animal_2_2_Default() => _animal_2_2.PostStateMachineEvent(Default);

        public void Animal_2_2_On() => _animal_2_2.PostStateMachineEvent(On);

        public void Animal_2_2_Idle() => _animal_2_2.PostStateMachineEvent("idle");

        public void Animal_2_2_Anim0() => _animal_2_2.PostStateMachineEvent("anim_0");

        public void Animal_2_2_Anim1() => _animal_2_2.PostStateMachineEvent("anim_1");

        public void Animal_2_3_Default() => _animal_2_3.PostStateMachineEvent(Default);

        public void Animal_2_3_On() => _animal_2_3.PostStateMachineEvent(On);

        public void Animal_2_3_Idle() => _animal_2_3.PostStateMachineEvent("idle");

        public void Animal_2_3_Anim0() => _animal_2_3.PostStateMachineEvent("anim_0");

        public void Animal_2_3_Anim1() => _animal_2_3.PostStateMachineEvent("anim_1");

        public void Animal_2_0_Default() => _animal_2_0.PostStateMachineEvent(Default);

        public void Animal_2_0_On() => _animal_2_0.PostStateMachineEvent(On);

        public void Animal_2_0_Idle() => _animal_2_0.PostStateMachineEvent("idle");

        public void Animal_2_0_Anim0() => _animal_2_0.PostStateMachineEvent("anim_0");

        public void Animal_2_0_Anim1() => _animal_2_0.PostStateMachineEvent("anim_1");

        public void Animal_2_4_Default() => _animal_2_4.PostStateMachineEvent(Default);

        public void Animal_2_4_On() => _animal_2_4.PostStateMachineEvent(On);

        public void Animal_2_4_Idle() => _animal_2_4.PostStateMachineEvent("idle");

        public void Animal_2_4_Anim0() => _animal_2_4.PostStateMachineEvent("anim_0");

        public void Animal_2_4_Anim1() => _animal_2_4.PostStateMachineEvent("anim_1");

        public void Animal_2_1_Default() => _animal_2_1.PostStateMachineEvent(Default);

        public void Animal_2_1_On() => _animal_2_1.PostStateMachineEvent(On);

        public void Animal_2_1_Idle() => _animal_2_1.PostStateMachineEvent("idle");

        public void Animal_2_1_Anim0() => _animal_2_1.PostStateMachineEvent("anim_0");

        public void Animal_2_1_Anim1() => _animal_2_1.PostStateMachineEvent("anim_1");

        /// <summary>
        /// Count badges accept "default", "up", "load", "dis" and "hide". OnClosePopup posts
        /// "load", and DiscardHighlight posts "dis".
        /// </summary>
        public void Count_2_Default() => _count_2.PostStateMachineEvent(Default);

        public void Count_2_Up() => _count_2.PostStateMachineEvent(Up);

        public void Count_2_Load() => _count_2.PostStateMachineEvent("load");

        public void Count_2_Dis() => _count_2.PostStateMachineEvent(Dis);

        public void Count_2_Hide() => _count_2.PostStateMachineEvent(Hide);

        public void Count_1_Default() => _count_1.PostStateMachineEvent(Default);

        public void Count_1_Up() => _count_1.PostStateMachineEvent(Up);

        public void Count_1_Load() => _count_1.PostStateMachineEvent("load");

        public void Count_1_Dis() => _count_1.PostStateMachineEvent(Dis);

        public void Count_1_Hide() => _count_1.PostStateMachineEvent(Hide);

        public void Count_3_Default() => _count_3.PostStateMachineEvent(Default);

        public void Count_3_Up() => _count_3.PostStateMachineEvent(Up);

        public void Count_3_Load() => _count_3.PostStateMachineEvent("load");

        public void Count_3_Dis() => _count_3.PostStateMachineEvent(Dis);

        public void Count_3_Hide() => _count_3.PostStateMachineEvent(Hide);

        public void Count_4_Default() => _count_4.PostStateMachineEvent(Default);

        public void Count_4_Up() => _count_4.PostStateMachineEvent(Up);

        public void Count_4_Load() => _count_4.PostStateMachineEvent("load");

        public void Count_4_Dis() => _count_4.PostStateMachineEvent(Dis);

        public void Count_4_Hide() => _count_4.PostStateMachineEvent(Hide);

        /// <summary>
        /// The item_N_btn buttons share the count badges' set of states.
        /// </summary>
        public void Item_4_btn_Default() => _item_4_btn.PostStateMachineEvent(Default);

        public void Item_4_btn_Up() => _item_4_btn.PostStateMachineEvent(Up);

        public void Item_4_btn_Load() => _item_4_btn.PostStateMachineEvent("load");

        public void Item_4_btn_Dis() => _item_4_btn.PostStateMachineEvent(Dis);

        public void Item_4_btn_Hide() => _item_4_btn.PostStateMachineEvent(Hide);

        public void Item_1_btn_Default() => _item_1_btn.PostStateMachineEvent(Default);

        public void Item_1_btn_Up() => _item_1_btn.PostStateMachineEvent(Up);

        public void Item_1_btn_Load() => _item_1_btn.PostStateMachineEvent("load");

        public void Item_1_btn_Dis() => _item_1_btn.PostStateMachineEvent(Dis);

        public void Item_1_btn_Hide() => _item_1_btn.PostStateMachineEvent(Hide);

        public void Item_2_btn_Default() => _item_2_btn.PostStateMachineEvent(Default);

        public void Item_2_btn_Up() => _item_2_btn.PostStateMachineEvent(Up);

        public void Item_2_btn_Load() => _item_2_btn.PostStateMachineEvent("load");

        public void Item_2_btn_Dis() => _item_2_btn.PostStateMachineEvent(Dis);

        public void Item_2_btn_Hide() => _item_2_btn.PostStateMachineEvent(Hide);

        public void Item_3_btn_Default() => _item_3_btn.PostStateMachineEvent(Default);

        public void Item_3_btn_Up() => _item_3_btn.PostStateMachineEvent(Up);

        public void Item_3_btn_Load() => _item_3_btn.PostStateMachineEvent("load");

        public void Item_3_btn_Dis() => _item_3_btn.PostStateMachineEvent(Dis);

        public void Item_3_btn_Hide() => _item_3_btn.PostStateMachineEvent(Hide);

        /// <summary>
        /// Plates have only "default" and "on", matching PostEventOn in ShowBarn.
        /// </summary>
        public void Plate_3_Default() => _plate_3.PostStateMachineEvent(Default);

        public void Plate_3_On() => _plate_3.PostStateMachineEvent(On);

        public void Plate_2_Default() => _plate_2.PostStateMachineEvent(Default);

        public void Plate_2_On() => _plate_2.PostStateMachineEvent(On);

        public void Plate_4_Default() => _plate_4.PostStateMachineEvent(Default);

        public void Plate_4_On() => _plate_4.PostStateMachineEvent(On);

        public void Plate_1_Default() => _plate_1.PostStateMachineEvent(Default);

        public void Plate_1_On() => _plate_1.PostStateMachineEvent(On);

        /// <summary>
        /// Lower-level buttons have only the states listed here. ShowControls reaches _btn_1
        /// through "up", "default" or "dis".
        /// </summary>
        public void Btn_0_Up() => _btn_0.PostStateMachineEvent(Up);

        public void Btn_1_Default() => _btn_1.PostStateMachineEvent(Default);

        public void Btn_1_Up() => _btn_1.PostStateMachineEvent(Up);

        public void Btn_1_Dis() => _btn_1.PostStateMachineEvent(Dis);

        public void Btn_2_Default() => _btn_2.PostStateMachineEvent(Default);

        public void Btn_2_Up() => _btn_2.PostStateMachineEvent(Up);

        public void Btn_3_Default() => _btn_3.PostStateMachineEvent(Default);

        public void Btn_3_Up() => _btn_3.PostStateMachineEvent(Up);

        public void Title_Default() => _title.PostStateMachineEvent(Default);

        public void Title_Show() => _title.PostStateMachineEvent(Show);

        /// <summary>
        /// These two render nodes accept "default" and "show_0".
        /// </summary>
        public void Build_Default() => _build.PostStateMachineEvent(Default);

        public void Build_Show0() => _build.PostStateMachineEvent("show_0");

        public void Render_0_Default() => _render_0.PostStateMachineEvent(Default);

        public void Render_0_Show0() => _render_0.PostStateMachineEvent("show_0");

        /// <summary>
        /// The sell panel's three states: "default" when hidden, "show" for a plain confirmation or
        /// a failed payment page, and "show_0" for the gem-priced dog offer.
        /// </summary>
        public void Sell_Default() => _sell.PostStateMachineEvent(Default);

        public void Sell_Show() => _sell.PostStateMachineEvent(Show);

        public void Sell_Show0() => _sell.PostStateMachineEvent("show_0");

        /// <summary>
        /// Panel text states: "sell" is set by SellFarm and "selection" by OnItemClicked.
        /// </summary>
        public void Process_txt_Sell() => _process_txt.PostStateMachineEvent("sell");

        public void Process_txt_Selection() => _process_txt.PostStateMachineEvent("selection");

        /// <summary>
        /// Process icon states match ProcessIconMapping's templates (build_N, animal_N, item_N),
        /// plus animal_0 for the dog and animal_5 for a random choice.
        /// </summary>
        public void Process_icons_Default() => _process_icons.PostStateMachineEvent(Default);

        public void Process_icons_Animal5() => _process_icons.PostStateMachineEvent("animal_5");

        public void Process_icons_Animal4() => _process_icons.PostStateMachineEvent("animal_4");

        public void Process_icons_Animal3() => _process_icons.PostStateMachineEvent("animal_3");

        public void Process_icons_Animal2() => _process_icons.PostStateMachineEvent("animal_2");

        public void Process_icons_Animal1() => _process_icons.PostStateMachineEvent("animal_1");

        public void Process_icons_Animal0() => _process_icons.PostStateMachineEvent("animal_0");

        public void Process_icons_Item4() => _process_icons.PostStateMachineEvent("item_4");

        public void Process_icons_Item3() => _process_icons.PostStateMachineEvent("item_3");

        public void Process_icons_Item2() => _process_icons.PostStateMachineEvent("item_2");

        public void Process_icons_Item1() => _process_icons.PostStateMachineEvent("item_1");

        public void Process_icons_Build4() => _process_icons.PostStateMachineEvent("build_4");

        public void Process_icons_Build3() => _process_icons.PostStateMachineEvent("build_3");

        public void Process_icons_Build2() => _process_icons.PostStateMachineEvent("build_2");

        public void Process_icons_Build1() => _process_icons.PostStateMachineEvent("build_1");

        /// <summary>
        /// Posts "up" to each of the sell panel's yes/no buttons.
        /// </summary>
        public void No_btn_Up() => _no_btn.PostStateMachineEvent(Up);

        public void Yes_btn_Up() => _yes_btn.PostStateMachineEvent(Up);

        public void Yes_gem_Up() => _yes_gem.PostStateMachineEvent(Up);

        public void Yes_Up() => _yes.PostStateMachineEvent(Up);

        public void No_Up() => _no.PostStateMachineEvent(Up);

        /// <summary>
        /// The pig sound node has separate idle and animation states for pig and mud.
        /// </summary>
        public void Sound_pig_Default() => _sound_pig.PostStateMachineEvent(Default);

        public void Sound_pig_PigAnimIdle() => _sound_pig.PostStateMachineEvent("pig_anim_idle");

        public void Sound_pig_MudAnimIdle() => _sound_pig.PostStateMachineEvent("mud_anim_idle");

        public void Sound_pig_PigAnim0() => _sound_pig.PostStateMachineEvent("pig_anim_0");

        public void Sound_pig_PigAnim1() => _sound_pig.PostStateMachineEvent("pig_anim_1");

        public void Sound_pig_MudAnim0() => _sound_pig.PostStateMachineEvent("mud_anim_0");

        public void Sound_pig_MudAnim1() => _sound_pig.PostStateMachineEvent("mud_anim_1");

        /// <summary>
        /// The sheep sound node splits its states between sheep and ram.
        /// </summary>
        public void Sound_sheep_Default() => _sound_sheep.PostStateMachineEvent(Default);

        public void Sound_sheep_SheepAnimIdle() => _sound_sheep.PostStateMachineEvent("sheep_anim_idle");

        public void Sound_sheep_RamAnimIdle() => _sound_sheep.PostStateMachineEvent("ram_anim_idle");

        public void Sound_sheep_SheepAnim0() => _sound_sheep.PostStateMachineEvent("sheep_anim_0");

        public void Sound_sheep_SheepAnim1() => _sound_sheep.PostStateMachineEvent("sheep_anim_1");

        public void Sound_sheep_RamAnim0() => _sound_sheep.PostStateMachineEvent("ram_anim_0");

        public void Sound_sheep_RamAnim1() => _sound_sheep.PostStateMachineEvent("ram_anim_1");

        /// <summary>
        /// The chicken sound node splits its states between rooster and chicken.
        /// </summary>
        public void Sound_chicken_Default() => _sound_chicken.PostStateMachineEvent(Default);

        public void Sound_chicken_RoosterAnimIdle() => _sound_chicken.PostStateMachineEvent("rooster_anim_idle");

        public void Sound_chicken_ChickenAnimIdle() => _sound_chicken.PostStateMachineEvent("chicken_anim_idle");

        public void Sound_chicken_ChickenAnim0() => _sound_chicken.PostStateMachineEvent("chicken_anim_0");

        public void Sound_chicken_ChickenAnim1() => _sound_chicken.PostStateMachineEvent("chicken_anim_1");

        public void Sound_chicken_RoosterAnim0() => _sound_chicken.PostStateMachineEvent("rooster_anim_0");

        public void Sound_chicken_RoosterAnim1() => _sound_chicken.PostStateMachineEvent("rooster_anim_1");

        /// <summary>
        /// The cow sound states come in happy and unhappy variants for idle and each animation.
        /// </summary>
        public void Cow_sound_Default() => _cow_sound.PostStateMachineEvent(Default);

        public void Cow_sound_IdleHappy() => _cow_sound.PostStateMachineEvent("idle_happy");

        public void Cow_sound_IdleUnhappy() => _cow_sound.PostStateMachineEvent("idle_unhappy");

        public void Cow_sound_Anim0Happy() => _cow_sound.PostStateMachineEvent("anim_0_happy");

        public void Cow_sound_Anim1Happy() => _cow_sound.PostStateMachineEvent("anim_1_happy");

        public void Cow_sound_Anim0Unhappy() => _cow_sound.PostStateMachineEvent("anim_0_unhappy");

        public void Cow_sound_Anim1Unhappy() => _cow_sound.PostStateMachineEvent("anim_1_unhappy");

        /// <summary>
        /// The dog sound node has three animation states, like the dog widget's anim_0 to anim_2.
        /// </summary>
        public void Sound_dog_Default() => _sound_dog.PostStateMachineEvent(Default);

        public void Sound_dog_DogAnimIdle() => _sound_dog.PostStateMachineEvent("dog_anim_idle");

        public void Sound_dog_DogAnim1() => _sound_dog.PostStateMachineEvent("dog_anim_1");

        public void Sound_dog_DogAnim0() => _sound_dog.PostStateMachineEvent("dog_anim_0");

        public void Sound_dog_DogAnim2() => _sound_dog.PostStateMachineEvent("dog_anim_2");

        public void Sound_bg_Default() => _sound_bg.PostStateMachineEvent(Default);

        public void Sound_bg_Play() => _sound_bg.PostStateMachineEvent("play");

        public void Sound_barn_Default() => _sound_barn.PostStateMachineEvent(Default);

        public void Sound_barn_Pig() => _sound_barn.PostStateMachineEvent("pig");

        public void Sound_barn_Sheep() => _sound_barn.PostStateMachineEvent("sheep");

        public void Sound_barn_Chicken() => _sound_barn.PostStateMachineEvent("chicken");

        public void Sound_barn_Cow() => _sound_barn.PostStateMachineEvent("cow");

        public void Sound_barn_Dog() => _sound_barn.PostStateMachineEvent("dog");

        /// <summary>
        /// The selection nodes have one state per animal or per crop.
        /// </summary>
        public void Animal_selection_Default() => _animal_selection.PostStateMachineEvent(Default);

        public void Animal_selection_PigSelection() => _animal_selection.PostStateMachineEvent("pig_selection");

        public void Animal_selection_CowSelection() => _animal_selection.PostStateMachineEvent("cow_selection");

        public void Animal_selection_ChickenSelection() => _animal_selection.PostStateMachineEvent("chicken_selection");

        public void Animal_selection_SheepSelection() => _animal_selection.PostStateMachineEvent("sheep_selection");

        public void Vegetables_selection_Default() => _vegetables_selection.PostStateMachineEvent(Default);

        public void Vegetables_selection_PumpkinSelection() => _vegetables_selection.PostStateMachineEvent("pumpkin_selection");

        public void Vegetables_selection_TomatoesSelection() => _vegetables_selection.PostStateMachineEvent("tomatoes_selection");

        public void Vegetables_selection_GrapesSelection() => _vegetables_selection.PostStateMachineEvent("grapes_selection");

        public void Vegetables_selection_SunflowerSelection() => _vegetables_selection.PostStateMachineEvent("sunflower_selection");

        public void Sound_button_Default() => _sound_button.PostStateMachineEvent(Default);

        public void Sound_button_Play() => _sound_button.PostStateMachineEvent("play");

        /// <summary>
        /// The voiceover states sound_0 to sound_4 are the five that ShowProgressMap picks from.
        /// </summary>
        public void Map_voiceover_Default() => _map_voiceover.PostStateMachineEvent(Default);

        public void Map_voiceover_Sound0() => _map_voiceover.PostStateMachineEvent("sound_0");

        public void Map_voiceover_Sound1() => _map_voiceover.PostStateMachineEvent("sound_1");

        public void Map_voiceover_Sound2() => _map_voiceover.PostStateMachineEvent("sound_2");

        public void Map_voiceover_Sound3() => _map_voiceover.PostStateMachineEvent("sound_3");

        public void Map_voiceover_Sound4() => _map_voiceover.PostStateMachineEvent("sound_4");

        /// <summary>
        /// Each plant's sound node has "default", "idle", "anim_0" and "anim_1".
        /// </summary>
        public void Plant_1_sound_Default() => _plant_1_sound.PostStateMachineEvent(Default);

        public void Plant_1_sound_Idle() => _plant_1_sound.PostStateMachineEvent("idle");

        public void Plant_1_sound_Anim0() => _plant_1_sound.PostStateMachineEvent("anim_0");

        public void Plant_1_sound_Anim1() => _plant_1_sound.PostStateMachineEvent("anim_1");

        public void Plant_4_sound_Default() => _plant_4_sound.PostStateMachineEvent(Default);

        public void Plant_4_sound_Idle() => _plant_4_sound.PostStateMachineEvent("idle");

        public void Plant_4_sound_Anim0() => _plant_4_sound.PostStateMachineEvent("anim_0");

        public void Plant_4_sound_Anim1() => _plant_4_sound.PostStateMachineEvent("anim_1");

        public void Plant_3_sound_Default() => _plant_3_sound.PostStateMachineEvent(Default);

        public void Plant_3_sound_Idle() => _plant_3_sound.PostStateMachineEvent("idle");

        public void Plant_3_sound_Anim0() => _plant_3_sound.PostStateMachineEvent("anim_0");

        public void Plant_3_sound_Anim1() => _plant_3_sound.PostStateMachineEvent("anim_1");

        public void Plant_2_sound_Default() => _plant_2_sound.PostStateMachineEvent(Default);

        public void Plant_2_sound_Idle() => _plant_2_sound.PostStateMachineEvent("idle");

        public void Plant_2_sound_Anim0() => _plant_2_sound.PostStateMachineEvent("anim_0");

        public void Plant_2_sound_Anim1() => _plant_2_sound.PostStateMachineEvent("anim_1");

        /// <summary>
        /// Maps each item type tag to the icon template that OnItemClicked fills with the group id.
        /// For example, "ANIMALS" in group 4 gives "item_4".
        /// </summary>
        private static readonly Dictionary<string, string> ProcessIconMapping = new Dictionary<string, string>
        {
            { "BARN", BuildTemplate },
            { "UNFED_ANIMALS", AnimalTemplate },
            { "ANIMALS", ItemTemplate }
        };

        /// <summary>
        /// Logger used only by WithData's catch block.
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(FarmMapSelectionPopup));

        #endregion

        #region Events

        /// <summary>
        /// Starts with an empty delegate, so ShowConfirmation can raise it without a null check.
        /// The arguments are the page type, the feature and a flag.
        /// </summary>
        public event Action<PaymentPageType, GameFeature, bool> RequestPaymentPageTemplate = delegate { };
        /// <summary>
        /// Also starts non-null. BuyDog raises it with the stored option and
        /// TransactionSourceType.ProgressMap.
        /// </summary>
        public event Action<PaymentPageTemplateOptionModel, TransactionSourceType> RequestPayment = delegate { };

        #endregion

        #region Private fields

        /// <summary>
        /// Hides an inherited member through "new". It is set once in the constructor from
        /// game.Random.
        /// </summary>
        private new readonly Random _random;

        /// <summary>
        /// The touch-accepting overlay made by CreateConfirmationWidget.
        /// </summary>
        private WidgetNode _confirmationWidget;

        /// <summary>
        /// Null until ShowPaymentPage stores an option.
        /// </summary>
        private PaymentPageTemplateOptionModel _paymentOptionModel;

        /// <summary>
        /// Looping idle timer, stopped on close.
        /// </summary>
        private readonly GameTimer _timer;

        /// <summary>
        /// Items still open for selection, set in WithData. Group 0 is removed after the dog is
        /// bought.
        /// </summary>
        private List<MapItemDto> _selectable;

        /// <summary>
        /// Stays null when the model lists no idle animations, and the timer then never fires.
        /// </summary>
        private ControlNode[] _controlsWithIdleAnimation;

        /// <summary>
        /// Checked by OnBackButton, which closes only in View mode.
        /// </summary>
        private MapMode _mode;

        /// <summary>
        /// True only between DoRandomChoose's programmatic click and the OnItemClicked call that
        /// clears it.
        /// </summary>
        private bool _moleSelecting;

        #endregion

        #region Model fields

        /// <summary>
        /// Public node references named after their scene ids with a leading underscore, all
        /// assigned in InitializeComponents.
        /// </summary>
        public ControlNode _map;

        public RenderTargetNode _render_building;

        public RenderTargetNode _render_target_0;

        public ControlNode _sell;

        public ControlNode _info_holder;

        public ControlNode _sound_pig;

        public ControlNode _sound_sheep;

        public ControlNode _sound_chicken;

        public ControlNode _cow_sound;

        public ControlNode _sound_dog;

        public ControlNode _sound_bg;

        public ControlNode _sound_barn;

        public ControlNode _animal_selection;

        public ControlNode _vegetables_selection;

        public ControlNode _sound_button;

        public ControlNode _map_voiceover;

        public ControlNode _plant_1_sound;

        public ControlNode _plant_4_sound;

        public ControlNode _plant_3_sound;

        public ControlNode _plant_2_sound;

        public ButtonNode _item_2;

        public ButtonNode _item_1;

        public ButtonNode _item_4;

        public ButtonNode _item_3;

        public ButtonNode _item_0;

        public WidgetNode _plant_2;

        public WidgetNode _plant_1;

        public WidgetNode _plant_3;

        public WidgetNode _plant_4;

        public WidgetNode _animal_0;

        public WidgetNode _animal_4_2;

        public WidgetNode _animal_4_1;

        public WidgetNode _animal_4_0;

        public WidgetNode _animal_4_3;

        public WidgetNode _animal_4_4;

        public WidgetNode _animal_3_2;

        public WidgetNode _animal_3_4;

        public WidgetNode _animal_3_0;

        public WidgetNode _animal_3_3;

        public WidgetNode _animal_3_1;

        public WidgetNode _animal_1_1;

        public WidgetNode _animal_1_4;

        public WidgetNode _animal_1_3;

        public WidgetNode _animal_1_0;

        public WidgetNode _animal_1_2;

        public WidgetNode _animal_2_2;

        public WidgetNode _animal_2_3;

        public WidgetNode _animal_2_0;

        public WidgetNode _animal_2_4;

        public WidgetNode _animal_2_1;

        public ButtonNode _count_2;

        public ButtonNode _count_1;

        public ButtonNode _count_3;

        public ButtonNode _count_4;

        public ButtonNode _item_4_btn;

        public ButtonNode _item_1_btn;

        public ButtonNode _item_2_btn;

        public ButtonNode _item_3_btn;

        public ControlNode _plate_3;

        public ControlNode _plate_2;

        public ControlNode _plate_4;

        public ControlNode _plate_1;

        public ButtonNode _btn_0;

        public ButtonNode _btn_1;

        public ButtonNode _btn_2;

        public ButtonNode _btn_3;

        public ControlNode _title;

        public ControlNode _build;

        public ControlNode _render_0;

        public ControlNode _process_txt;

        public ControlNode _process_icons;

        public ButtonNode _no_btn;

        public ButtonNode _yes_btn;

        public ButtonNode _yes_gem;

        public ButtonNode _yes;

        public ButtonNode _no;

        public BitmapTextNode _txt_0;

        /// <summary>
        /// Direct references to the four counter texts. ShowBarn looks the same nodes up again
        /// through BfSearch.
        /// </summary>
        public BitmapTextNode _count_2txt_counter;

        public BitmapTextNode _count_1txt_counter;

        public BitmapTextNode _count_3txt_counter;

        public BitmapTextNode _count_4txt_counter;

        #endregion

        #region Model initialization

        /// <summary>
        /// Root-level ids are found on _sceneObject first. Nested ids are then searched under their
        /// parent fields (_map, _render_building, _render_target_0, _sell, _yes_gem, _count_N), so
        /// each parent must be assigned before its children.
        /// </summary>
        protected override void InitializeComponents()
        {
            _map = _sceneObject.FindById<ControlNode>("map");

            _render_building = _sceneObject.FindById<RenderTargetNode>("render_building");

            _render_target_0 = _sceneObject.FindById<RenderTargetNode>("render_target_0");

            _sell = _sceneObject.FindById<ControlNode>("sell");

            _info_holder = _sceneObject.FindById<ControlNode>("info_holder");

            _sound_pig = _sceneObject.FindById<ControlNode>("sound_pig");

            _sound_sheep = _sceneObject.FindById<ControlNode>("sound_sheep");

            _sound_chicken = _sceneObject.FindById<ControlNode>("sound_chicken");

            _cow_sound = _sceneObject.FindById<ControlNode>("cow_sound");

            _sound_dog = _sceneObject.FindById<ControlNode>("sound_dog");

            _sound_bg = _sceneObject.FindById<ControlNode>("sound_bg");

            _sound_barn = _sceneObject.FindById<ControlNode>("sound_barn");

            _animal_selection = _sceneObject.FindById<ControlNode>("animal_selection");

            _vegetables_selection = _sceneObject.FindById<ControlNode>("vegetables_selection");

            _sound_button = _sceneObject.FindById<ControlNode>("sound_button");

            _map_voiceover = _sceneObject.FindById<ControlNode>("map_voiceover");

            _plant_1_sound = _sceneObject.FindById<ControlNode>("plant_1_sound");

            _plant_4_sound = _sceneObject.FindById<ControlNode>("plant_4_sound");

            _plant_3_sound = _sceneObject.FindById<ControlNode>("plant_3_sound");

            _plant_2_sound = _sceneObject.FindById<ControlNode>("plant_2_sound");

            // The dog house, barns, plants, animals, counts, plates and buttons are searched only
            // inside the map node.
            _item_2 = _map.FindById<ButtonNode>("item_2");

            _item_1 = _map.FindById<ButtonNode>("item_1");

            _item_4 = _map.FindById<ButtonNode>("item_4");

            _item_3 = _map.FindById<ButtonNode>("item_3");

            _item_0 = _map.FindById<ButtonNode>("item_0");

            _plant_2 = _map.FindById<WidgetNode>("plant_2");

            _plant_1 = _map.FindById<WidgetNode>("plant_1");

            _plant_3 = _map.FindById<WidgetNode>("plant_3");

            _plant_4 = _map.FindById<WidgetNode>("plant_4");

            _animal_0 = _map.FindById<WidgetNode>("animal_0");

            _animal_4_2 = _map.FindById<WidgetNode>("animal_4_2");

            _animal_4_1 = _map.FindById<WidgetNode>("animal_4_1");

            _animal_4_0 = _map.FindById<WidgetNode>("animal_4_0");

            _animal_4_3 = _map.FindById<WidgetNode>("animal_4_3");

            _animal_4_4 = _map.FindById<WidgetNode>("animal_4_4");

            _animal_3_2 = _map.FindById<WidgetNode>("animal_3_2");

            _animal_3_4 = _map.FindById<WidgetNode>("animal_3_4");

            _animal_3_0 = _map.FindById<WidgetNode>("animal_3_0");

            _animal_3_3 = _map.FindById<WidgetNode>("animal_3_3");

            _animal_3_1 = _map.FindById<WidgetNode>("animal_3_1");

            _animal_1_1 = _map.FindById<WidgetNode>("animal_1_1");

            _animal_1_4 = _map.FindById<WidgetNode>("animal_1_4");

            _animal_1_3 = _map.FindById<WidgetNode>("animal_1_3");

            _animal_1_0 = _map.FindById<WidgetNode>("animal_1_0");

            _animal_1_2 = _map.FindById<WidgetNode>("animal_1_2");

            _animal_2_2 = _map.FindById<WidgetNode>("animal_2_2");

            _animal_2_3 = _map.FindById<WidgetNode>("animal_2_3");

            _animal_2_0 = _map.FindById<WidgetNode>("animal_2_0");

            _animal_2_4 = _map.FindById<WidgetNode>("animal_2_4");

            _animal_2_1 = _map.FindById<WidgetNode>("animal_2_1");

            _count_2 = _map.FindById<ButtonNode>("count_2");

            _count_1 = _map.FindById<ButtonNode>("count_1");

            _count_3 = _map.FindById<ButtonNode>("count_3");

            _count_4 = _map.FindById<ButtonNode>("count_4");

            _item_4_btn = _map.FindById<ButtonNode>("item_4_btn");

            _item_1_btn = _map.FindById<ButtonNode>("item_1_btn");

            _item_2_btn = _map.FindById<ButtonNode>("item_2_btn");

            _item_3_btn = _map.FindById<ButtonNode>("item_3_btn");

            _plate_3 = _map.FindById<ControlNode>("plate_3");

            _plate_2 = _map.FindById<ControlNode>("plate_2");

            _plate_4 = _map.FindById<ControlNode>("plate_4");

            _plate_1 = _map.FindById<ControlNode>("plate_1");

            _btn_0 = _map.FindById<ButtonNode>("btn_0");

            _btn_1 = _map.FindById<ButtonNode>("btn_1");

            _btn_2 = _map.FindById<ButtonNode>("btn_2");

            _btn_3 = _map.FindById<ButtonNode>("btn_3");

            _title = _map.FindById<ControlNode>("title");

            // Found inside their render-target parents, which are assigned above.
            _build = _render_building.FindById<ControlNode>("build");

            _render_0 = _render_target_0.FindById<ControlNode>("render_0");

            // The sell panel's text, icons and yes/no buttons are searched inside _sell.
            _process_txt = _sell.FindById<ControlNode>("process_txt");

            _process_icons = _sell.FindById<ControlNode>("process_icons");

            _no_btn = _sell.FindById<ButtonNode>("no_btn");

            _yes_btn = _sell.FindById<ButtonNode>("yes_btn");

            _yes_gem = _sell.FindById<ButtonNode>("yes_gem");

            _yes = _sell.FindById<ButtonNode>("yes");

            _no = _sell.FindById<ButtonNode>("no");

            // The cost text that ShowPaymentPage writes, found inside the gem-priced button.
            _txt_0 = _yes_gem.FindById<BitmapTextNode>("txt_0");

            // Uses the same TxtCounter id inside each count button.
            _count_2txt_counter = _count_2.FindById<BitmapTextNode>(TxtCounter);

            _count_1txt_counter = _count_1.FindById<BitmapTextNode>(TxtCounter);

            _count_3txt_counter = _count_3.FindById<BitmapTextNode>(TxtCounter);

            _count_4txt_counter = _count_4.FindById<BitmapTextNode>(TxtCounter);

            // Calls the base initializer last, after every field of this class is set.
            base.InitializeComponents();
        }

        #endregion
    }
}
