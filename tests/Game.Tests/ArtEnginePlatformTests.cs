/*
 * Writes a set of art config packages under a new content root, starts the program against a test
 * server, and signs in. It subscribes to the string event "Said" on "Test.Art", through which
 * every script reports what it has done. Tests reach the platform engine host only over the event
 * bus. They initialize an engine for a resource tag and path, start or skip triggers, answer the
 * features a script calls, and publish the events a script waits on. They then read the reported
 * lines one at a time through Heard. Bus calls and scene reads run inside _app.Host.Run, while
 * waiting on the returned tasks happens outside it. The two state machine tests at the end use the
 * engine's state types directly.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ArtEngine.Base.ArtEngine.Exec;
using ArtStates = ArtEngine.Base.ArtEngine.StateMachine;
using ArtEngine.Platform.Contracts;
using ArtEngine.Platform.Dto;
using Autofac;
using BRITEVEX.Orchestrator.Registration;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.View;
using BonusGame.Api.Model.Dto;
using BRITEVEX.Contracts.Balance;
using DynamicConfig;
using EventBus;
using EventBus.Events.Data;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 015/017's ArtEngine in the signed-in program: the platform engine host (started as the feature "ArtEngineBase")
    /// answers on "BRITEVEX.ArtEnginePlatform"; an engine is built for a resource from its art config package
    /// (conf.json and the sub-files it loads), plays its scripted steps by trigger, talks to other features and to the
    /// server from its script; an art bonus game is played through "BRITEVEX.ArtEngine"/"AwaitAndPlayBonus" and its win
    /// credited.
    /// </summary>
    [Collection("App")]
    public sealed class ArtEnginePlatformTests : IDisposable
    {
        /// <summary>
        /// Topic on which the platform engine host answers the tests' requests, such as
        /// AwaitInitializeEngine, StartByTrigger, GetEngines and GetGraph.
        /// </summary>
        private const string Platform = "BRITEVEX.ArtEnginePlatform";
        private const string JoburgTag = "joburg_bonus";
        /// <summary>
        /// Where the package played by the art bonus game test is written in the content tree.
        /// </summary>
        private const string JoburgPath = "PickBonus/Joburg/game/config/json/conf.json";

        /// <summary>
        /// A new directory per test instance. Dispose deletes it with every package written into
        /// it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "artengine-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        private readonly IEventBusService _bus;
        /// <summary>
        /// Lines the scripts report on "Test.Art"/"Said", in order of arrival. Heard takes them off
        /// one at a time.
        /// </summary>
        private readonly ConcurrentQueue<string> _heard = new ConcurrentQueue<string>();
        /// <summary>
        /// Bus subscriptions made by the constructor and the tests. Dispose releases them on the
        /// host before the session.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public ArtEnginePlatformTests()
        {
            // The content tree is read at start: the art config packages are written before it.
            Write(JoburgPath, Conf(Trigger("InitArtEngine", "play"),
                Anim("play",
                    "{\"type\":\"request\",\"configUrlKey\":\"stage_data:joburg_bonus_service_path\",\"relativePath\":\"bonus/{GameUid}/result\",\"saveAs\":\"reward\"}",
                    "{\"type\":\"sendEvent\",\"topic\":\"BRITEVEX.ArtEngine\",\"event\":\"ArtEngineBonusRewarded\",\"messageType\":\"dictionary_from_context\",\"message\":\"{reward}\"}",
                    "{\"type\":\"sendStringEvent\",\"topic\":\"Test.Art\",\"event\":\"Said\",\"message\":\"{GameUid} {LaunchMode}\"}")));
            // The Quest package's main file declares the constant title and an InitArtEngine
            // trigger that says "{title} for {name}", with name taken from the init message. Its
            // last component loads collect.json from the same folder, which adds the Collect
            // trigger.
            Write("Art/Quest/conf.json", "{\"ArtEngineVersion\":{\"math\":2},\"Components\":[" +
                "{\"name\":\"art\",\"const\":{\"title\":\"Quest\"},\"triggers\":[" + Trigger("InitArtEngine", "hello") + "],\"anims\":[" +
                Anim("hello", "{\"type\":\"sendStringEvent\",\"topic\":\"Test.Art\",\"event\":\"Said\",\"message\":\"{title} for {name}\"}") + "]}," +
                "{\"LoadConfig\":\"collect.json\"}]}");
            // collect.json asks the feature on "Test.Art"/"Ask" with the arguments {"chest":3} and
            // waits for the reply, saved as "reply". It then runs "told", where $F3 turns
            // reply.coins 1500 into "1,500".
            Write("Art/Quest/collect.json", "{\"Components\":[{\"name\":\"art\",\"triggers\":[" + Trigger("Collect", "collect") + "],\"anims\":[" +
                Anim("collect", "{\"type\":\"publishEvent\",\"topic\":\"Test.Art\",\"eventName\":\"Ask\",\"requestArgs\":\"{\\\"chest\\\":3}\"," +
                                "\"value\":\"reply\",\"animId\":\"told\",\"isWait\":true}") + "," +
                Anim("told", "{\"type\":\"sendStringEvent\",\"topic\":\"Test.Art\",\"event\":\"Said\",\"message\":\"$F3[{reply.coins}] coins\"}") + "]}]}");
            Write("Art/Wheel/sceneWheel.object", "");
            // Steps in order: add the wheel scene to the root holder; start an 8-sector clockwise
            // rotation from sector 0 named "turning"; copy the message's prize into stopAt; wait
            // for "turning" to stop on that sector; report it.
            Write("Art/Wheel/conf.json", "{\"Components\":[{\"name\":\"art\",\"res\":[{\"resId\":\"wheel\",\"path\":\"Art/Wheel/sceneWheel.object\"}]," +
                "\"triggers\":[" + Trigger("InitArtEngine", "spin") + "],\"anims\":[" +
                Anim("spin",
                    "{\"type\":\"add\",\"resId\":\"wheel\",\"holderId\":\"RootScene\"}",
                    "{\"type\":\"startSectorWheelRotation\",\"resId\":\"wheel\",\"sectorCount\":\"8\",\"startSectorNumber\":\"0\",\"isClockwise\":true,\"animationObjectName\":\"turning\"}",
                    "{\"type\":\"saveVariable\",\"saveAs\":\"stopAt\",\"value\":\"{prize}\"}",
                    "{\"type\":\"waitStopSectorWheelRotation\",\"animationObjectName\":\"turning\",\"stopSectorIndex\":\"{stopAt}\"}",
                    "{\"type\":\"sendStringEvent\",\"topic\":\"Test.Art\",\"event\":\"Said\",\"message\":\"stopped on {stopAt}\"}") + "]}]}");
            // A Joburg round's script: the start and play answers turned into its view data by the platform's builders.
            Write("Art/Joburg/conf.json", Conf(Trigger("InitArtEngine", "round"),
                Anim("round",
                    "{\"type\":\"request\",\"configUrlKey\":\"stage_data:joburg_bonus_service_path\",\"relativePath\":\"bonus/{GameUid}/start\",\"saveAs\":\"initBonusResponse\"}",
                    "{\"type\":\"builder\",\"name\":\"JoburgStartBonus\"}",
                    "{\"type\":\"request\",\"configUrlKey\":\"stage_data:joburg_bonus_service_path\",\"relativePath\":\"bonus/{GameUid}/play\",\"saveAs\":\"playBonusResponse\"}",
                    "{\"type\":\"builder\",\"name\":\"JoburgClickBonus\"}",
                    "{\"type\":\"sendStringEvent\",\"topic\":\"Test.Art\",\"event\":\"Said\",\"message\":\"{startViewDto.ChanceToFail} {playViewDto.WinItemId} {isFinish} {rewardData.g9}\"}")));
            // A trigger whose parallel steps hold on an event no one sends, until it is skipped.
            Write("Art/Hold/conf.json", Conf(Trigger("Hold", "hold"),
                "{\"animId\":\"hold\",\"actionList\":[{\"type\":\"parallel\",\"anim\":[" +
                "{\"type\":\"sendStringEvent\",\"topic\":\"Test.Art\",\"event\":\"Said\",\"message\":\"holding\"}," +
                "{\"type\":\"waitEvent\",\"topicName\":\"Test.Art\",\"waitEvent\":\"Released\",\"resultType\":\"string\"}]}]}"));
            // A popup shown by its script, its text set from the trigger's message, closed by its script on its button's tap.
            Write("Art/Ask/popup.object", "box/title:Monosyne.Scene.V3.BitmapTextNode\nbox/ok");
            // showMode puts the popup on screen, and setText writes the trigger message's prize
            // into the title. onClick binds the ok button to "close", which takes the popup off
            // and reports the id of the clicked node.
            Write("Art/Ask/conf.json", "{\"Components\":[{\"name\":\"art\",\"res\":[{\"resId\":\"popup\",\"path\":\"Art/Ask/popup.object\"}]," +
                "\"triggers\":[" + Trigger("Ask", "ask") + "],\"anims\":[" +
                Anim("ask",
                    "{\"type\":\"showMode\",\"resId\":\"popup\",\"eventName\":\"none\"}",
                    "{\"type\":\"setText\",\"resId\":\"popup.title\",\"text\":\"{prize} coins\",\"formatter\":\"not\"}",
                    "{\"type\":\"onClick\",\"resId\":\"popup.ok\",\"animId\":\"close\"}") + "," +
                Anim("close",
                    "{\"type\":\"closeMode\",\"resId\":\"popup\"}",
                    "{\"type\":\"sendStringEvent\",\"topic\":\"Test.Art\",\"event\":\"Said\",\"message\":\"closed by {clickedNodeId}\"}") + "]}]}");
            // A Calavera milestone round's script: its bonus info and pick answers turned into the picked item by the platform's builder.
            Write("Art/Calavera/conf.json", "{\"ArtEngineVersion\":{\"math\":2},\"Components\":[{\"name\":\"art\",\"triggers\":[" + Trigger("InitArtEngine", "pick") +
                "],\"anims\":[" + Anim("pick",
                    "{\"type\":\"request\",\"configUrlKey\":\"stage_data:joburg_bonus_service_path\",\"relativePath\":\"bonus/{GameUid}/info\",\"saveAs\":\"bonusInfo\"}",
                    "{\"type\":\"request\",\"configUrlKey\":\"stage_data:joburg_bonus_service_path\",\"relativePath\":\"bonus/{GameUid}/play\",\"saveAs\":\"clickBonusResponse\"}",
                    "{\"type\":\"builder\",\"name\":\"CalaveraMilestone\"}",
                    "{\"type\":\"sendStringEvent\",\"topic\":\"Test.Art\",\"event\":\"Said\",\"message\":\"{pickedItem.ItemId} {pickedItem.RoundIndex} {pickedItem.IconIndex} {picksLeft}\"}") + "]}]}");
            // A script that starts another feature and goes on once that feature tells it finished.
            Write("Art/Control/conf.json", Conf(Trigger("InitArtEngine", "control"),
                Anim("control",
                    "{\"type\":\"controlFeature\",\"topicName\":\"Test.Art\",\"startEvent\":\"Start\",\"waitEvent\":\"Finished\"}",
                    "{\"type\":\"sendStringEvent\",\"topic\":\"Test.Art\",\"event\":\"Said\",\"message\":\"the feature finished\"}")));
            // A panel whose nodes a script fades, switches, sets, fills and counts up, and whose sound it plays and stops;
            // each "controlFeature" step holds the script (its start event heard as "holding") until the test lets it on.
            Write("Art/Panel/panel.object", "shade/lid#open\nshade/seal\nshade/meter:ProgressBarNode\nshade/counter:Monosyne.Scene.V3.BitmapTextNode=0\n" +
                "shade/tune:Monosyne.Scene.V3.SoundPlayerNode");
            // Two triggers share one panel. Show runs the visual steps, holds on "Go" and then
            // removes the fade. Music holds on "Play", plays the tune, holds on "Stop", stops it,
            // reports, waits 1000 ms and then loops a series over [10,20,30].
            Write("Art/Panel/conf.json", "{\"Components\":[{\"name\":\"art\",\"res\":[{\"resId\":\"panel\",\"path\":\"Art/Panel/panel.object\"}]," +
                "\"triggers\":[" + Trigger("Show", "show") + "," + Trigger("Music", "music") + "],\"anims\":[" +
                Anim("show",
                    "{\"type\":\"showMode\",\"resId\":\"panel\",\"eventName\":\"none\"}",
                    "{\"type\":\"addFade\",\"resId\":\"panel.shade\",\"fade\":\"0.6\"}",
                    "{\"type\":\"setState\",\"resId\":\"panel.lid\",\"state\":\"open\"}",
                    "{\"type\":\"setValue\",\"resId\":\"panel.seal\",\"property\":\"Hidden\",\"value\":\"true\",\"nodeType\":\"WidgetNode\",\"valueType\":\"bool\"}",
                    "{\"type\":\"progressBarInterpolator\",\"resId\":\"panel.meter\",\"from\":\"0\",\"to\":\"30\",\"duration\":\"100\",\"size\":\"40\"}",
                    "{\"type\":\"animateTextProgress\",\"resId\":\"panel.counter\",\"fromValue\":\"0\",\"toValue\":\"1500\",\"duration\":\"1500\"}",
                    "{\"type\":\"controlFeature\",\"topicName\":\"Test.Art\",\"startEvent\":\"Holding\",\"waitEvent\":\"Go\"}",
                    "{\"type\":\"removeFade\",\"resId\":\"panel.shade\"}") + "," +
                Anim("music",
                    "{\"type\":\"showMode\",\"resId\":\"panel\",\"eventName\":\"none\"}",
                    "{\"type\":\"controlFeature\",\"topicName\":\"Test.Art\",\"startEvent\":\"Holding\",\"waitEvent\":\"Play\"}",
                    "{\"type\":\"playSound\",\"resId\":\"panel.tune\"}",
                    "{\"type\":\"controlFeature\",\"topicName\":\"Test.Art\",\"startEvent\":\"Holding\",\"waitEvent\":\"Stop\"}",
                    "{\"type\":\"stopSound\",\"resId\":\"panel.tune\"}",
                    "{\"type\":\"sendStringEvent\",\"topic\":\"Test.Art\",\"event\":\"Said\",\"message\":\"stopped\"}",
                    "{\"type\":\"delay\",\"delay\":\"1000\"}",
                    "{\"type\":\"loop\",\"animType\":\"series\",\"list\":\"[10,20,30]\",\"anim\":[" +
                    "{\"type\":\"sendStringEvent\",\"topic\":\"Test.Art\",\"event\":\"Said\",\"message\":\"prize {index} {value}\"}]}") + "]}]}");
            // A script that tells another feature to play its animation set and goes on once that feature says that run finished.
            Write("Art/Chest/conf.json", Conf(Trigger("InitArtEngine", "chest"),
                Anim("chest",
                    "{\"type\":\"setEvent\",\"DDFeatureId\":\"chest\",\"animationSet\":\"open\",\"isWait\":true,\"topics\":\"Test.Art\"," +
                    "\"startEvents\":\"FeatureStarted\",\"finishEvents\":\"FeatureFinished\"}",
                    "{\"type\":\"sendStringEvent\",\"topic\":\"Test.Art\",\"event\":\"Said\",\"message\":\"the chest is open\"}")));
            // A board whose nodes a script moves, removes, disables and reads, before it removes the whole board; the
            // "controlFeature" step holds the script (its start event heard as "holding") until the test lets it on.
            Write("Art/Board/board.object", "120x80\ntop/coin@10,20\ntop/goal@110,70\ntop/badge\ntop/lock");
            // After the hold: move the coin onto the goal over 300 ms, remove the badge, and
            // disable the lock when the message's level is below 5. Then read the board's bounding
            // width into width, report it, and remove the whole board resource.
            Write("Art/Board/conf.json", "{\"Components\":[{\"name\":\"art\",\"res\":[{\"resId\":\"board\",\"path\":\"Art/Board/board.object\"}]," +
                "\"triggers\":[" + Trigger("InitArtEngine", "tidy") + "],\"anims\":[" +
                Anim("tidy",
                    "{\"type\":\"showMode\",\"resId\":\"board\",\"eventName\":\"none\"}",
                    "{\"type\":\"controlFeature\",\"topicName\":\"Test.Art\",\"startEvent\":\"Holding\",\"waitEvent\":\"Go\"}",
                    "{\"type\":\"move\",\"resId\":\"board.coin\",\"to\":\"board.goal\",\"duration\":\"300\"}",
                    "{\"type\":\"remove\",\"resId\":\"board.badge\"}",
                    "{\"type\":\"disable\",\"resId\":\"board.lock\",\"disabled\":\"{level}<5\"}",
                    "{\"type\":\"getValue\",\"saveAs\":\"width\",\"resId\":\"board\",\"property\":\"BoundingRect.Width\",\"nodeType\":\"AbstractNode\"}",
                    "{\"type\":\"sendStringEvent\",\"topic\":\"Test.Art\",\"event\":\"Said\",\"message\":\"width {width}\"}",
                    "{\"type\":\"removeResource\",\"resKey\":\"board\"}") + "]}]}");
            // A loop in its default, parallel mode over a list the message holds: each item's step holds on an event.
            Write("Art/Deal/conf.json", Conf(Trigger("InitArtEngine", "deal"),
                Anim("deal",
                    "{\"type\":\"loop\",\"list\":\"cards\",\"anim\":{\"type\":\"series\",\"anim\":[" +
                    "{\"type\":\"sendStringEvent\",\"topic\":\"Test.Art\",\"event\":\"Said\",\"message\":\"card {index} {value}\"}," +
                    "{\"type\":\"waitEvent\",\"topicName\":\"Test.Art\",\"waitEvent\":\"Dealt\",\"resultType\":\"string\"}]}}",
                    "{\"type\":\"sendStringEvent\",\"topic\":\"Test.Art\",\"event\":\"Said\",\"message\":\"all dealt\"}")));
            // A script that runs another of its animations, first waiting for its end, then not.
            Write("Art/Run/conf.json", "{\"Components\":[{\"name\":\"art\",\"triggers\":[" + Trigger("InitArtEngine", "main") + "],\"anims\":[" +
                Anim("main",
                    "{\"type\":\"run\",\"name\":\"inner\"}",
                    "{\"type\":\"sendStringEvent\",\"topic\":\"Test.Art\",\"event\":\"Said\",\"message\":\"after the wait\"}",
                    "{\"type\":\"run\",\"name\":\"inner\",\"isWait\":false}",
                    "{\"type\":\"sendStringEvent\",\"topic\":\"Test.Art\",\"event\":\"Said\",\"message\":\"without waiting\"}") + "," +
                Anim("inner",
                    "{\"type\":\"sendStringEvent\",\"topic\":\"Test.Art\",\"event\":\"Said\",\"message\":\"inner started\"}",
                    "{\"type\":\"waitEvent\",\"topicName\":\"Test.Art\",\"waitEvent\":\"Released\",\"resultType\":\"string\"}",
                    "{\"type\":\"sendStringEvent\",\"topic\":\"Test.Art\",\"event\":\"Said\",\"message\":\"inner ended\"}") + "]}]}");
            // A loop whose animation type is neither parallel nor series (a typo), before a step that says the script went on.
            Write("Art/Typo/conf.json", Conf(Trigger("InitArtEngine", "typo"),
                Anim("typo",
                    "{\"type\":\"loop\",\"animType\":\"paralel\",\"list\":\"[1,2]\",\"anim\":[" +
                    "{\"type\":\"sendStringEvent\",\"topic\":\"Test.Art\",\"event\":\"Said\",\"message\":\"item {value}\"}]}",
                    "{\"type\":\"sendStringEvent\",\"topic\":\"Test.Art\",\"event\":\"Said\",\"message\":\"after the loop\"}")));
            // A package whose sub-file declares again a constant of the main file, then constants of its own.
            Write("Art/Consts/conf.json", "{\"Components\":[{\"name\":\"art\",\"const\":{\"title\":\"Quest\"},\"triggers\":[" + Trigger("InitArtEngine", "greet") +
                "],\"anims\":[" + Anim("greet", "{\"type\":\"sendStringEvent\",\"topic\":\"Test.Art\",\"event\":\"Said\",\"message\":\"{title} {who} {where}\"}") + "]}," +
                "{\"LoadConfig\":\"more.json\"}]}");
            Write("Art/Consts/more.json", "{\"Components\":[{\"name\":\"art\",\"const\":{\"title\":\"Other\",\"who\":\"Bo\",\"where\":\"home\"}}]}");
            // Both variables are set only after every package is written and just before the
            // program starts.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // Blocks until sign-in completes. The result request checked in the bonus test carries
            // the user and session ids as its query.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _bus = _app.Resolve<IEventBusService>();
            // Subscribed on the host and kept for Dispose. From here on, every script's "Said"
            // line lands in _heard.
            _subscriptions.Add(_app.Host.Run(() => _bus.Subscribe<string>("Test.Art", "Said", s => _heard.Enqueue(s))));
        }

        [Fact]
        public void An_art_bonus_game_is_played_until_its_script_ends_and_its_win_is_credited()
        {
            // The script's request saves this object as "reward" and sends it on as the
            // bonus-rewarded dictionary. The balance check below expects exactly 250.5 added for
            // game g-7.
            _server.Store("joburg/bonus/g-7/result", "{\"g-7\":250.5}");
            // The script's requests build their URL from this config key, so the relative path
            // bonus/g-7/result reaches the answer stored above.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:joburg_bonus_service_path", _server.BaseUrl + "joburg/");
            // The balance object is read once and checked again after the game, so the later
            // assertion sees its updated RealBalance.
            var balance = _session.Resolve<IBalanceProvider>().Balance;
            var before = balance.RealBalance;

            var ended = new TaskCompletionSource<BonusGameData>();
            // Subscribed before the start is published, so the end event cannot come before there
            // is a listener.
            _subscriptions.Add(_app.Host.Run(() => _bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameEnded", d => ended.TrySetResult(d))));

            // The bonus game host starts an art-engine bonus type ("Johannesburg") through the platform engine.
            _app.Host.Run(() => _bus.Publish("BRITEVEX.BonusGame", "StartBonusGameByGuid",
                new BonusGameData("g-7", 0, "Johannesburg", BonusLaunchModes.SkuBonus)));

            Assert.Equal("g-7", Await(ended.Task).Guid);
            // The script's third step reports "{GameUid} {LaunchMode}", with the launch mode as
            // its integer value.
            Assert.Equal("g-7 " + (int)BonusLaunchModes.SkuBonus, Heard());
            Assert.Equal(before + 250.5, balance.RealBalance);
            Assert.Equal("userId=7&sessionId=s-1", _server.RequestsTo("joburg/bonus/g-7/result").Single().Query);
            // The bonus game's engine is gone from the host once the game has ended.
            Assert.Empty(Engines());
        }

        [Fact]
        public void An_engine_loads_its_config_package_and_plays_a_trigger_that_asks_another_feature()
        {
            var asked = new List<object>();
            // Answers the script's Ask request: it records the chest argument and replies with
            // coins = 1500.
            _subscriptions.Add(_app.Host.Run(() => _bus.SubscribeRequest<UniversalEventBusDto, UniversalEventBusDto>("Test.Art", "Ask", (args, _) =>
            {
                asked.Add(args.Serialize()["chest"]);
                var reply = new UniversalEventBusDto();
                reply.Deserialize(new Dictionary<string, object> { { "coins", 1500 } });
                return Task.FromResult(reply);
            })));
            var id = new ArtEngineIdDto { ResourceTag = "quest", ResourcePath = "Art/Quest/conf.json" };

            // The init message supplies {name} for the text of the InitArtEngine trigger.
            Await(_app.Host.Run(() => _bus.PublishRequest<UnitSerializable>(Platform, "AwaitInitializeEngine",
                new InitArtEngineDto { Id = id, Message = new Dictionary<string, object> { { "name", "Ann" } } }).Task));
            Assert.Equal("Quest for Ann", Heard());
            // GetEngines lists each engine as "tag path".
            Assert.Equal(new[] { "quest Art/Quest/conf.json" }, Engines());

            Await(_app.Host.Run(() => _bus.PublishRequest<UnitSerializable>(Platform, "StartByTrigger", Trigger(id, "Collect")).Task));
            // The chest argument arrives as a JSON number, so it is converted to a long before
            // comparing it with 3.
            Assert.Equal(3L, Convert.ToInt64(asked.Single()));
            Assert.Equal("1,500 coins", Heard());

            // DisposeEngine is published, not requested, yet the engine is already gone from the
            // host's list on the next line.
            _app.Host.Run(() => _bus.SerializeAndPublish(Platform, "DisposeEngine", id));
            Assert.Empty(Engines());
        }

        [Fact]
        public void A_scripted_popup_shows_the_triggers_text_and_its_script_closes_it_on_its_buttons_tap()
        {
            var id = new ArtEngineIdDto { ResourceTag = "ask", ResourcePath = "Art/Ask/conf.json" };
            Await(_app.Host.Run(() => _bus.PublishRequest<UnitSerializable>(Platform, "AwaitInitializeEngine",
                new InitArtEngineDto { Id = id, Message = new Dictionary<string, object>() }).Task));

            // Sent as a slot's art components send a trigger with its message.
            var trigger = new BRITEVEX.Machines.Slots.Components.ChipsProgressBar.TriggerWithMessageDto
            {
                Identifier = new BRITEVEX.Machines.Contracts.ArtEngineIdDto { ResourceTag = id.ResourceTag, ResourcePath = id.ResourcePath },
                Trigger = "Ask",
                Message = new Dictionary<string, object> { { "prize", 500 } }
            };
            // Not awaited: the trigger keeps playing until the ok button is tapped.
            var played = _app.Host.Run(() => _bus.PublishRequest<UnitSerializable>(Platform, "StartByTrigger", trigger).Task);
            // Polls the on-screen title until the script's setText has written "500 coins" into
            // it.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Shown<BitmapTextNode>("title")?.TextRenderer.Text) == "500 coins");

            // A touch-up event on ok fires the onClick step, which runs "close".
            _app.Host.Run(() => Shown<WidgetNode>("ok").Touch(new Monosyne.Events.UpEvent()));

            Await(played);
            Assert.Equal("closed by ok", Heard());
            // Once closed, the popup's title is no longer found on the screen.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Shown<BitmapTextNode>("title")) == null);
        }

        [Fact]
        public void A_playing_trigger_skipped_over_the_bus_ends()
        {
            var id = new ArtEngineIdDto { ResourceTag = "hold", ResourcePath = "Art/Hold/conf.json" };
            Await(_app.Host.Run(() => _bus.PublishRequest<UnitSerializable>(Platform, "AwaitInitializeEngine",
                new InitArtEngineDto { Id = id, Message = new Dictionary<string, object>() }).Task));

            // The trigger's parallel steps hold on "Released", which nothing publishes, so this
            // task stays open until the skip below.
            var played = _app.Host.Run(() => _bus.PublishRequest<UnitSerializable>(Platform, "StartByTrigger", Trigger(id, "Hold")).Task);
            Assert.Equal("holding", Heard());

            // As a slot's chips progress bar skips its bar's trigger.
            _app.Host.Run(() => _bus.SerializeAndPublish(Platform, "SkipTrigger", new TriggerDto { Identifier = id, Trigger = "Hold" }));

            Await(played);
        }

        [Fact]
        public void A_script_controlling_another_feature_waits_until_that_feature_has_finished()
        {
            // Set when the script's controlFeature step publishes its start event.
            var started = false;
            _subscriptions.Add(_app.Host.Run(() => _bus.Subscribe<bool>("Test.Art", "Start", _ => started = true)));
            var id = new ArtEngineIdDto { ResourceTag = "control", ResourcePath = "Art/Control/conf.json" };

            var initialized = _app.Host.Run(() => _bus.PublishRequest<UnitSerializable>(Platform, "AwaitInitializeEngine",
                new InitArtEngineDto { Id = id, Message = new Dictionary<string, object>() }).Task);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => started));
            // Nothing has been said yet: the script is held at its controlFeature step, and the
            // init request is still pending.
            Assert.Empty(_heard);

            _app.Host.Run(() => _bus.Publish("Test.Art", "Finished", true));

            Await(initialized);
            Assert.Equal("the feature finished", Heard());
        }

        [Fact]
        public void A_scripts_steps_fade_switch_set_fill_and_count_up_its_panels_nodes()
        {
            var id = new ArtEngineIdDto { ResourceTag = "panel", ResourcePath = "Art/Panel/conf.json" };
            Await(_app.Host.Run(() => _bus.PublishRequest<UnitSerializable>(Platform, "AwaitInitializeEngine",
                new InitArtEngineDto { Id = id, Message = new Dictionary<string, object>() }).Task));
            // Subscribed after initialization, because the panel package has no InitArtEngine
            // trigger. The Show trigger's controlFeature publishes "Holding", recorded as
            // "holding".
            _subscriptions.Add(_app.Host.Run(() => _bus.Subscribe<bool>("Test.Art", "Holding", _ => _heard.Enqueue("holding"))));

            // Game time (the frames' time the steps run on), read before the script starts.
            var game = _app.Game;
            // Game time before the trigger starts, used below to prove that the 1500 ms count held
            // the script.
            var started = _app.Host.Run(() => game.GameTime.TotalMilliseconds);
            var played = _app.Host.Run(() => _bus.PublishRequest<UnitSerializable>(Platform, "StartByTrigger", Trigger(id, "Show")).Task);
            Assert.Equal("holding", Heard());

            _app.Host.Run(() =>
            {
                // addFade: a fade of the given depth over the shade.
                Assert.Equal(0.6f, Assert.Single(Shown<ControlNode>("shade").Children.OfType<Monosyne.Ext.Scene.FadeNode>()).Fade);
                // setState: the lid in its open state.
                Assert.Equal("open", Shown<WidgetNode>("lid").StateMachine.ActiveState.Id);
                // setValue: the seal's property set, as the type given.
                Assert.True(Shown<WidgetNode>("seal").Hidden);
                // progressBarInterpolator: the bar filled to 30 of 40.
                var bar = Shown<ProgressBarNode>("meter").Numeric;
                // The bar was interpolated from 0 to 30, with size 40 as its maximum.
                Assert.Equal((30f, 40f), (bar.Value, bar.Max));
                // animateTextProgress: the count at its end value, the next step held until it counted for its duration.
                Assert.Equal("1,500", Shown<BitmapTextNode>("counter").TextRenderer.Text);
            });
            // Game time is compared, not wall time, since the steps run on the program's frames.
            Assert.True(_app.Host.Run(() => game.GameTime.TotalMilliseconds) - started >= 1500, "the script went on before its count had run its duration");

            // Releases the hold, letting removeFade run and the trigger finish.
            _app.Host.Run(() => _bus.Publish("Test.Art", "Go", true));

            Await(played);
            // removeFade: the shade's fade taken away.
            Assert.Empty(_app.Host.Run(() => Shown<ControlNode>("shade").Children.OfType<Monosyne.Ext.Scene.FadeNode>().ToList()));
        }

        [Fact]
        public void A_scripts_sound_plays_until_stopped_and_its_delay_holds_a_loop_played_once_for_each_item()
        {
            var id = new ArtEngineIdDto { ResourceTag = "panel", ResourcePath = "Art/Panel/conf.json" };
            Await(_app.Host.Run(() => _bus.PublishRequest<UnitSerializable>(Platform, "AwaitInitializeEngine",
                new InitArtEngineDto { Id = id, Message = new Dictionary<string, object>() }).Task));
            _subscriptions.Add(_app.Host.Run(() => _bus.Subscribe<bool>("Test.Art", "Holding", _ => _heard.Enqueue("holding"))));

            var played = _app.Host.Run(() => _bus.PublishRequest<UnitSerializable>(Platform, "StartByTrigger", Trigger(id, "Music")).Task);
            Assert.Equal("holding", Heard());
            // The tune node is looked up once and given a 600000 ms (10 minute) duration, so it
            // cannot end by itself before the Stop step.
            var music = _app.Host.Run(() => Shown<SoundPlayerNode>("tune"));
            _app.Host.Run(() => music.DurationInMilliseconds = 600000);

            // playSound: the sound plays on while the script goes on.
            _app.Host.Run(() => _bus.Publish("Test.Art", "Play", true));
            // The second hold, waiting for "Stop".
            Assert.Equal("holding", Heard());
            Assert.True(_app.Host.Run(() => music.IsPlaying));

            // stopSound: the sound stopped.
            var game = _app.Game;
            // Game time at the stop, used to check the 1000 ms delay that follows.
            var stopped = _app.Host.Run(() => game.GameTime.TotalMilliseconds);
            _app.Host.Run(() => _bus.Publish("Test.Art", "Stop", true));
            Assert.Equal("stopped", Heard());
            Assert.False(_app.Host.Run(() => music.IsPlaying));

            // delay: the loop starts once the delay has elapsed; loop: its step played for each item in turn.
            Assert.Equal("prize 0 10", Heard());
            // Checked only after the first loop line was heard, so the delay must already have
            // elapsed by then.
            Assert.True(_app.Host.Run(() => game.GameTime.TotalMilliseconds) - stopped >= 1000, "the script went on before its delay had elapsed");
            // Series loop: index counts from 0, and value comes from the list [10,20,30].
            Assert.Equal("prize 1 20", Heard());
            Assert.Equal("prize 2 30", Heard());
            Await(played);
        }

        [Fact]
        public void A_loop_of_an_unknown_animation_type_plays_no_item_and_its_script_goes_on()
        {
            var id = new ArtEngineIdDto { ResourceTag = "typo", ResourcePath = "Art/Typo/conf.json" };

            Await(_app.Host.Run(() => _bus.PublishRequest<UnitSerializable>(Platform, "AwaitInitializeEngine",
                new InitArtEngineDto { Id = id, Message = new Dictionary<string, object>() }).Task));

            // The first line heard is the one after the loop. Had the loop played an item, "item
            // 1" would have come first.
            Assert.Equal("after the loop", Heard());
        }

        [Fact]
        public void A_sub_files_constants_join_the_main_files_past_a_name_both_declare()
        {
            var id = new ArtEngineIdDto { ResourceTag = "consts", ResourcePath = "Art/Consts/conf.json" };

            Await(_app.Host.Run(() => _bus.PublishRequest<UnitSerializable>(Platform, "AwaitInitializeEngine",
                new InitArtEngineDto { Id = id, Message = new Dictionary<string, object>() }).Task));

            // The main file's title wins; the sub-file's other constants are still there.
            Assert.Equal("Quest Bo home", Heard());
        }

        [Fact]
        public void A_script_setting_another_features_event_goes_on_only_when_that_run_has_finished()
        {
            // Collects the feature-start events that the setEvent step publishes on its topic.
            var started = new List<FeatureDtoEvent>();
            _subscriptions.Add(_app.Host.Run(() => _bus.Subscribe<FeatureDtoEvent>("Test.Art", "FeatureStarted", started.Add)));
            var id = new ArtEngineIdDto { ResourceTag = "chest", ResourcePath = "Art/Chest/conf.json" };

            var initialized = _app.Host.Run(() => _bus.PublishRequest<UnitSerializable>(Platform, "AwaitInitializeEngine",
                new InitArtEngineDto { Id = id, Message = new Dictionary<string, object>() }).Task);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => started.Count == 1));
            var run = started.Single();
            // The run carries the feature and animation set given in the step, the script's own
            // feature id and the trigger that started it. The feature id is "chest" because the
            // Trigger helper sets featureId to the animation id.
            Assert.Equal(("chest", "open", "chest", "InitArtEngine"), (run.DDFeatureId, run.AnimationSet, run.FeatureId, run.TriggerId));

            // Another run's finish does not end this one.
            _app.Host.Run(() => _bus.Publish("Test.Art", "FeatureFinished", new FeatureDtoEvent { Hash = "another run" }));
            // A finish with a foreign hash leaves the script held: nothing is said and the init
            // request is still pending.
            Assert.Empty(_heard);
            Assert.False(initialized.IsCompleted);

            // Only the finish carrying the start event's Hash ends the wait.
            _app.Host.Run(() => _bus.Publish("Test.Art", "FeatureFinished", new FeatureDtoEvent { Hash = run.Hash }));

            Await(initialized);
            Assert.Equal("the chest is open", Heard());
        }

        [Fact]
        public void A_scripts_steps_move_remove_disable_and_read_its_boards_nodes_and_remove_the_board()
        {
            // Subscribed before init here, because this package's hold is in its InitArtEngine
            // trigger.
            _subscriptions.Add(_app.Host.Run(() => _bus.Subscribe<bool>("Test.Art", "Holding", _ => _heard.Enqueue("holding"))));
            var id = new ArtEngineIdDto { ResourceTag = "board", ResourcePath = "Art/Board/conf.json" };
            // Level 3 in the init message makes the disable expression {level}<5 true, so the lock
            // gets disabled.
            var played = _app.Host.Run(() => _bus.PublishRequest<UnitSerializable>(Platform, "AwaitInitializeEngine",
                new InitArtEngineDto { Id = id, Message = new Dictionary<string, object> { { "level", 3 } } }).Task);
            Assert.Equal("holding", Heard());
            // The nodes are captured while they are still on screen, because remove and
            // removeResource take them off, and Shown would then no longer find them.
            var (board, coin, badge, padlock) = _app.Host.Run(() =>
                (Shown<ControlNode>("board"), Shown<WidgetNode>("coin"), Shown<WidgetNode>("badge"), Shown<WidgetNode>("lock")));

            // Game time (the frames' time the steps run on), read before the script goes on.
            var game = _app.Game;
            var went = _app.Host.Run(() => game.GameTime.TotalMilliseconds);
            _app.Host.Run(() => _bus.Publish("Test.Art", "Go", true));

            // getValue: the board's width (a field of its bounds) saved as script data, once the move has run its duration.
            Assert.Equal("width 120", Heard());
            // The move ran for its 300 ms of game time before the script went on to getValue.
            Assert.True(_app.Host.Run(() => game.GameTime.TotalMilliseconds) - went >= 300, "the script went on before its move had run its duration");
            Await(played);
            _app.Host.Run(() =>
            {
                // move: the coin where the goal is.
                Assert.Equal((110f, 70f), (coin.TransformModel.Position.X, coin.TransformModel.Position.Y));
                // remove: the badge taken from its holder.
                Assert.Null(badge.Parent);
                // disable: the lock disabled, as its expression over the message gives.
                Assert.True(padlock.Disabled);
                // removeResource: the whole board taken off the screen and disposed.
                Assert.Null(board.Parent);
                Assert.True(board.IsDisposed);
            });
        }

        [Fact]
        public void A_parallel_loop_over_a_list_from_the_message_plays_every_item_at_once_and_ends_when_all_have_ended()
        {
            var id = new ArtEngineIdDto { ResourceTag = "deal", ResourcePath = "Art/Deal/conf.json" };
            // The loop's list name "cards" refers to this array in the init message.
            var played = _app.Host.Run(() => _bus.PublishRequest<UnitSerializable>(Platform, "AwaitInitializeEngine",
                new InitArtEngineDto { Id = id, Message = new Dictionary<string, object> { { "cards", new[] { "ace", "king", "queen" } } } }).Task);

            // Every item started while the first still holds.
            Assert.Equal("card 0 ace", Heard());
            Assert.Equal("card 1 king", Heard());
            Assert.Equal("card 2 queen", Heard());
            // All three items are held on "Dealt", so the script has not reached "all dealt".
            Assert.False(played.IsCompleted);

            // A single "Dealt" event releases all three waiting items.
            _app.Host.Run(() => _bus.Publish("Test.Art", "Dealt", "now"));

            Assert.Equal("all dealt", Heard());
            Await(played);
        }

        [Fact]
        public void A_scripts_run_step_plays_another_animation_and_waits_for_its_end_unless_told_not_to()
        {
            var id = new ArtEngineIdDto { ResourceTag = "run", ResourcePath = "Art/Run/conf.json" };
            var played = _app.Host.Run(() => _bus.PublishRequest<UnitSerializable>(Platform, "AwaitInitializeEngine",
                new InitArtEngineDto { Id = id, Message = new Dictionary<string, object>() }).Task);
            // The first run waits for inner, so "after the wait" is not heard while inner holds on
            // "Released".
            Assert.Equal("inner started", Heard());
            Assert.Empty(_heard);

            // Releases the first inner run.
            _app.Host.Run(() => _bus.Publish("Test.Art", "Released", "now"));
            Assert.Equal("inner ended", Heard());
            Assert.Equal("after the wait", Heard());

            // Not waited for: the script goes on while the animation it ran still holds.
            Assert.Equal("inner started", Heard());
            Assert.Equal("without waiting", Heard());
            // Releases the second inner run, which the script did not wait for.
            _app.Host.Run(() => _bus.Publish("Test.Art", "Released", "now"));
            Assert.Equal("inner ended", Heard());
            Await(played);
        }

        [Fact]
        public void A_scripted_prize_wheel_spins_and_stops_on_the_sector_the_script_was_given()
        {
            var id = new ArtEngineIdDto { ResourceTag = "wheel", ResourcePath = "Art/Wheel/conf.json" };

            // The prize "3" in the message becomes stopAt through saveVariable, the sector the
            // rotation must stop on. This request waits up to 30 s instead of the default 15.
            Await(_app.Host.Run(() => _bus.PublishRequest<UnitSerializable>(Platform, "AwaitInitializeEngine",
                new InitArtEngineDto { Id = id, Message = new Dictionary<string, object> { { "prize", "3" } } }).Task), 30);

            Assert.Equal("stopped on 3", Heard());
            // Looks the wheel node up on the root view by its scene path, and falls back to the
            // scene's short name.
            var wheel = _app.Host.Run(() => FeatureLogin.Find<AbstractNode>(
                ((ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View, "Art/Wheel/sceneWheel.object")
                ?? FeatureLogin.Find<AbstractNode>(((ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View, "sceneWheel"));
            // Eight sectors of 45 degrees; sector 3 rests under the pointer at -135 degrees (225 in one turn).
            Assert.Equal(225f, ((wheel.TransformModel.Angle % 360f) + 360f) % 360f, 3);
            // For debugging, the engine's script graph names each step.
            var graph = Await(_app.Host.Run(() => _bus.PublishRequest<UniversalEventBusDto>(Platform, "GetGraph",
                new TriggerDto { Identifier = id, Trigger = "InitArtEngine" }).Task)).Serialize();
            // The graph text names each step with its fields, here the rotation step and its
            // resource id.
            Assert.Contains("StartSectorWheelRotationExec _resId:wheel", (string)graph["Graph"]);
        }

        [Fact]
        public void A_Joburg_rounds_start_and_pick_answers_become_its_view_data_and_reward()
        {
            // Combinations: 1 the clown (ends the game), 2 the walk-away, 3 and 4 multipliers of 3 and 5; the pick wins 4.
            const string combinations = "\"Combinations\":[{\"CombinationId\":1,\"Rewards\":[{\"Type\":\"END_GAME\",\"Value\":0}]}," +
                "{\"CombinationId\":2,\"Rewards\":[{\"Type\":\"VALUE_MODIFIER\",\"Value\":0}]},{\"CombinationId\":3,\"Rewards\":[{\"Type\":\"MULTIPLIER\",\"Value\":3}]}," +
                "{\"CombinationId\":4,\"Rewards\":[{\"Type\":\"MULTIPLIER\",\"Value\":5}]}]";
            _server.Store("joburg/bonus/g9/start", "{" + combinations + ",\"Info\":{\"Seed\":40,\"RoundId\":0,\"SimpleValues\":{\"NextCombinations\":[1,2,3,4],\"TotalMultiplier\":1,\"NextProbability\":80}}}");
            _server.Store("joburg/bonus/g9/play", "{\"GameOver\":true,\"SelectedItems\":[{\"ItemId\":7,\"Info\":{\"Feature\":4,\"Selected\":true}}]," + combinations +
                ",\"Info\":{\"SimpleValues\":{\"NextCombinations\":[2,3],\"TotalMultiplier\":5,\"NextProbability\":50}}}");
            // The script's requests build their URL from this config key, so bonus/g9/start and
            // bonus/g9/play reach the answers stored above.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:joburg_bonus_service_path", _server.BaseUrl + "joburg/");
            var id = new ArtEngineIdDto { ResourceTag = "joburg", ResourcePath = "Art/Joburg/conf.json" };

            // GameUid g9 fills {GameUid} in both request paths.
            Await(_app.Host.Run(() => _bus.PublishRequest<UnitSerializable>(Platform, "AwaitInitializeEngine",
                new InitArtEngineDto { Id = id, Message = new Dictionary<string, object> { { "GameUid", "g9" }, { "maxMultiplierByRound", 2 } } }).Task));

            // 20% to fail at the start; the pick won multiplier slot 1 (combination 4), ending the game with 5 x the seed's average bet.
            Assert.Equal("20 1 True 200", Heard());
        }

        [Fact]
        public void A_Calavera_milestone_pick_answer_becomes_the_picked_item_and_the_picks_left()
        {
            _server.Store("joburg/bonus/c1/info", "{\"games\":[{\"info\":{\"milestone\":2}}]}");
            // Item 5 is picked and reveals feature 7, which the complete combination 2 starts with; 2 picks are left.
            _server.Store("joburg/bonus/c1/play", "{\"gameOver\":false,\"selectedItems\":[{\"itemType\":\"PICK\",\"itemId\":5,\"info\":{\"selected\":true,\"feature\":7}}]," +
                "\"combinations\":[{\"combinationId\":1,\"features\":[{\"id\":7}],\"complete\":false},{\"combinationId\":2,\"features\":[{\"id\":7}],\"complete\":true}]," +
                "\"info\":{\"picksLeft\":2}}");
            // Same base path as in the Joburg test; here the info and play paths of game c1 are
            // read.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:joburg_bonus_service_path", _server.BaseUrl + "joburg/");
            var id = new ArtEngineIdDto { ResourceTag = "calavera", ResourcePath = "Art/Calavera/conf.json" };

            Await(_app.Host.Run(() => _bus.PublishRequest<UnitSerializable>(Platform, "AwaitInitializeEngine",
                new InitArtEngineDto { Id = id, Message = new Dictionary<string, object> { { "GameUid", "c1" } } }).Task));

            // Read in the order of the reported template: item id 5, round index 2, icon index 7
            // and 2 picks left.
            Assert.Equal("5 2 7 2", Heard());
        }

        [Fact]
        public void A_state_machine_enters_its_first_state_on_start_and_then_follows_its_transitions()
        {
            var idle = new ArtStates.State("idle");
            var spin = new ArtStates.State("spin");
            idle.AddTransition(new ArtStates.Transition(spin));
            var machine = new ArtStates.StateMachine("idle",
                new Dictionary<string, ArtStates.State> { { "idle", idle }, { "spin", spin } });
            var entered = new List<string>();
            machine.SubscribeStateEntered("idle", () => entered.Add("idle"));
            machine.SubscribeStateEntered("spin", () => entered.Add("spin"));

            // Start enters idle; Resume then follows idle's transition to spin.
            machine.Start();
            machine.Resume();

            Assert.Equal(new[] { "idle", "spin" }, entered);
        }

        [Fact]
        public void A_state_machine_follows_only_the_first_active_transition_of_its_state()
        {
            var states = new[] { "idle", "spin", "stop" }.ToDictionary(k => k, k => new ArtStates.State(k));
            states["idle"].AddTransition(new ArtStates.Transition(states["spin"]));
            // A second transition out of idle, to stop. The machine does not follow it, because
            // the transition to spin comes first.
            states["idle"].AddTransition(new ArtStates.Transition(states["stop"]));
            var machine = new ArtStates.StateMachine("idle", states);
            var entered = new List<string>();
            // Each lambda captures its own loop key, so the list records which state was entered.
            foreach (var key in states.Keys) machine.SubscribeStateEntered(key, () => entered.Add(key));

            machine.Start();
            machine.Resume();

            Assert.Equal(new[] { "idle", "spin" }, entered);
        }

        /// <summary>
        /// Builds the trigger request through the DTO's Deserialize, from the serialized id and the
        /// trigger name.
        /// </summary>
        private static TriggerWithMessageDto Trigger(ArtEngineIdDto id, string trigger)
        {
            var dto = new TriggerWithMessageDto();
            dto.Deserialize(new Dictionary<string, object> { { "Identifier", id.Serialize() }, { "Trigger", trigger } });
            return dto;
        }

        /// <summary>A node of the screen the engines show their popups on (the screen's view context), by its id.</summary>
        private T Shown<T>(string nodeId) where T : AbstractNode =>
            FeatureLogin.Find<T>(((ViewContext)_app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext).View, nodeId);

        /// <summary>
        /// Asks the host for its engines and returns the keys of the answer, one "tag path" per
        /// engine, for example "quest Art/Quest/conf.json".
        /// </summary>
        private string[] Engines()
        {
            var engines = Await(_app.Host.Run(() => _bus.PublishRequest<UniversalEventBusDto>(Platform, "GetEngines", UnitSerializable.Nothing).Task));
            return engines.Serialize().Keys.ToArray();
        }

        /// <summary>
        /// A one-component package holding one trigger and one animation.
        /// </summary>
        private static string Conf(string trigger, string anim) =>
            "{\"Components\":[{\"name\":\"art\",\"triggers\":[" + trigger + "],\"anims\":[" + anim + "]}]}";

        /// <summary>
        /// Trigger JSON whose featureId and animId are both the animation's id, at level 0 and
        /// waited for. For example, Trigger("Hold", "hold") plays "hold" when the Hold trigger
        /// fires.
        /// </summary>
        private static string Trigger(string trigger, string animId) =>
            $"{{\"trigger\":\"{trigger}\",\"featureId\":\"{animId}\",\"animId\":\"{animId}\",\"level\":0,\"isWait\":true}}";

        /// <summary>
        /// Wraps the steps in one series action, so they run one after another.
        /// </summary>
        private static string Anim(string animId, params string[] steps) =>
            $"{{\"animId\":\"{animId}\",\"actionList\":[{{\"type\":\"series\",\"anim\":[{string.Join(",", steps)}]}}]}}";

        private void Write(string path, string text)
        {
            var file = Path.Combine(_root, path);
            // Creates parent folders such as Art/Quest for nested paths.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
        }

        private string Heard()
        {
            string said = null;
            // Waits until a reported line can be dequeued and returns the oldest one. WaitUntil
            // decides how long that wait may take.
            FeatureLogin.WaitUntil(() => _heard.TryDequeue(out said));
            return said;
        }

        private static T Await<T>(Task<T> task, int seconds = 15)
        {
            // Fails the test with a message instead of hanging when the host never answers. The
            // default limit is 15 s.
            Assert.True(task.Wait(TimeSpan.FromSeconds(seconds)), "the request was not answered");
            return task.Result;
        }

        public void Dispose()
        {
            // Subscriptions and the session are released on the host, before the program, the
            // server and the content root are torn down.
            _app.Host.Run(() =>
            {
                foreach (var subscription in _subscriptions)
                    subscription.Dispose();
                _session.Dispose();
            });
            _app.Dispose();
            _server.Dispose();
            Directory.Delete(_root, true);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
