/*
 * Builds the scrolling table that shows wall messages. Build binds each concrete message model
 * type to a presenter type, registers one factory for each presenter type, and then creates and
 * initializes the table node over the given dynamic list. Each factory creates and initializes a
 * view through the UI factory, wraps that view in its presenter and subscribes the caller's
 * callback, if there is one, to the presenter's event. The four trade request factories share one
 * view type and differ only in which game feature they look up among the injected icon component
 * factories. The two text item factories also narrow the text block before the presenter is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Utils;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SkuHandler.API.Factory;
using BRITEVEX.SkuHandler.API.TextProvider;
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.Challenge.Presenter;
using BRITEVEX.Wall.Challenge.UI;
using BRITEVEX.Wall.ClansMascot.Presenter;
using BRITEVEX.Wall.ClansMascot.UI;
using BRITEVEX.Wall.Main.UI;
using BRITEVEX.Wall.Main.UI.ContextMenu;
using BRITEVEX.Wall.Main.Presenter.Stickers;
using BRITEVEX.Wall.Main.UI.Stickers;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.ClansMascot.Model;
using BRITEVEX.Wall.Model.Challenge;
using BRITEVEX.Wall.Model.Stickers;
using BRITEVEX.Wall.Model.Tournament.Model;
using BRITEVEX.Wall.Tournament.Presenter;
using BRITEVEX.Wall.Tournament.UI;
using BRITEVEX.Wall.WallTrade.Model;
using BRITEVEX.Wall.WallTrade.Presenter;
using BRITEVEX.Wall.WallTrade.UI;
using BRITEVEX.Segmentation.API;
using WallTradeSlotoCardsRequestMessagePresenter = BRITEVEX.Wall.WallTrade.Presenter.WallTradeSlotoCardsRequestMessagePresenter;

namespace BRITEVEX.Wall.Main.Presenter
{
	public class WallMainScrollBuilder
	{
		/// <summary>
		/// UpdateItemMaxWidth removes this percentage of the table width from a text item's
		/// preferred width, so 20 leaves text blocks 80 percent as wide as the table.
		/// </summary>
		private const int ItemWidthPercentOfArea = 20;

		private readonly IUIFactory _uiFactory;
		private readonly WallSettings _wallSettings;
		private readonly Monosyne.Game _game;
		private readonly WallTradeRequestMessageTextsBuilder _tradeRequestMessageTextsBuilder;
		/// <summary>
		/// Each trade request item searches this sequence for the first factory whose Feature
		/// matches its own feature, so the order of the sequence decides which factory wins when
		/// several match.
		/// </summary>
		private readonly IEnumerable<IWallTradeIconComponentFactory> _tradeIconComponentFactories;
		/// <summary>
		/// Only the clan mascot item factory reads this sequence, taking the first provider whose
		/// CanProvide returns true for the clan mascot feature.
		/// </summary>
		private readonly IEnumerable<IWallFeatureInfoProvider> _featureInfoProvider;

		public WallMainScrollBuilder(IUIFactory uiFactory,
			WallSettings wallSettings,
			Monosyne.Game game,
			WallTradeRequestMessageTextsBuilder tradeRequestMessageTextsBuilder,
			IEnumerable<IWallTradeIconComponentFactory> tradeIconComponentFactories,
			IEnumerable<IWallFeatureInfoProvider> featureInfoProvider)
		{
			_uiFactory = uiFactory;
			_wallSettings = wallSettings;
			_game = game;
			_tradeRequestMessageTextsBuilder = tradeRequestMessageTextsBuilder;
			_tradeIconComponentFactories = tradeIconComponentFactories;
			_featureInfoProvider = featureInfoProvider;
		}

		/// <summary>
		/// Returns a table that is already initialized with dataModel attached. The callbacks are
		/// not invoked here; they are captured by the factory lambdas, so every item that the table
		/// creates through these factories subscribes the same callbacks and the same width.
		/// </summary>
		public Monosyne.Scene.V3.Widgets.TableNode Build(DynamicListModel<API.Models.IWallMessageModel> dataModel,
			Monosyne.Size boundingRectSize,
			IScrollSkuIconFactory skuIconFactory,
			ISkuTextProvider skuItemTextProvider,
			Action<WallBonusMessageModel> collectBonusAction,
			Action<JoinRequestDecision, WallRequestMessageModel> joinRequestDecision,
			Action<WallTradeRequestModel> sendTradeItemAction,
			Action<WallChallengeMessageModel> challengeAction,
			Action<WallChallengeBonusMessageModel> collectChallengeBonusAction,
			Action<IWallContextMenuContainer> itemLongTapAction,
			Action<WallTournamentMessageModel> tournamentAction)
		{
			// Seventeen concrete model types are bound here, each to its own presenter type; the
			// list is typed by the message model interface, so these bindings are what link each
			// concrete item type to a presenter.
			var dataViewBinding = new DataViewBindingEx();
			dataViewBinding.Bind<ReceivedTextWallMessageModel, WallReceivedTextItemPresenter>();
			dataViewBinding.Bind<SentTextWallMessageModel, WallSentTextItemPresenter>();
			dataViewBinding.Bind<WallStatusMessageModel, WallStatusMessageItemPresenter>();
			dataViewBinding.Bind<WallBonusMessageModel, WallBonusMessageItemPresenter>();
			dataViewBinding.Bind<WallRequestMessageModel, WallRequestMessageItemPresenter>();
			dataViewBinding.Bind<WallTradeStatusModel, WallTradeStatusMessageItemPresenter>();
			dataViewBinding.Bind<WallTradeSlotoCardsRequestModel, WallTradeSlotoCardsRequestMessagePresenter>();
			dataViewBinding.Bind<WallTradeSnakeRequestModel, WallTradeSnakeRequestMessagePresenter>();
			dataViewBinding.Bind<WallTradeBlastGameRequestModel, WallTradeBlastGameRequestMessagePresenter>();
			dataViewBinding.Bind<WallTradeDoorsGameRequestModel, WallTradeDoorsGameRequestMessagePresenter>();
			dataViewBinding.Bind<WallSentStickerMessageModel, WallSentStickerItemPresenter>();
			dataViewBinding.Bind<WallReceivedStickerMessageModel, WallReceivedStickerItemPresenter>();
			dataViewBinding.Bind<WallChallengeMessageModel, WallChallengeMessageItemPresenter>();
			dataViewBinding.Bind<WallChallengeBonusMessageModel, WallChallengeBonusMessageItemPresenter>();
			dataViewBinding.Bind<WallTournamentMessageModel, WallTournamentMessageItemPresenter>();
			dataViewBinding.Bind<WallClansMascotItemReceivedModel, WallClansMascotMessageItemPresenter>();
			dataViewBinding.Bind<WallClansMascotProgressionMessageModel, WallClansMascotProgressionMessageItemPresenter>();

			// Each of the seventeen presenter types bound above gets exactly one factory below.
			// The lambdas capture Build's arguments, so the width and the actions are the ones
			// passed to this call.
			dataViewBinding.RegisterViewFactory<WallReceivedTextItemPresenter>(() => ReceivedTextItemFactory(boundingRectSize.Width, itemLongTapAction));
			dataViewBinding.RegisterViewFactory<WallSentTextItemPresenter>(() => SentTextItemFactory(boundingRectSize.Width, itemLongTapAction));
			// Method groups are used where the factory needs nothing from Build's arguments.
			dataViewBinding.RegisterViewFactory<WallStatusMessageItemPresenter>(StatusMessageItemFactory);
			dataViewBinding.RegisterViewFactory<WallBonusMessageItemPresenter>(() => BonusMessageItemFactory(collectBonusAction));
			dataViewBinding.RegisterViewFactory<WallRequestMessageItemPresenter>(() => RequestMessageItemFactory(joinRequestDecision));
			// Trade status items get their own presenter type, but their factory builds the same
			// status view that plain status messages use.
			dataViewBinding.RegisterViewFactory<WallTradeStatusMessageItemPresenter>(TradeStatusMessageItemFactory);
			dataViewBinding.RegisterViewFactory<WallTradeSlotoCardsRequestMessagePresenter>(() => TradeRequestMessageItemFactory(sendTradeItemAction));
			dataViewBinding.RegisterViewFactory<WallTradeSnakeRequestMessagePresenter>(() => TradeSnakeRequestMessageItemFactory(sendTradeItemAction));
			dataViewBinding.RegisterViewFactory<WallTradeBlastGameRequestMessagePresenter>(() => TradeBlastGameRequestMessageItemFactory(sendTradeItemAction));
			dataViewBinding.RegisterViewFactory<WallTradeDoorsGameRequestMessagePresenter>(() => TradeDoorsGameRequestMessageItemFactory(sendTradeItemAction));
			dataViewBinding.RegisterViewFactory<WallReceivedStickerItemPresenter>(StickerReceivedMessageItemFactory);
			dataViewBinding.RegisterViewFactory<WallSentStickerItemPresenter>(StickerSentMessageItemFactory);
			dataViewBinding.RegisterViewFactory<WallChallengeMessageItemPresenter>(() => ChallengeMessageItemFactory(challengeAction));
			// This is the only factory that uses the SKU icon factory and the text provider, which
			// Build passes through unchanged.
			dataViewBinding.RegisterViewFactory<WallChallengeBonusMessageItemPresenter>(() => ChallengeBonusMessageItemFactory(collectChallengeBonusAction,
				skuIconFactory, skuItemTextProvider));
			dataViewBinding.RegisterViewFactory<WallTournamentMessageItemPresenter>(() => TournamentMessageItemFactory(tournamentAction));
			dataViewBinding.RegisterViewFactory<WallClansMascotMessageItemPresenter>(ClansMascotMessageItemFactory);
			dataViewBinding.RegisterViewFactory<WallClansMascotProgressionMessageItemPresenter>(ClansMascotProgressionMessageItemFactory);

			// The scroll behaviour and the data model are assigned after the table is created, and
			// Initialize runs only once both of them are in place.
			var scroll = ModelViewUtils.CreateTableNode(_game, dataViewBinding, boundingRectSize, 1f);
			// The bounceable behaviour is given the game's frame pulse.
			scroll.ScrollBehaviour = new WallBounceableScrollBehavior(_game.FramePulse);
			scroll.DataModel = dataModel;
			scroll.Initialize();
			return scroll;
		}

		/// <summary>
		/// The component passed to the view and the presenter is never null: if no injected factory
		/// reports the SlotoCards feature, or if the matching factory returns null, a new empty
		/// icon component is used instead.
		/// </summary>
		private WallTradeSlotoCardsRequestMessagePresenter TradeRequestMessageItemFactory(Action<WallTradeRequestModel> sendTradeItemAction)
		{
			var view =  _uiFactory.CreateAndInitialize<WallTradeRequestMessageItem>();
			var iconComponentFactory = _tradeIconComponentFactories
				.FirstOrDefault(factory => factory.Feature == GameFeature.SlotoCards);
			var iconComponent = iconComponentFactory?.CreateIconComponent() ?? new EmptyWallTradeFeatureIconComponent(_game);
			// Unlike the other three trade factories, this one puts the icon into the SlotoCards
			// icon container rather than into the common feature container.
			view.SetSlotoCardsIconContainer(iconComponent.GetView);

			// The same icon component object goes both to the view, through GetView above, and to
			// the presenter, so the view and the presenter share one instance.
			var presenter = new WallTradeSlotoCardsRequestMessagePresenter(
				new PresenterParameters{View = view},
				_tradeRequestMessageTextsBuilder,
				iconComponent);

			// The caller's action is subscribed directly, so it receives the trade request model
			// that the presenter raises when send is clicked.
			presenter.SendItemClicked += sendTradeItemAction;

			return presenter;
		}
		/// <summary>
		/// Follows the same steps as the SlotoCards factory, but looks up the snl feature and uses
		/// the common feature icon container, with the same empty component when there is no match.
		/// </summary>
		private WallTradeSnakeRequestMessagePresenter TradeSnakeRequestMessageItemFactory(Action<WallTradeRequestModel> sendTradeItemAction)
		{
			var view =  _uiFactory.CreateAndInitialize<WallTradeRequestMessageItem>();
			var iconComponentFactory = _tradeIconComponentFactories
				.FirstOrDefault(factory => factory.Feature == GameFeature.snl);
			var iconComponent = iconComponentFactory?.CreateIconComponent() ?? new EmptyWallTradeFeatureIconComponent(_game);
			view.SetCommonFeatureIconContainer(iconComponent.GetView);

			var presenter = new WallTradeSnakeRequestMessagePresenter(
				new PresenterParameters { View = view },
				_tradeRequestMessageTextsBuilder,
				iconComponent);

			presenter.SendItemClicked += sendTradeItemAction;

			return presenter;
		}
		/// <summary>
		/// Follows the same steps as the snl factory, but looks up the BlastGame feature.
		/// </summary>
		private WallTradeBlastGameRequestMessagePresenter TradeBlastGameRequestMessageItemFactory(Action<WallTradeRequestModel> sendTradeItemAction)
		{
			var view =  _uiFactory.CreateAndInitialize<WallTradeRequestMessageItem>();
			var iconComponentFactory = _tradeIconComponentFactories
				.FirstOrDefault(factory => factory.Feature == GameFeature.BlastGame);
			var iconComponent = iconComponentFactory?.CreateIconComponent() ?? new EmptyWallTradeFeatureIconComponent(_game);
			view.SetCommonFeatureIconContainer(iconComponent.GetView);

			var presenter = new WallTradeBlastGameRequestMessagePresenter(
				new PresenterParameters { View = view },
				_tradeRequestMessageTextsBuilder,
				iconComponent);

			presenter.SendItemClicked += sendTradeItemAction;

			return presenter;
		}
		/// <summary>
		/// Follows the same steps as the snl factory, but looks up the DoorsGame feature.
		/// </summary>
		private WallTradeDoorsGameRequestMessagePresenter TradeDoorsGameRequestMessageItemFactory(Action<WallTradeRequestModel> sendTradeItemAction)
		{
			var view =  _uiFactory.CreateAndInitialize<WallTradeRequestMessageItem>();
			var iconComponentFactory = _tradeIconComponentFactories
				.FirstOrDefault(factory => factory.Feature == GameFeature.DoorsGame);
			var iconComponent = iconComponentFactory?.CreateIconComponent() ?? new EmptyWallTradeFeatureIconComponent(_game);
			view.SetCommonFeatureIconContainer(iconComponent.GetView);

			var presenter = new WallTradeDoorsGameRequestMessagePresenter(
				new PresenterParameters { View = view },
				_tradeRequestMessageTextsBuilder,
				iconComponent);

			presenter.SendItemClicked += sendTradeItemAction;

			return presenter;
		}

		/// <summary>
		/// The text block is narrowed before the presenter is built. The presenter still gets the
		/// full bounding width and the wall settings, and its long tap event is forwarded to the
		/// caller's context menu action.
		/// </summary>
		private WallReceivedTextItemPresenter ReceivedTextItemFactory(int boundingWidth, Action<IWallContextMenuContainer> itemLongTapAction)
		{
			var view = _uiFactory.CreateAndInitialize<WallReceivedTextItem>();
			UpdateItemMaxWidth(view.MessageBlockLayout, boundingWidth);
			var presenter = new WallReceivedTextItemPresenter(new PresenterParameters{View = view}, boundingWidth, _wallSettings);
			presenter.OnItemLongTap += itemLongTapAction;
			return presenter;
		}

		/// <summary>
		/// Mirrors the received text factory, with the sent text view and the sent text presenter.
		/// </summary>
		private WallSentTextItemPresenter SentTextItemFactory(int boundingWidth, Action<IWallContextMenuContainer> itemLongTapAction)
		{
			var view = _uiFactory.CreateAndInitialize<WallSendTextItem>();
			UpdateItemMaxWidth(view.MessageBlockLayout, boundingWidth);
			var presenter = new WallSentTextItemPresenter(new PresenterParameters { View = view }, boundingWidth, _wallSettings);
			presenter.OnItemLongTap += itemLongTapAction;
			return presenter;
		}

		/// <summary>
		/// Status items have no callback, so their presenter is built from the view alone.
		/// </summary>
		private WallStatusMessageItemPresenter StatusMessageItemFactory()
		{
			var view = _uiFactory.CreateAndInitialize<WallStatusMessageItem>();
			var presenter = new WallStatusMessageItemPresenter(new PresenterParameters{View = view});
			return presenter;
		}

		/// <summary>
		/// The caller's collect action is subscribed, so it receives the bonus model the presenter
		/// raises on a collect click.
		/// </summary>
		private WallBonusMessageItemPresenter BonusMessageItemFactory(Action<WallBonusMessageModel> collectBonusAction)
		{
			var view = _uiFactory.CreateAndInitialize<WallBonusMessageItem>();
			var presenter = new WallBonusMessageItemPresenter(new PresenterParameters{View = view});
			presenter.CollectBonusClicked += collectBonusAction;
			return presenter;
		}

		/// <summary>
		/// Forwards the presenter's request button event, which carries the join decision and the
		/// request model, to the caller's action.
		/// </summary>
		private WallRequestMessageItemPresenter RequestMessageItemFactory(Action<JoinRequestDecision, WallRequestMessageModel> joinRequestAction)
		{
			var view = _uiFactory.CreateAndInitialize<WallRequestMessageItem>();
			var presenter = new WallRequestMessageItemPresenter(new PresenterParameters{View = view});
			presenter.RequestButtonClicked += joinRequestAction;
			return presenter;
		}

		/// <summary>
		/// Builds the same status view as StatusMessageItemFactory, but wraps it in the trade
		/// status presenter.
		/// </summary>
		private WallTradeStatusMessageItemPresenter TradeStatusMessageItemFactory()
		{
			var view = _uiFactory.CreateAndInitialize<WallStatusMessageItem>();
			var presenter = new WallTradeStatusMessageItemPresenter(new PresenterParameters {View = view});
			return presenter;
		}

		/// <summary>
		/// Sticker items have no callback; only the view type and the presenter type differ between
		/// received and sent stickers.
		/// </summary>
		private WallReceivedStickerItemPresenter StickerReceivedMessageItemFactory()
		{
			var view = _uiFactory.CreateAndInitialize<WallReceivedStickerItem>();
			var presenter = new WallReceivedStickerItemPresenter(new PresenterParameters{View = view});
			return presenter;
		}

		private WallSentStickerItemPresenter StickerSentMessageItemFactory()
		{
			var view = _uiFactory.CreateAndInitialize<WallSentStickerItem>();
			var presenter = new WallSentStickerItemPresenter(new PresenterParameters{View = view});
			return presenter;
		}

		/// <summary>
		/// The caller's challenge action is subscribed to the presenter's challenge button event.
		/// </summary>
		private WallChallengeMessageItemPresenter ChallengeMessageItemFactory(Action<WallChallengeMessageModel> challengeAction)
		{
			var view = _uiFactory.CreateAndInitialize<WallChallengeMessageItem>();
			var presenter = new WallChallengeMessageItemPresenter(new PresenterParameters { View = view });
			presenter.ChallengeButtonClicked += challengeAction;
			return presenter;
		}

		/// <summary>
		/// The SKU icon factory is given the new view as its owner before the presenter is created
		/// with the text provider; the presenter's button event goes to the caller's collect
		/// action.
		/// </summary>
		private WallChallengeBonusMessageItemPresenter ChallengeBonusMessageItemFactory(Action<WallChallengeBonusMessageModel> collectChallengeBonusAction,
			IScrollSkuIconFactory skuIconFactory, ISkuTextProvider skuTextProvider)
		{
			var view = _uiFactory.CreateAndInitialize<WallChallengeBonusMessageItem>();
			skuIconFactory.CreateWithOwner(view);
			var presenter = new WallChallengeBonusMessageItemPresenter(new PresenterParameters { View = view }, skuTextProvider);
			presenter.ChallengeButtonClicked += collectChallengeBonusAction;
			return presenter;
		}

		/// <summary>
		/// The caller's tournament action is subscribed to the presenter's button event.
		/// </summary>
		private WallTournamentMessageItemPresenter TournamentMessageItemFactory(Action<WallTournamentMessageModel> tournamentAction)
		{
			var view = _uiFactory.CreateAndInitialize<WallTournamentMessageItem>();
			var presenter = new WallTournamentMessageItemPresenter(new PresenterParameters { View = view });
			presenter.OnButtonClicked += tournamentAction;
			return presenter;
		}

		/// <summary>
		/// The provider lookup runs each time an item is created. If no provider can provide the
		/// clan mascot feature, FirstOrDefault gives null and the presenter receives null.
		/// </summary>
		private WallClansMascotMessageItemPresenter ClansMascotMessageItemFactory()
		{
			var provider = _featureInfoProvider.FirstOrDefault(featureInfo => featureInfo.CanProvide(GameFeatureString.ClanMascot));
			var view = _uiFactory.CreateAndInitialize<WallClansMascotMessageItem>();
			var presenter = new WallClansMascotMessageItemPresenter(new PresenterParameters {View = view}, provider);
			return presenter;
		}

		/// <summary>
		/// Progression items take no provider and no callback.
		/// </summary>
		private WallClansMascotProgressionMessageItemPresenter ClansMascotProgressionMessageItemFactory()
		{
			var view = _uiFactory.CreateAndInitialize<WallClansMascotProgressionMessageItem>();
			var presenter = new WallClansMascotProgressionMessageItemPresenter(new PresenterParameters { View = view });
			return presenter;
		}

		/// <summary>
		/// Sets the preferred width to the bounding width minus ItemWidthPercentOfArea percent of
		/// it and keeps the layout's current preferred height.
		/// </summary>
		private void UpdateItemMaxWidth(Monosyne.Layouts.TextBlockLayoutElement layout, int boundingWidth)
		{
			// The multiplication comes before the integer division, so only the final fraction is
			// dropped. For example, 375 gives 375*20 = 7500, then 7500/100 = 75, so the width is 300.
			layout.PrefferedSize = new Monosyne.Size(boundingWidth - boundingWidth * ItemWidthPercentOfArea / 100, layout.PrefferedSize.Height);
		}
	}
}
