/*
 * Drives the stories feature end to end against a test HTTP server. Each test stores the story
 * status and dynamic assets the server will return, then signs in with the stories feature through
 * EnterAStoryMachine. It then taps the cut scene, question and popup nodes found on the live
 * screen and checks which requests reach the story, unlock, buy and choice paths. Node lookups and
 * taps run on the app's host thread through _app.Host.Run, while waits poll from the test thread
 * with FeatureLogin.WaitUntil. Dispose tears down, in order, the bus subscriptions, the session,
 * the app, the server, the environment settings and the temporary content folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Stories.Contracts;
using BRITEVEX.Stories.Views.Common;
using BRITEVEX.Stories.Views.MysteryStory;
using BRITEVEX.Stories.Views.SlotoStories;
using BRITEVEX.TextResources;
using DynamicConfig;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's stories in the started program, started by their feature starter in the signed-in session of a player with
    /// the stories feature: on a story machine (story:included_machines) the slot's start loads the story's status from the
    /// story server and its ready slot plays the step's cut scene line by line, with spins locked while it runs.
    /// </summary>
    [Collection("App")]
    public sealed class StoriesTests : IDisposable
    {
        /// <summary>
        /// The default story machine: the one whose content
        /// StoriesMissionsTests.WriteStoryMachine503 writes and which Machine15.Load can load from
        /// the lobby; any other id makes EnterAStoryMachine play the slot's part by hand.
        /// </summary>
        private const int Machine = 503;

        /// <summary>
        /// A fresh folder per test instance, so parallel or repeated runs never share scene files;
        /// Dispose deletes it recursively.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "stories-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// Records "lock" and "unlock" in the order the bus delivers LockBottomPanel and
        /// UnlockBottomPanel; handlers and test assertions both take its lock because they may run
        /// on different threads.
        /// </summary>
        private readonly List<string> _slotEvents = new List<string>();
        private ILifetimeScope _session;
        private IEventBusService _bus;
        /// <summary>
        /// Every subscription that plays the machine's part for the current test; Dispose releases
        /// them before the session so no handler runs into a disposed scope.
        /// </summary>
        private IDisposable[] _machine;

        /// <summary>
        /// All content must be on disk and both environment settings set before TestApp.Start,
        /// since the app reads the content root and server base URL when it starts.
        /// </summary>
        public StoriesTests()
        {
            // Scenes the attributes name for the other story only, blank as the art is not here (the content is read at the
            // start): the upgrade bonus popup of story 0 (machine 503), the mission panel of story 1 (the mystery story's).
            Directory.CreateDirectory(Path.Combine(_root, "SlotoStories/Stories_0/Popups/Continued"));
            File.WriteAllText(Path.Combine(_root, "SlotoStories/Stories_0/Popups/Continued/upgradeBonus@.object"), "");
            // The mystery story's question and its answers (story 1; the attributes name story 0's).
            Directory.CreateDirectory(Path.Combine(_root, "SlotoStories/Stories_1/CutScene"));
            File.WriteAllText(Path.Combine(_root, "SlotoStories/Stories_1/CutScene/sceneStoriesQuestion@.object"), "");
            File.WriteAllText(Path.Combine(_root, "SlotoStories/Stories_1/CutScene/sceneAnswerButton.object"), "");
            Directory.CreateDirectory(Path.Combine(_root, "StoriesMissions/ProgressPanel_1"));
            File.WriteAllText(Path.Combine(_root, "StoriesMissions/ProgressPanel_1/sceneMissionPanel.object"), "");
            // Adds machine 503's own content (its slot, logo, mission holder and fly icon scene)
            // into the same root, after the story scenes.
            StoriesMissionsTests.WriteStoryMachine503(_root);
            // Points the app's content reads at the temporary folder; Dispose clears it again so
            // later test classes see no leftover setting.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // Started last, once every file and setting above is in place.
            _app = TestApp.Start();
        }

        /// <summary>
        /// Null whenever the observable view context holds something other than a ViewContext, for
        /// example before any view is shown.
        /// </summary>
        private ContainerNode Screen => _app.Resolve<IObservableViewContext>().ViewContext is ViewContext context ? context.View : null;

        /// <summary>
        /// Runs on the host thread; with a null id it returns the first node of type T that
        /// FeatureLogin.Find meets on the screen.
        /// </summary>
        private T Find<T>(string id = null) where T : AbstractNode => _app.Host.Run(() => FeatureLogin.Find<T>(Screen, id));

        /// <summary>
        /// Wraps one asset as the server's asset list expects it: an id with a one-entry data array
        /// of name, type and data. The type defaults to 3; the choice texts pass 1 and the look
        /// images 2.
        /// </summary>
        private static string Pack(string id, string name, string data, int type = 3) =>
            new JObject { ["id"] = id, ["data"] = new JArray(new JObject { ["name"] = name, ["type"] = type, ["data"] = data }) }.ToString();

        /// <summary>
        /// Collects every node of type T on the screen, the screen itself included, depth first and
        /// in child order, so answer buttons come back in the order the popup added them.
        /// </summary>
        private List<T> FindAll<T>() where T : AbstractNode => _app.Host.Run(() =>
        {
            var found = new List<T>();
            void Walk(AbstractNode node)
            {
                if (node is T match)
                    found.Add(match);
                // A leaf node, or a null screen, gives an empty child array, so a missing view
                // yields an empty list rather than an exception.
                foreach (var child in (node as ContainerNode)?.Children ?? new AbstractNode[0])
                    Walk(child);
            }
            Walk(Screen);
            return found;
        });

        /// <summary>
        /// Builds a story status with 5 flames, chapter 1 and run 1. Each choice id c gets the
        /// asset id "choice-" + c, so Status("step-1", "scene-1", "left", "right") points its
        /// answers at the "choice-left" and "choice-right" assets packed in EnterAStoryMachine.
        /// </summary>
        private static JObject Status(string stepId, string assetId, params string[] choices) => new JObject
        {
            ["flamesAmount"] = 5,
            ["step"] = new JObject
            {
                ["id"] = stepId, ["chapterIndex"] = 1, ["runId"] = 1,
                ["uiData"] = new JObject { ["assetId"] = assetId, ["charactersAssetId"] = "chars-1" },
                ["choices"] = new JArray(choices.Select(c => new JObject { ["id"] = c, ["uiData"] = new JObject { ["assetId"] = "choice-" + c } }))
            },
            ["mission"] = new JObject { ["status"] = "inactive" }
        };

        /// <summary>Signs in with the stories feature, with a story step whose asset is a cut scene of one line and a question.</summary>
        private async Task EnterAStoryMachine(JObject status = null, int machine = Machine)
        {
            // Trimming the trailing slash first leaves exactly one slash before "cdn/" whether or
            // not the base URL ends in one.
            var cdn = _server.BaseUrl.TrimEnd('/') + "/cdn/";
            _server.Store("cdn/hero.png", "PNG");
            _server.Store("cdn/bg.png", "PNG");
            // One asset list serves every test: each scene id matches a step asset some test
            // passes to Status, and "chars-1" is the characters asset that Status names for every
            // step.
            _server.Store("assets", "[" +
                Pack("scene-1", "cutScene", "{\"lines\":[{\"characterId\":\"hero\",\"text\":\"Welcome to the casino\",\"backgroundImage\":\"" + cdn + "bg.png\"}]," +
                    "\"question\":{\"type\":\"regular\",\"text\":\"Where to?\",\"backgroundImage\":\"" + cdn + "bg.png\"}}") + "," +
                Pack("chars-1", "cutSceneCharacters", "{\"characters\":[{\"id\":\"hero\",\"name\":\"Hero\",\"image\":\"" + cdn + "hero.png\"," +
                    "\"namePlateImage\":\"" + cdn + "hero.png\"}]}") + "," +
                Pack("choice-left", "choice", "Go left", 1) + "," + Pack("choice-right", "choice", "Go right", 1) + "," +
                Pack("panel-2", "panel", "{\"lines\":[]}") + "," +
                Pack("title-scene", "cutScene", "{\"lines\":[],\"question\":{\"type\":\"title\",\"text\":\"The Heist\"}}") + "," +
                Pack("continued-scene", "cutScene", "{\"lines\":[],\"question\":{\"type\":\"toBeContinued\"}}") + "," +
                Pack("content-scene", "cutScene", "{\"lines\":[],\"question\":{\"type\":\"newContentAvailable\"}}") + "," +
                Pack("upgrade-scene", "cutScene", "{\"lines\":[],\"question\":{\"type\":\"updateBonus\"}}") + "," +
                Pack("style-scene", "cutScene", "{\"lines\":[],\"question\":{\"type\":\"styleSelection\",\"text\":\"Pick a look\"}}") + "," +
                Pack("choice-red", "image", cdn + "hero.png", 2) + "," + Pack("choice-blue", "image", cdn + "bg.png", 2) + "," +
                Pack("mystery-scene", "cutScene", "{\"lines\":[{\"characterId\":\"hero\",\"speakerId\":\"2\",\"text\":\"Who took the jewels?\"," +
                    "\"backgroundImage\":\"" + cdn + "bg.png\"}]}") + "," +
                Pack("mystery-question-scene", "cutScene", "{\"autoSwitchTimeSec\":1,\"lines\":[{\"characterId\":\"hero\",\"speakerId\":\"2\"," +
                    "\"text\":\"Who took the jewels?\",\"backgroundImage\":\"" + cdn + "bg.png\"}],\"question\":{\"type\":\"regular\",\"text\":\"Who?\"}}") + "]");
            // Stored before sign-in because the slot's start loads the status; without an explicit
            // status the step is scene-1 with the answers left and right.
            _server.Store("stories/story", (status ?? Status("step-1", "scene-1", "left", "right")).ToString());
            var config = _app.Resolve<DynamicConfigStore>();
            // Only machines in this list are treated as story machines, so it must hold the
            // machine about to be entered before the session starts.
            config.Set("story:included_machines", new[] { machine });
            _session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.Stories);
            // The session's bus, kept for the tests that publish or subscribe after entering.
            _bus = _session.Resolve<IEventBusService>();
            // The spins' lock and unlock, heard as the machine hears them.
            var spins = new[]
            {
                _bus.SubscribeSimple("BRITEVEX.StoriesSlot", "LockBottomPanel", () => { lock (_slotEvents) _slotEvents.Add("lock"); }),
                _bus.SubscribeSimple("BRITEVEX.StoriesSlot", "UnlockBottomPanel", () => { lock (_slotEvents) _slotEvents.Add("unlock"); })
            };
            // Machine 503 can be loaded for real; any other id takes the manual path below.
            if (machine == Machine)
            {
                // Only the two spin listeners need releasing here, as the loaded machine's own
                // components answer the story's requests.
                _machine = spins;
                // The story machine is loaded from the lobby: its slot starts (the story's status is loaded then), gives the story
                // panel's holder, and is ready; its own components answer the story's slot activities and watermarks requests.
                config.Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
                // An empty message list for the trigger call, so loading the machine gets an
                // answer rather than a 404.
                _server.Store("user_messages/trigger", "{\"messages\":[]}");
                // Returns once the machine has been loaded; the tests then wait for the popup they
                // expect.
                Machine15.Load(_app, _server, _session, id: machine);
                return;
            }
            // Machine 516 does not load (its configuration, 137_App's Episodes2Configuration, holds none of its values: no file
            // gives its free spins counter popup's event id nor its average bet message type): its slot is played here,
            // answering the story's requests as a machine would.
            var holder = _app.Host.Run(() =>
            {
                // Its id "storyHolder" must match the HolderId that PanelHolder sends, or the
                // story has no holder to put its panel in.
                var node = new ContainerNode(Screen.Game) { Id = "storyHolder" };
                Screen.AddChild(node);
                return node;
            });
            // Adds two answers a real machine would give: no initial slot activities, and an empty
            // acknowledgement for the watermark update.
            _machine = spins.Concat(new[]
            {
                _bus.SubscribeRequest<UnitSerializable, SlotActivitiesDto>("BRITEVEX.Machines", "GetInitialSlotActivities",
                    (_, __) => Task.FromResult(new SlotActivitiesDto { NoSlotActivities = true })),
                _bus.SubscribeRequest<BRITEVEX.StoriesMissions.Contracts.UpdateSlotoStoriesIconWatermarksDto, UnitSerializable>("BRITEVEX.IconWatermarks",
                    "UpdateSlotoStoriesIconWatermarks", (_, __) => Task.FromResult(new UnitSerializable()))
            }).ToArray();
            // The machine's slot starts (the story's status is loaded then), gives the story panel's holder, and is ready.
            _app.Host.Run(() => _bus.SerializeAndPublish("BRITEVEX.StoriesSlot", "MissionPanelHolder", new PanelHolder()));
            // The holder is published first, then the slot's start (which loads the story status),
            // then its readiness, following the order a real slot keeps.
            _app.Host.Run(() => _bus.Publish("StartStopSlot", "SlotRootControllerStarted", machine));
            // Until SlotReady arrives the story shows nothing for this machine, so this publish
            // must come last.
            _app.Host.Run(() => _bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", machine));
        }

        /// <summary>Taps through the cut scene's line and waits for the question's answers.</summary>
        private List<StoryAnswerButton> TapThroughTheCutScene()
        {
            // The step's scene has exactly one line, so one tap on the touch area is enough to
            // reach its question.
            var popup = Find<StoryCutScenePopup>();
            _app.Host.Run(() => popup._touchScene.Tap());
            // Works only for steps with exactly two answers; those steps' answer buttons appear
            // once the question is shown.
            FeatureLogin.WaitUntil(() => FindAll<StoryAnswerButton>().Count == 2);
            return FindAll<StoryAnswerButton>();
        }

        [Fact]
        public async Task AStoryMachinePlaysItsStepsCutSceneLineByLineToItsQuestionWithSpinsLocked()
        {
            // Enters machine 503 with the default step, scene-1 with the answers left and right.
            await EnterAStoryMachine();

            FeatureLogin.WaitUntil(() => Find<StoryCutScenePopup>() != null);
            var popup = Find<StoryCutScenePopup>();
            // The popup exists before its first line is written, so the test waits for the text
            // rather than asserting it at once.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => popup._txtSpeech1.TextRenderer.Text) == "Welcome to the casino");
            // The last status request must name the machine being played, as the status is loaded
            // for that slot.
            Assert.Contains("503", _server.RequestsTo("stories/story").Last().Body);
            // At this point only the cut scene's lock has come, and no unlock yet.
            lock (_slotEvents)
                Assert.Equal(new[] { "lock" }, _slotEvents);

            // Each answer's text comes from its choice asset: "choice-left" holds "Go left" and
            // "choice-right" holds "Go right".
            var answers = TapThroughTheCutScene();
            Assert.Equal(new[] { ("left", "Go left"), ("right", "Go right") },
                _app.Host.Run(() => answers.Select(a => (a.ChoiceId, a._txtAnswer.TextRenderer.Text)).ToArray()));
        }

        /// <summary>
        /// The 516 path exercises the manual machine branch of EnterAStoryMachine together with the
        /// mystery popup type.
        /// </summary>
        [Fact]
        public async Task AMysteryStoryMachinePlaysItsCutSceneInTheMysteryScenesSpeakerPlaces()
        {
            // Machine 516 is the mystery story's (its scene provider, story resource 1).
            await EnterAStoryMachine(Status("mystery-1", "mystery-scene", "go"), 516);

            FeatureLogin.WaitUntil(() => Find<MysteryStoryCutScenePopup>() != null);
            var popup = Find<MysteryStoryCutScenePopup>();
            // The line's speakerId "2" places it in the second character's speech bubble of the
            // mystery scene.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => popup._character_2bubbleSpeechtxtSpeech.TextRenderer.Text) == "Who took the jewels?");
            Assert.Contains("516", _server.RequestsTo("stories/story").Last().Body);
            // Only the mystery popup is shown; the regular cut scene popup never appears for this
            // machine.
            Assert.Null(Find<StoryCutScenePopup>());
        }

        /// <summary>The mystery story's cut scene goes on by itself to its question (its line's time, 1 s, is up); the answer is
        /// sent as the step's choice, and its coins are shown on the mystery story's coins popup, which counts them up and closes
        /// by itself, and credited.</summary>
        [Fact]
        public async Task AMysteryStorysAnswerIsSentAndItsCoinsAreShownOnItsCoinsPopupAndCredited()
        {
            // The mystery question scene has autoSwitchTimeSec 1, so no tap is needed to move from
            // the line to the question.
            await EnterAStoryMachine(Status("mystery-1", "mystery-question-scene", "left", "right"), 516);
            var next = Status("step-2", "panel-2", "go");
            // A reward of 500 coins comes with the next step; starting from the balance of 1000
            // set below, the expected balance is 1500.
            next["rewards"] = new JArray(new JObject { ["skuId"] = 0, ["data"] = "{\"amount\":500}" });
            _server.Store("stories/story/choice", next.ToString());
            // Set on the host thread, because the balance belongs to the session running there.
            _app.Host.Run(() => _session.Resolve<IBalance>().SetRealBalance(1000));
            // The coins popup closes by itself within a few frames: each frame notes it while it is shown.
            StoryCoinsRewardPopup coins = null;
            // Polling from the test thread could miss the popup, since it closes within a few
            // frames; ??= keeps the first one seen every frame after.
            Action<float> frame = _ => coins ??= FeatureLogin.Find<StoryCoinsRewardPopup>(Screen);
            _app.Host.Run(() => _app.Game.FramePulse.FramePulsate += frame);

            // No tap comes before this wait: the buttons appear only after the one-second switch.
            FeatureLogin.WaitUntil(() => FindAll<StoryAnswerButton>().Count == 2);
            _app.Host.Run(() => FindAll<StoryAnswerButton>().Single(a => a.ChoiceId == "right")._btnAnswer.Tap());

            // 1000 + 500: the credit has been made once this balance is reached.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _session.Resolve<IBalance>().RealBalance) == 1500);
            // Removed before the asserts so the handler does not outlive the test's use of the
            // screen.
            _app.Host.Run(() => _app.Game.FramePulse.FramePulsate -= frame);
            var choice = _server.RequestsTo("stories/story/choice").Single().Body;
            Assert.Contains("mystery-1", choice);
            Assert.Contains("right", choice);
            Assert.NotNull(coins);
            // The popup's text ends at the full reward once its count-up is done.
            Assert.Equal("500", _app.Host.Run(() => coins._amount_txt.TextRenderer.Text));
        }

        /// <summary>
        /// Uses machine 503 with the default left/right step and a 500-coin reward on the next
        /// step.
        /// </summary>
        [Fact]
        public async Task AnAnswerIsSentAsTheStepsChoiceAndItsCoinsAreCreditedBeforeSpinsUnlock()
        {
            await EnterAStoryMachine();
            FeatureLogin.WaitUntil(() => Find<StoryCutScenePopup>() != null);
            var next = Status("step-2", "panel-2", "go");
            next["rewards"] = new JArray(new JObject { ["skuId"] = 0, ["data"] = "{\"amount\":500}" });
            _server.Store("stories/story/choice", next.ToString());
            _app.Host.Run(() => _session.Resolve<IBalance>().SetRealBalance(1000));

            var right = TapThroughTheCutScene().Single(a => a.ChoiceId == "right");
            _app.Host.Run(() => right._btnAnswer.Tap());

            // Four events mean the full cycle has run: the cut scene's lock, the unlock for the
            // reward, the lock for step-2 and the final unlock.
            FeatureLogin.WaitUntil(() => { lock (_slotEvents) return _slotEvents.Count == 4; });
            var choice = _server.RequestsTo("stories/story/choice").Single().Body;
            Assert.Contains("step-1", choice);
            Assert.Contains("right", choice);
            // 1000 + 500, credited before the last unlock is recorded.
            Assert.Equal(1500, _session.Resolve<IBalance>().RealBalance);
            // Spins are let go while the reward is handed out, locked again for the next step, and let go when it is done.
            lock (_slotEvents)
                Assert.Equal(new[] { "lock", "unlock", "lock", "unlock" }, _slotEvents);
            // After the answer the cut scene popup is gone from the screen.
            Assert.Null(Find<StoryCutScenePopup>());
        }

        /// <summary>
        /// Reads the spin button's active state id, whose prefix changes from "dis" while the cut
        /// scene runs to "up" afterwards.
        /// </summary>
        [Fact]
        public async Task TheStoryMachinesSpinButtonIsOffWhileItsCutSceneRunsAndOnOnceTheAnswerIsDone()
        {
            await EnterAStoryMachine();
            FeatureLogin.WaitUntil(() => Find<StoryCutScenePopup>() != null);
            _server.Store("stories/story/choice", Status("step-2", "panel-2", "go").ToString());
            // Checked at once: the button is already off when the popup appears.
            Assert.StartsWith("dis", SpinButtonState);

            var right = TapThroughTheCutScene().Single(a => a.ChoiceId == "right");
            _app.Host.Run(() => right._btnAnswer.Tap());

            // Polled, as the button comes back only after the choice request has been answered.
            FeatureLogin.WaitUntil(() => SpinButtonState.StartsWith("up"));
        }

        /// <summary>
        /// Covers leaving mid-scene; the overlay must not stay behind on the lobby.
        /// </summary>
        [Fact]
        public async Task LeavingTheStoryMachineWhileItsCutSceneRunsLeavesNoOverlayOnTheLobby()
        {
            await EnterAStoryMachine();
            FeatureLogin.WaitUntil(() => Find<StoryCutScenePopup>() != null);
            // The overlay is present while the cut scene runs, so its absence later is due to
            // leaving.
            Assert.NotNull(Find<ContainerNode>(OverlayFactory.OverlayId));

            // The player goes back to the lobby while the cut scene runs.
            var disposed = 0;
            // Subscribed before BackToLobby is published so the SlotDisposed event cannot be
            // missed; the using block releases the subscription once it has been heard.
            using (_bus.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "SlotDisposed", () => System.Threading.Interlocked.Exchange(ref disposed, 1)))
            {
                _app.Host.Run(() => _bus.PublishSimple("BRITEVEX.Machines:MachinesActivity", "BackToLobby"));
                FeatureLogin.WaitUntil(() => System.Threading.Volatile.Read(ref disposed) == 1);
            }

            // Checked only after the slot has been disposed, the point by which the overlay must
            // be gone.
            Assert.Null(Find<ContainerNode>(OverlayFactory.OverlayId));
        }

        /// <summary>
        /// Finds the node "SpinBtn" on the screen and reads the id of its state machine's active
        /// state on the host thread.
        /// </summary>
        private string SpinButtonState => _app.Host.Run(() => FeatureLogin.Find<ContainerNode>(Screen, "SpinBtn").StateMachine.ActiveState.Id);

        /// <summary>
        /// The title scene has no lines, only a title question with the text "The Heist".
        /// </summary>
        [Fact]
        public async Task AChapterTitleStepShowsItsChapterAndTitleAndATouchGoesOnWithItsChoice()
        {
            // A title step with the single choice "go".
            await EnterAStoryMachine(Status("title-1", "title-scene", "go"));
            _server.Store("stories/story/choice", Status("step-2", "panel-2", "go").ToString());

            FeatureLogin.WaitUntil(() => Find<StoryChapterTitle>() != null);
            var title = Find<StoryChapterTitle>();
            // "1" comes from the status's chapterIndex of 1; the title text comes from the scene's
            // question.
            Assert.Equal(("1", "The Heist"), _app.Host.Run(() => (title._txtChapterNumber.TextLineRenderer.Text, title._txtTitle.TextLineRenderer.Text)));
            _app.Host.Run(() => title._touchScene.Tap());

            // The choice is sent after the tap, so the test waits for its request to arrive.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("stories/story/choice").Count == 1);
            var choice = _server.RequestsTo("stories/story/choice").Single().Body;
            Assert.Contains("title-1", choice);
            Assert.Contains("go", choice);
        }

        /// <summary>
        /// A to-be-continued step with the single choice "wait".
        /// </summary>
        [Fact]
        public async Task AToBeContinuedStepsBackToGameButtonSendsItsOnlyChoice()
        {
            // The back-to-game button has no answer list to pick from, so it sends the step's only
            // choice.
            await EnterAStoryMachine(Status("continued-1", "continued-scene", "wait"));
            _server.Store("stories/story/choice", Status("step-2", "panel-2", "go").ToString());

            FeatureLogin.WaitUntil(() => Find<StoryToBeContinued>() != null);
            _app.Host.Run(() => Find<StoryToBeContinued>()._btn_backToGame.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("stories/story/choice").Count == 1);
            var choice = _server.RequestsTo("stories/story/choice").Single().Body;
            Assert.Contains("continued-1", choice);
            Assert.Contains("wait", choice);
        }

        /// <summary>
        /// Marks choice 0 ("keep") as keep_playing and choice 1 ("unlock") as unlock_now, each with
        /// its own averageBet.
        /// </summary>
        [Fact]
        public async Task ANewContentQuestionsUnlockNowIsSentOnlyOnceConfirmed()
        {
            var status = Status("content-1", "content-scene", "keep", "unlock");
            status["step"]["choices"][0]["uiData"]["type"] = "keep_playing";
            status["step"]["choices"][0]["uiData"]["averageBet"] = 1000;
            status["step"]["choices"][1]["uiData"]["type"] = "unlock_now";
            status["step"]["choices"][1]["uiData"]["averageBet"] = 5000;
            await EnterAStoryMachine(status);
            _server.Store("stories/story/choice", Status("step-2", "panel-2", "go").ToString());

            FeatureLogin.WaitUntil(() => Find<StoryNewContentAvailable>() != null);
            var question = Find<StoryNewContentAvailable>();
            _app.Host.Run(() => question._btn_unlockNow.Tap());
            // Unlock-now alone asks for confirmation, so no choice has reached the server yet.
            Assert.Empty(_server.RequestsTo("stories/story/choice"));
            _app.Host.Run(() => question._btn_yes.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("stories/story/choice").Count == 1);
            var choice = _server.RequestsTo("stories/story/choice").Single().Body;
            Assert.Contains("content-1", choice);
            Assert.Contains("unlock", choice);
            // Only the confirmed choice is sent; "keep" must not appear in the body.
            Assert.DoesNotContain("keep", choice);
        }

        /// <summary>
        /// Choices same, red and blue, with "same" as the default.
        /// </summary>
        [Fact]
        public async Task AStyleQuestionSendsTheLookThePlayerPicksOnlyOnceYesIsTapped()
        {
            // Choice 0 ("same") is the default, so only red and blue get look buttons.
            var status = Status("style-1", "style-scene", "same", "red", "blue");
            status["step"]["choices"][0]["uiData"]["isDefault"] = true;
            await EnterAStoryMachine(status);
            _server.Store("stories/story/choice", Status("step-2", "panel-2", "go").ToString());

            // The default choice (keep the look) gets no button; the others show their looks' pictures.
            FeatureLogin.WaitUntil(() => Find<StoryStyleChoicePopup>() != null && Find<StoryCutScenePopup>() == null);
            var question = Find<StoryStyleChoicePopup>();
            Assert.Equal("Pick a look", _app.Host.Run(() => question._txtChooseYourLook.TextRenderer.Text));
            var looks = FindAll<StoryStyleChoiceButton>();
            // Two buttons, for red and blue, whose pictures come from the "choice-red" and
            // "choice-blue" image assets.
            Assert.Equal(2, looks.Count);

            // Tapping yes before any look is picked sends nothing.
            _app.Host.Run(() => question._btnYes.Tap());
            // looks[1] is blue, the second non-default choice in the order the popup built its
            // buttons.
            _app.Host.Run(() => looks[1]._characterLook.Touch(new UpEvent()));
            Assert.Empty(_server.RequestsTo("stories/story/choice"));
            _app.Host.Run(() => question._btnYes.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("stories/story/choice").Count == 1);
            var choice = _server.RequestsTo("stories/story/choice").Single().Body;
            Assert.Contains("style-1", choice);
            // The body names the step and the picked look blue.
            Assert.Contains("blue", choice);
        }

        /// <summary>
        /// The default is moved to the middle (index 1), so the test does not pass merely because
        /// the first choice is sent.
        /// </summary>
        [Fact]
        public async Task AStyleQuestionsStaySameSendsTheDefaultChoice()
        {
            var status = Status("style-1", "style-scene", "red", "same", "blue");
            status["step"]["choices"][1]["uiData"]["isDefault"] = true;
            await EnterAStoryMachine(status);
            _server.Store("stories/story/choice", Status("step-2", "panel-2", "go").ToString());

            FeatureLogin.WaitUntil(() => Find<StoryStyleChoicePopup>() != null && Find<StoryCutScenePopup>() == null);
            // Stay-same sends the choice marked isDefault, wherever it sits in the list.
            _app.Host.Run(() => Find<StoryStyleChoicePopup>()._btnStaySame.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("stories/story/choice").Count == 1);
            var choice = _server.RequestsTo("stories/story/choice").Single().Body;
            Assert.Contains("same", choice);
            // "red", the first choice, is not sent.
            Assert.DoesNotContain("red", choice);
        }

        /// <summary>
        /// The status has 5 flames; boost costs 3 and mega costs 8.
        /// </summary>
        [Fact]
        public async Task AnUpgradeBonusQuestionShowsItsFlamesPricesLocksWhatTheFlamesDoNotCoverAndSendsTheOptionTapped()
        {
            // Choices free, boost and mega: _btn_1 belongs to boost and _btn_2 to mega.
            var status = Status("upgrade-1", "upgrade-scene", "free", "boost", "mega");
            status["step"]["choices"][1]["condition"] = new JObject { ["type"] = 4, ["price"] = 3 };
            status["step"]["choices"][2]["condition"] = new JObject { ["type"] = 4, ["price"] = 8 };
            await EnterAStoryMachine(status);
            // The unlock answer is stored before any tap, so a bought option is unlocked on the
            // story server and then chosen.
            _server.Store("stories/story/unlock", "{\"status\":\"SUCCESS\"}");
            _server.Store("stories/story/choice", Status("step-2", "panel-2", "go").ToString());

            // The player has 5 flames: the option at 8 cannot be bought.
            FeatureLogin.WaitUntil(() => Find<StoryUpgradeBonusPopup>() != null);
            var question = Find<StoryUpgradeBonusPopup>();
            // The flames balance (5) and each priced option's cost (3 and 8) are shown as text.
            Assert.Equal(("5", "3", "8"), _app.Host.Run(() => (question._txtChoice.TextRenderer.Text,
                question._btn_1.FindById<BitmapTextNode>("gemsBalance").TextRenderer.Text, question._btn_2.FindById<BitmapTextNode>("gemsBalance").TextRenderer.Text)));
            // With 5 flames, 3 is covered and 8 is not, so only _btn_2 is disabled.
            Assert.Equal((false, true), _app.Host.Run(() => (question._btn_1.Disabled, question._btn_2.Disabled)));

            // Once shown (its buttons listen only when its show has played), the question takes the cut scene's place.
            FeatureLogin.WaitUntil(() => Find<StoryCutScenePopup>() == null);
            // Each try taps boost's button and then waits up to 2000 ms for an unlock request;
            // taps sent before the buttons listen are ignored, so the tap repeats until one lands.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => question._btn_1.Tap());
                return System.Threading.SpinWait.SpinUntil(() => _server.RequestsTo("stories/story/unlock").Count > 0, 2000);
            });

            FeatureLogin.WaitUntil(() => _server.RequestsTo("stories/story/choice").Count == 1);
            // The unlock request names boost, the option of _btn_1.
            Assert.Contains("boost", _server.RequestsTo("stories/story/unlock").Single().Body);
            var choice = _server.RequestsTo("stories/story/choice").Single().Body;
            Assert.Contains("upgrade-1", choice);
            Assert.Contains("boost", choice);
        }

        /// <summary>
        /// Unlike the priced options above, this price sits on an ordinary cut scene answer.
        /// </summary>
        [Fact]
        public async Task AFlamesChoiceIsUnlockedOnTheStoryServerBeforeItIsChosen()
        {
            var status = Status("step-1", "scene-1", "left", "right");
            // Only "right" carries the price of 3 here; "left" is free.
            status["step"]["choices"][1]["condition"] = new JObject { ["type"] = 4, ["price"] = 3 };
            await EnterAStoryMachine(status);
            FeatureLogin.WaitUntil(() => Find<StoryCutScenePopup>() != null);
            _server.Store("stories/story/unlock", "{\"status\":\"SUCCESS\"}");
            _server.Store("stories/story/choice", Status("step-2", "panel-2", "go").ToString());

            var right = TapThroughTheCutScene().Single(a => a.ChoiceId == "right");
            _app.Host.Run(() => right._btnAnswer.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("stories/story/choice").Count == 1);
            var unlock = _server.RequestsTo("stories/story/unlock").Single();
            Assert.Contains("right", unlock.Body);
            // The unlock must have been received no later than the choice, as the choice depends
            // on it.
            Assert.True(unlock.ReceivedAt <= _server.RequestsTo("stories/story/choice").Single().ReceivedAt);
        }

        /// <summary>
        /// The "right" answer is locked and carries a paymentPageId of 7 instead of a price.
        /// </summary>
        [Fact]
        public async Task AGemsChoiceIsBoughtWithItsPagesPriceAndChosenOnceTheStoryServerHasItUnlocked()
        {
            var status = Status("step-1", "scene-1", "left", "right");
            // Locked, and paid for through payment page 7, whose option gives pageAttributeId 12
            // and a cost of 30.
            status["step"]["choices"][1]["locked"] = true;
            status["step"]["choices"][1]["condition"] = new JObject { ["type"] = 2, ["paymentPageId"] = 7 };
            // Stored before entering, since the page is fetched to show the answer's price.
            _server.Store("payment_pages/by_id/7", "{\"options\":[{\"pageAttributeId\":12,\"cost\":30,\"currencyId\":2}]}");
            await EnterAStoryMachine(status);
            FeatureLogin.WaitUntil(() => Find<StoryCutScenePopup>() != null);
            _server.Store("second_currency/buy", "{\"result\":\"Success\"}");
            // Stored again, without the locked flag and condition, so any status read after the
            // purchase shows the choice as open.
            _server.Store("stories/story", Status("step-1", "scene-1", "left", "right").ToString());
            _server.Store("stories/story/choice", Status("step-2", "panel-2", "go").ToString());

            var right = TapThroughTheCutScene().Single(a => a.ChoiceId == "right");
            // The button shows the page option's cost of 30.
            Assert.Equal("30", _app.Host.Run(() => right._gemsBalance.TextRenderer.Text));
            _app.Host.Run(() => right._btnAnswer.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("stories/story/choice").Count == 1);
            // The buy body is percent-encoded, so it is decoded before searching for the attribute
            // id 12 and the "StoriesOffer" text.
            var buy = Uri.UnescapeDataString(_server.RequestsTo("second_currency/buy").Single().Body);
            Assert.Contains("12", buy);
            Assert.Contains("StoriesOffer", buy);
            // The bought answer is the one chosen after the purchase.
            Assert.Contains("right", _server.RequestsTo("stories/story/choice").Single().Body);
        }

        /// <summary>
        /// The reward of the next step is a bonus game, given by the SkuId.BonusGame enum value
        /// with the game type "wheel" and the uid "g-1".
        /// </summary>
        [Fact]
        public async Task ABonusGameRewardIsQueuedInTheSlotAndStartedThere()
        {
            await EnterAStoryMachine();
            FeatureLogin.WaitUntil(() => Find<StoryCutScenePopup>() != null);
            var next = Status("step-2", "panel-2", "go");
            next["rewards"] = new JArray(new JObject
            {
                ["skuId"] = (int)SF.Common.Model.SkuId.BonusGame, ["rewardResult"] = new JObject { ["gameType"] = "wheel", ["gameUid"] = "g-1" }
            });
            _server.Store("stories/story/choice", next.ToString());
            // Shared by two bus handlers, so each access takes its lock.
            var slot = new List<string>();
            BonusGame.Api.Model.Dto.BonusGameData queued = null;
            // Captures the game data queued in the slot, for comparison after the wait.
            using var postponed = _bus.Subscribe<BonusGame.Api.Model.Dto.BonusGameData>("BRITEVEX.BonusGame", "PostponedStartBonusGame", data => queued = data);
            using var start = _bus.SubscribeSimple("BRITEVEX.StoriesSlot", "StartBonusGameRequest", () => { lock (slot) slot.Add("start"); });
            // The machine starts the queued game once the cut scene is finished.
            using var started = _bus.Subscribe<BonusGame.Api.Model.Dto.BonusGameData>("BRITEVEX.BonusGame", "StartBonusGameByGuid",
                data => { lock (slot) slot.Add("started " + data.Guid); });

            // The reward is tied to the next step, so either answer works; "left" is tapped.
            var left = TapThroughTheCutScene().Single(a => a.ChoiceId == "left");
            _app.Host.Run(() => left._btnAnswer.Tap());

            // Two entries mean both the slot's start request and the start of the game have been
            // heard.
            FeatureLogin.WaitUntil(() => { lock (slot) return slot.Count == 2; });
            // The queued game keeps the reward's uid and type and is set to start inline.
            Assert.Equal(("g-1", "wheel", BonusGame.Api.Model.Dto.BonusLaunchModes.Inline), (queued.Guid, queued.Type, queued.LaunchMode));
            // The start request comes before the game starts by its guid.
            lock (slot)
                Assert.Equal(new[] { "start", "started g-1" }, slot);
        }

        /// <summary>
        /// Here the unlock answers with a status other than "SUCCESS", which the feature turns into
        /// the out-of-flames popup.
        /// </summary>
        [Fact]
        public async Task AFlamesChoiceTheStoryServerRefusesForWantOfFlamesIsNotChosenAndTheQuestionStaysOpen()
        {
            var status = Status("step-1", "scene-1", "left", "right");
            status["step"]["choices"][1]["condition"] = new JObject { ["type"] = 4, ["price"] = 3 };
            await EnterAStoryMachine(status);
            FeatureLogin.WaitUntil(() => Find<StoryCutScenePopup>() != null);
            // Status "205" rather than "SUCCESS"; the choice stored below must then stay unsent.
            _server.Store("stories/story/unlock", "{\"status\":\"205\"}");
            _server.Store("stories/story/choice", Status("step-2", "panel-2", "go").ToString());

            var answers = TapThroughTheCutScene();
            _app.Host.Run(() => answers.Single(a => a.ChoiceId == "right")._btnAnswer.Tap());

            // The player is told the flames are short; nothing is chosen.
            FeatureLogin.WaitUntil(() => Find<GenericPopup>() != null);
            var popup = Find<GenericPopup>();
            // The message is the app's text resource for running out of flames.
            Assert.Equal(AppResources.SlotoStories_Out_Of_Great_Choice, _app.Host.Run(() => popup.Message.Text));
            // The refused answer is not chosen.
            Assert.Empty(_server.RequestsTo("stories/story/choice"));
            _app.Host.Run(() => popup.ButtonOk.Tap());

            // The question takes answers again: the other one is chosen.
            var left = answers.Single(a => a.ChoiceId == "left");
            // Waits until the popup has closed and the left answer takes events again, so its tap
            // is not ignored.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Find<GenericPopup>() == null && !left.BlockEvents));
            _app.Host.Run(() => left._btnAnswer.Tap());
            FeatureLogin.WaitUntil(() => _server.RequestsTo("stories/story/choice").Count == 1);
            var choice = _server.RequestsTo("stories/story/choice").Single().Body;
            Assert.Contains("left", choice);
            // Only the left answer is sent; the refused right never reaches the server.
            Assert.DoesNotContain("right", choice);
        }

        /// <summary>
        /// The server's push, not a tap, sends the choice of a step that is waiting on a mission.
        /// </summary>
        [Fact]
        public async Task AChoiceTheServerPushesAsUnlockedOnThisMachineIsSentAsItsStepsChoice()
        {
            // The story waits on a mission step (its panel is shown), whose choice the server unlocks once the mission is done.
            var panel = 0;
            // Subscribed on the app's bus before entering, because _bus is only set inside
            // EnterAStoryMachine and the panel may show during it.
            using var shown = _app.Resolve<IEventBusService>().Subscribe<IDictionary<string, object>>("BRITEVEX.StoriesMissions", "ShowMissionPanel",
                _ => System.Threading.Interlocked.Exchange(ref panel, 1));
            // A step on the panel-2 asset, which makes the story show its mission panel instead of
            // a cut scene.
            await EnterAStoryMachine(Status("step-2", "panel-2", "go"));
            FeatureLogin.WaitUntil(() => System.Threading.Volatile.Read(ref panel) == 1);
            _server.Store("stories/story/choice", Status("step-3", "panel-2", "go").ToString());

            // The first push names machine 504, which is not being played, so it must not lead to
            // a choice.
            _server.Push("messaging", Unlocked("u1", "504"));
            // The second names machine 503; both use step-2 and choice go, those of the waiting
            // step.
            _server.Push("messaging", Unlocked("u2", Machine.ToString()));

            // The push for another machine is dropped; this machine's choice is sent.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("stories/story/choice").Count == 1);
            var choice = _server.RequestsTo("stories/story/choice").Single().Body;
            Assert.Contains("step-2", choice);
            // The body names the waiting step and its pushed choice.
            Assert.Contains("go", choice);
        }

        /// <summary>
        /// Builds one choiceUnlocked message as compact JSON, grouped by machine, with the step and
        /// choice that the test's status uses.
        /// </summary>
        private static string Unlocked(string id, string machine) =>
            new JObject
            {
                ["id"] = id, ["type"] = "storiesService.choiceUnlocked",
                ["payload"] = new JObject { ["groupType"] = "machine", ["groupId"] = machine, ["stepId"] = "step-2", ["choiceId"] = "go" }
            }.ToString(Newtonsoft.Json.Formatting.None);

        /// <summary>
        /// Sent as MissionPanelHolder on the manual path; its HolderId matches the node added in
        /// EnterAStoryMachine.
        /// </summary>
        private sealed class PanelHolder : IFastSerializable
        {
            public IDictionary<string, object> Serialize() => new Dictionary<string, object> { ["HolderId"] = "storyHolder" };
        }

        /// <summary>
        /// Releases the subscriptions before the session, so no handler runs into a disposed scope.
        /// </summary>
        public void Dispose()
        {
            if (_machine != null)
                foreach (var subscription in _machine)
                    subscription.Dispose();
            // Disposed on the host thread, where the session's components live; null when a test
            // failed before signing in.
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            // The app goes before the server, so no request is still pending against a server that
            // has stopped.
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            // Deletes the content written in the constructor, once nothing that reads it is still
            // running.
            Directory.Delete(_root, true);
        }
    }
}
