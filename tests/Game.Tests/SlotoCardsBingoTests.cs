/*
 * Runs the card bingo feature end to end in a started app. Each test stores JSON replies on the
 * in-process server under paths such as "bingo/state", then drives the feature through the command
 * proxy, bus publishes or pushed messages. It then checks returned values, bus events, recorded
 * requests or views found in the scene. The constructor writes machine content to a fresh temp
 * folder, points the app at that folder and at the server, and logs in a session with the bingo
 * and widget features. State and Indication build board JSON whose times are relative to now, and
 * Registrator records what the widgets panel is handed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.Common.Model;
using BRITEVEX.SlotoCards.API.Storage;
using BRITEVEX.SlotoCardsBingo.API;
using BRITEVEX.SlotoCardsBingo.API.Context;
using BRITEVEX.SlotoCardsBingo.API.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Board.View;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Storage;
using BRITEVEX.SlotoCardsBingo.Indication.Lobby.View;
using BRITEVEX.SlotoCardsBingo.Indication.Widget.View;
using BRITEVEX.Widgets.API;
using BRITEVEX.Widgets.View.Machines;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using EventBus.Extensions.RemoteApi;
using Monosyne;
using Monosyne.Scene.V3;
using Server;
using SF.Common.UI;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 123's card bingo in the started program, its boards on the bingo server stand-in: the running board's cards
    /// given to the album ("GetBingoCards") and the cards it newly collected; the board reopened on a pushed board
    /// change; the in-machine widget started on a machine's scene and shown in the machine's widgets panel, its button
    /// opening the board; the lobby icon with its countdown.
    /// </summary>
    [Collection("App")]
    public sealed class SlotoCardsBingoTests : IDisposable
    {
        /// <summary>
        /// Bus topic under which the bingo commands and events used below are addressed:
        /// GetBingoCards, Open/CloseSlotoCardsBingo and ShowBingoLobbyIndication.
        /// </summary>
        private const string Topic = "BRITEVEX.SlotoCardsBingo";

        /// <summary>
        /// The GUID in "N" format, 32 hex digits without dashes, makes the content folder unique to
        /// each test instance; Dispose deletes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "bingo-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Started in a field initializer, so BaseUrl is already known when the constructor sets
        /// the environment variables.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public SlotoCardsBingoTests()
        {
            Machine15.WriteContent(_root);
            // Both settings are set before TestApp.Start so the app starts against this folder and
            // this server.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // Set after start on the dynamic config. It routes bingo requests under the server's
            // "bingo/" prefix, which the tests' Store keys use.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:sloto_cards_bingo_service_path", _server.BaseUrl + "bingo/");
            // Blocks on the login because a constructor cannot await. Tests resolve feature
            // services from the returned session scope.
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone,
                new[] { GameFeature.SlotoCardsBingo, GameFeature.InAppWidgets, GameFeature.Widgets })
                .GetAwaiter().GetResult();
        }

        [Fact]
        public async Task The_running_boards_cards_are_given_to_the_album_and_the_cards_collected_since_are_found()
        {
            // Cells 0, 1 and 2 complete row-0; diag-0 (0, 4, 8) still lacks cell 8.
            _server.Store("bingo/state", State(active: new[] { 0, 1, 2, 4 }));

            var provider = (IBingoCardsProvider)await _app.Host.Run(() =>
                _session.Resolve<GenericCommandProxy>().Execute(Topic, "GetBingoCards", (object)null));

            // State gives cell id r*3+c the card 100+id, so the board's cards are 100 through 108
            // in row order.
            Assert.Equal(Enumerable.Range(100, 9), provider.BingoCards.Select(c => c.CardId));
            Assert.Equal(new[] { 100, 101, 102, 104 },
                provider.BingoCards.Where(c => c.Status == BingoCardStatus.Active).Select(c => c.CardId));
            // First seen: every collected cell, and the first row's line (complete, its reward not collected).
            var completion = _session.Resolve<IBingoStorage>().CurrentBoardCompletion;
            Assert.Equal(new[] { 0, 1, 2, 4 }, completion.Cards.Select(c => c.Id));
            // Only row-0 has all its cells active; diag-0 needs cell 8 and "full" needs all nine
            // cells.
            Assert.Equal(new[] { "row-0" }, completion.Combinations.Select(c => c.CombinationId));

            // Cell 8 collected since: only its card is new; the diagonal it completes is special.
            _server.Store("bingo/state", State(active: new[] { 0, 1, 2, 4, 8 }));
            // A second interface with the same short name, so it is written out in full. Its new
            // cards are those not in the completion stored by the first read.
            var newCards = await _session.Resolve<BRITEVEX.SlotoCardsBingo.Monitor.IBingoCardsProvider>().GetUnmanagedBingoCards();
            // Cell 8 is the only newly active cell, and its card is 100 + 8 = 108.
            Assert.Equal(new[] { 108 }, newCards);
        }

        [Fact]
        public void A_pushed_board_change_closes_the_board_and_opens_it_again_where_the_received_cards_were_shown()
        {
            // A concurrent queue, because the handlers may run on the game thread while the test
            // thread polls Count.
            var asked = new ConcurrentQueue<(string Name, object Payload)>();
            var bus = _session.Resolve<IEventBusService>();
            // The using blocks end both subscriptions when the test finishes, so they do not
            // outlive it.
            using (bus.Subscribe<GuidableObject<PayloadWithFactory>>(Topic, "CloseSlotoCardsBingo", r => asked.Enqueue(("Close", r.Payload.PayLoad))))
            using (bus.Subscribe<GuidableObject<PayloadWithFactory>>(Topic, "OpenSlotoCardsBingo", r => asked.Enqueue(("Open", r.Payload.PayLoad))))
            {
                _server.Store("bingo/state", State(active: new[] { 0 }));
                var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;
                // Stores the view where received cards were shown; the reopened board is expected
                // to be asked for on this same context.
                _app.Host.Run(() => _session.Resolve<ICollectiblesNotifyViewContextStorage>().ViewContext.Set(viewContext));

                // Pushes a board update on the messaging channel, which should cause a close
                // followed by an open.
                _server.Push("messaging", "{\"id\":\"m-1\",\"type\":\"bingo.board.update\",\"payload\":{}}");

                // Waits for both requests before checking their order.
                FeatureLogin.WaitUntil(() => asked.Count == 2);
                Assert.Equal(new[] { "Close", "Open" }, asked.Select(a => a.Name));
                // Reference equality: the Open payload must be the stored view context object
                // itself.
                Assert.Same(viewContext, asked.Last().Payload);
                // Shows the push made the board's state be read from the server.
                Assert.NotEmpty(_server.RequestsTo("bingo/state"));
            }
        }

        [Fact]
        public void A_pushed_new_board_closes_the_board_and_opens_it_again_where_the_received_cards_were_shown()
        {
            var asked = new ConcurrentQueue<string>();
            var bus = _session.Resolve<IEventBusService>();
            using (bus.Subscribe<GuidableObject<PayloadWithFactory>>(Topic, "CloseSlotoCardsBingo", r => asked.Enqueue("Close")))
            using (bus.Subscribe<GuidableObject<PayloadWithFactory>>(Topic, "OpenSlotoCardsBingo", r => asked.Enqueue("Open")))
            {
                _server.Store("bingo/state", State(active: new[] { 0 }));
                _app.Host.Run(() => _session.Resolve<ICollectiblesNotifyViewContextStorage>().ViewContext.Set(_app.Resolve<IObservableViewContext>().ViewContext));

                // Differs from the previous test only in the pushed message type,
                // "bingo.board.create".
                _server.Push("messaging", "{\"id\":\"m-2\",\"type\":\"bingo.board.create\",\"payload\":{}}");

                FeatureLogin.WaitUntil(() => asked.Count == 2);
                Assert.Equal(new[] { "Close", "Open" }, asked);
            }
        }

        [Fact]
        public void A_machines_scene_starts_the_bingo_widget_which_joins_the_machines_widgets_while_a_board_runs()
        {
            _server.Store("bingo/indication", Indication("b-1"));
            var registrator = new Registrator();
            var bus = _session.Resolve<IEventBusService>();
            var machine = _app.Resolve<IObservableViewContext>().ViewContext;

            // Announces that the machine's scene started, which is what starts the bingo widget.
            _app.Host.Run(() => bus.Publish<IViewContext>("BRITEVEX.Machines:MachinesActivity", "SceneInitialized", machine));
            // The widget request is published again on each poll until the Registrator records a
            // registration, since the widget may not have started when the first request goes out.
            FeatureLogin.WaitUntil(() =>
            {
                // The request names the badge widget type; the model registered in reply is
                // checked below to report SlotoCardsBingo.
                _app.Host.Run(() => bus.Publish("Widgets", "GetWidgetContent",
                    new GetWidgetRequest(machine, registrator, new[] { WidgetType.SlotoBingoBadge }, WidgetFlow.MAIN, 42)));
                return registrator.Registered.Count > 0;
            });

            // Single: the repeated requests still registered exactly one widget.
            var (view, model) = registrator.Registered.Single();
            Assert.IsType<BingoWidgetView>(view);
            Assert.Equal(WidgetType.SlotoCardsBingo, model.Type);
            // The indication was read exactly once, however many widget requests were published.
            Assert.Single(_server.RequestsTo("bingo/indication"));

            // The machine closed: the widget leaves the machine's widgets.
            _app.Host.Run(() => bus.PublishSimple("BRITEVEX.Machines:MachinesActivity", "SceneDeinitialized"));
            // The same model instance that was registered must come back in UnregisterWidget.
            FeatureLogin.WaitUntil(() => registrator.Unregistered.Contains(model));
        }

        [Fact]
        public void A_machine_opened_from_the_lobby_shows_the_bingo_widget_in_its_widgets_panel_and_its_button_opens_the_board()
        {
            _server.Store("bingo/indication", Indication("b-1"));
            _server.Store("bingo/state", State(active: new[] { 0 }));
            _server.Store("bingo/introduction", "{\"seen\":true}");
            // The server's widget list names the bingo widget's numeric id, so the panel has that
            // widget to show.
            _server.Store("widgets", "{\"widgetsList\":[{\"id\":" + (int)WidgetType.SlotoCardsBingo + ",\"priority\":1}],\"forcedFeatureId\":0}");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            // The lobby's machines, among which the widgets panel looks its machine up.
            _app.Resolve<IGamesProvider>().GamesRepository.UpdateMachinesByType(new[] { new MachineModel(new MachineDto { id = 15, name = "m15" }) }, "slots");
            // Nothing reads the indication before the machine loads, so the request checked later
            // comes from the machine's scene.
            Assert.Empty(_server.RequestsTo("bingo/indication"));

            Machine15.Load(_app, _server, _session);

            // The machine's scene started the widget, which read the running board's indication and joined the
            // machine's widgets panel.
            var screen = ((SF.Common.View.ViewContext)_app.Resolve<IObservableViewContext>().ViewContext).View;
            BingoWidgetView widget = null;
            // Finds the panel first, then the widget inside it, so a bingo widget elsewhere on the
            // screen does not count. Every search runs on the host.
            FeatureLogin.WaitUntil(() => (widget = _app.Host.Run(() => FeatureLogin.Find<WidgetsPanelView>(screen) is WidgetsPanelView panel
                ? FeatureLogin.Find<BingoWidgetView>(panel) : null)) != null);
            Assert.NotEmpty(_server.RequestsTo("bingo/indication"));

            _app.Host.Run(() => widget._sCBingoWidgetBtn.Tap());
            // Opening the board takes several server reads, so the wait is allowed 30 seconds.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BingoBoardView>(screen)) != null, 30000);
        }

        [Fact]
        public void The_lobby_icon_shows_the_time_left_of_the_running_board()
        {
            _server.Store("bingo/indication", Indication("b-1"));
            // The lobby container is created on the host because scene nodes are built there.
            var container = _app.Host.Run(() => new ContainerNode(_app.Game));
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;
            // The token goes into the indication context; disposing the source ends the lobby's
            // lifetime when the test finishes.
            using (var lobby = new CancellationTokenSource())
            {
                _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, "ShowBingoLobbyIndication",
                    new BingoIndicationContext(viewContext, container, lobby.Token)));

                BingoLobbyIndicationView icon = null;
                // Waits until the icon exists, is visible and has timer text; an empty timer would
                // make the check below meaningless.
                FeatureLogin.WaitUntil(() => (icon = _app.Host.Run(() => FeatureLogin.Find<BingoLobbyIndicationView>(container))) != null
                                             && _app.Host.Run(() => icon.Visible && !string.IsNullOrEmpty(icon._txtTimer.TextLineRenderer.Text)));
                // Indication ends 24 h − 5 min = 23 h 55 min after now, so the time left still
                // shows 23 hours after the brief setup.
                Assert.Contains("23:", _app.Host.Run(() => icon._txtTimer.TextLineRenderer.Text));
            }
        }

        /// <summary>
        /// Builds a 3×3 board that started an hour ago and ends in a day. For example, row 1,
        /// column 2 is cell 5 with card 105, ACTIVE only if 5 is in active. It has three
        /// combinations: row-0, the special diagonal and the full board.
        /// </summary>
        private static string State(int[] active)
        {
            var rows = string.Join(",", Enumerable.Range(0, 3).Select(r => "[" + string.Join(",", Enumerable.Range(0, 3).Select(c =>
            {
                var id = r * 3 + c;
                return $"{{\"id\":{id},\"cardId\":{100 + id},\"albumId\":5,\"status\":\"{(active.Contains(id) ? "ACTIVE" : "INACTIVE")}\"}}";
            })) + "]"));
            // The "o" format writes round-trip ISO 8601 UTC times.
            return "{\"boards\":[{\"boardId\":\"b-1\",\"startAt\":\"" + DateTime.UtcNow.AddHours(-1).ToString("o") +
                   "\",\"endAt\":\"" + DateTime.UtcNow.AddDays(1).ToString("o") + "\",\"isNew\":false,\"specialPrize\":5000,\"rows\":[" + rows +
                   "],\"combinations\":[" +
                   "{\"combinationId\":\"row-0\",\"type\":\"ROW\",\"isSpecial\":false,\"status\":\"PENDING\",\"cells\":[0,1,2],\"coins\":1000}," +
                   "{\"combinationId\":\"diag-0\",\"type\":\"DIAGONAL\",\"isSpecial\":true,\"status\":\"PENDING\",\"cells\":[0,4,8],\"coins\":5000}," +
                   "{\"combinationId\":\"full\",\"type\":\"FULL\",\"isSpecial\":false,\"status\":\"PENDING\",\"cells\":[0,1,2,3,4,5,6,7,8],\"coins\":50000}]}]}";
        }

        /// <summary>
        /// Board timing only: started an hour ago, ending 23 h 55 min from now.
        /// </summary>
        private static string Indication(string boardId) =>
            "{\"boards\":[{\"boardId\":\"" + boardId + "\",\"startAt\":\"" + DateTime.UtcNow.AddHours(-1).ToString("o") +
            "\",\"endAt\":\"" + DateTime.UtcNow.AddHours(24).AddMinutes(-5).ToString("o") + "\"}]}";

        /// <summary>
        /// Records what the widgets panel is given, in place of a real panel.
        /// </summary>
        private sealed class Registrator : IWidgetRegistrator
        {
            /// <summary>
            /// A concurrent queue, because registrations arrive on the host thread while the test
            /// thread reads them.
            /// </summary>
            public ConcurrentQueue<(object View, WidgetModelBase Model)> Registered { get; } = new ConcurrentQueue<(object, WidgetModelBase)>();
            public ConcurrentQueue<WidgetModelBase> Unregistered { get; } = new ConcurrentQueue<WidgetModelBase>();

            public void RegisterWidget<TModel, TView>(TView view, TModel model) where TModel : WidgetModelBase where TView : WidgetViewBase<TModel> =>
                Registered.Enqueue((view, model));

            public void UnregisterWidget(WidgetModelBase model) => Unregistered.Enqueue(model);
        }

        public void Dispose()
        {
            // The session is disposed on the host first, then the app and the server it talked to.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            // Clears the settings so later test classes do not inherit this folder or server.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // A folder that cannot be deleted is ignored, so cleanup never fails the test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
