/*
 * Drives the tutorial feature of a signed-in session through the event bus and checks both what it
 * shows in a scene and what it sends to the test server. Each test first stores JSON answers on
 * _server for the tutorial routes, often through StoreOneStepTutorial, and asks for availability
 * before showing or routing a tutorial. Scenes are built as ContainerNode trees inside
 * _app.Host.Run. Waits use FeatureLogin.WaitUntil, short Host.Idle pauses that prove something has
 * not happened yet, and TaskCompletionSource hooks on bus events. Proceeded steps are checked
 * through the requests _server recorded to "public/v2/proceed".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Contracts.Routing;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.Collectibles.Settings;
using BRITEVEX.Tutorial.Contracts;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 130's server-driven tutorials in the signed-in program: a tutorial shown by type over the bus and stepped through,
    /// availability asked, a step proceeded on the tutorials service (the server stand-in), a video tutorial opened, and
    /// the post-login router sending a new player into a machine.
    /// </summary>
    [Collection("App")]
    public sealed class TutorialTests : IDisposable
    {
        /// <summary>
        /// Bus topic of the tutorial feature's requests, commands and events. Machine and level-up
        /// events below use their own topics.
        /// </summary>
        private const string Topic = "BRITEVEX.Tutorial";

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        /// <summary>
        /// Per-test content root under the temp folder. The GUID in "N" form keeps each test's
        /// folder distinct, and Dispose deletes it.
        /// </summary>
        private readonly string _content = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "tutorial-tests-" + Guid.NewGuid().ToString("N"));

        public TutorialTests()
        {
            // Both settings are in place before TestApp.Start runs.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _content);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server, BRITEVEX.Contracts.Session.LoginMode.Standalone,
                new[] { GameFeature.Tutorial, GameFeature.FtrTutorial, GameFeature.SEGMENTATION_GF_TUTOR_ONBOARDING }).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Tears down the app, then the server, then the variables and the content folder. An
        /// IOException from deleting the folder is swallowed so that a locked file does not fail
        /// the test.
        /// </summary>
        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            try { System.IO.Directory.Delete(_content, true); } catch (System.IO.IOException) { }
        }

        /// <summary>
        /// Stores answers for one tutorial with a single step at position 1, so a later
        /// availability check, step fetch and proceed all have something to return. For type
        /// "ClansLobby" the tutorials route answers {"available":["ClansLobby"]}. The same step
        /// JSON is both the only entry of the step list and the current step. stepData defaults to
        /// an unknown data type; callers pass their own to give the step a machine or other
        /// payload.
        /// </summary>
        private void StoreOneStepTutorial(string type, string stepData = "{\"dataType\":\"unknown\"}")
        {
            _server.Store("tutorials", "{\"available\":[\"" + type + "\"]}");
            var step = "{\"position\":1,\"stepData\":" + stepData + ",\"rewards\":[]}";
            _server.Store("tutorial/steps", "[" + step + "]");
            _server.Store("tutorial/step", step);
            _server.Store("public/v2/proceed", "{\"tutorial\":null,\"stepRewardResults\":[]}");
        }

        /// <summary>
        /// Sends the types as a CheckAvailability request and returns the Steps of the answer. In
        /// the test below, asking for SlotoCardsCrafting and ClansLobby with only the first one
        /// stored gives [SlotoCardsCrafting].
        /// </summary>
        private async Task<string[]> AvailableOf(params string[] types)
        {
            var answer = await _session.Resolve<IEventBusService>().PublishRequestSafe<TutorialAvailabilityList>(Topic,
                "CheckAvailability", new TutorialAvailabilityList { Steps = types });
            return answer.Steps;
        }

        [Fact]
        public async Task AskedAvailabilityAnswersTheTypesTheServiceOffers()
        {
            StoreOneStepTutorial("SlotoCardsCrafting");

            Assert.Equal(new[] { "SlotoCardsCrafting" }, await AvailableOf("SlotoCardsCrafting", "ClansLobby"));
            // After that availability check, HasTutorial is true for the stored type and false for
            // the type the service did not offer.
            Assert.True(await _session.Resolve<GenericCommandProxy>().Execute<bool, string>(Topic, "HasTutorial", "SlotoCardsCrafting"));
            Assert.False(await _session.Resolve<GenericCommandProxy>().Execute<bool, string>(Topic, "HasTutorial", "ClansLobby"));
        }

        [Fact]
        public async Task ATutorialShownByTypeIsSteppedThroughAndCompletes()
        {
            StoreOneStepTutorial("SlotoCardsCrafting");
            // Gives the crafting tutorial a video address for its step to play.
            _session.Resolve<CollectiblesSettings>().CraftingVideoUrl = "media/crafting.mp4";
            await AvailableOf("SlotoCardsCrafting");
            // Completes with the tutorial type when the bus reports TutorialCompleted.
            // TrySetResult ignores any later report.
            var completed = new TaskCompletionSource<string>();
            _session.Resolve<IEventBusService>().Subscribe<string>(Topic, "TutorialCompleted", type => completed.TrySetResult(type));

            // The screen node is created and initialized inside Host.Run and passed to
            // ShowTutorial through a ViewContext, so the tutorial's nodes appear under it and can
            // be found by id.
            var screen = _app.Host.Run(() =>
            {
                var node = new ContainerNode(_app.Game) { Id = "screen" };
                node.Initialize();
                return node;
            });
            var shown = _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, "ShowTutorial",
                new ShowTutorialParams("SlotoCardsCrafting", new ViewContext(screen, "screen"))));

            // The step's video plays; the tutorial waits until the player closes it.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(screen, "CloseBtn") != null));
            // Once the close button exists, Idle(100) followed by an incomplete task shows the
            // tutorial does not finish on its own. Only the tap below should end it.
            _app.Host.Idle(100);
            Assert.False(completed.Task.IsCompleted);
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(screen, "CloseBtn").Tap());

            Assert.Equal("SlotoCardsCrafting", await completed.Task.WaitAsync(TimeSpan.FromSeconds(5)));
            await shown.WaitAsync(TimeSpan.FromSeconds(5));
            // Exactly one proceed request must reach the server, and its body must name the
            // tutorial type.
            var proceed = Assert.Single(_server.RequestsTo("public/v2/proceed"));
            Assert.Contains("SlotoCardsCrafting", proceed.Body);
        }

        [Fact]
        public async Task AProceededStepGoesToTheServiceAndTheFinishedTutorialIsNoLongerAvailable()
        {
            StoreOneStepTutorial("ClansLobby");
            Assert.Equal(new[] { "ClansLobby" }, await AvailableOf("ClansLobby"));
            // After availability has listed ClansLobby, the server's list is emptied. The final
            // availability check can then be empty only because the service no longer offers the
            // finished tutorial.
            _server.Store("tutorials", "{\"available\":[]}");

            // As 125's Saga tutorial sends it, with its own copy of the contract.
            var result = await _session.Resolve<IEventBusService>().PublishRequestSafe<ProceedAnswer>(Topic, "Proceed",
                new ProceedRequest { Id = "ClansLobby" });

            // The answer's IsSuccessful, one proceed request naming ClansLobby, and an empty
            // availability answer afterwards are all required.
            Assert.True(result.IsSuccessful);
            Assert.Contains("ClansLobby", Assert.Single(_server.RequestsTo("public/v2/proceed")).Body);
            Assert.Empty(await AvailableOf("ClansLobby"));
        }

        [Fact]
        public async Task AMalformedTutorialInTheStateLeavesTheOthersActive()
        {
            // Builds one tutorial state entry with its current step at the given position.
            // ClansLobby gets position -1 as the malformed entry and SlotoCardsCrafting gets
            // position 1.
            string Tutorial(string type, int position) => "{\"type\":\"" + type + "\",\"currentStep\":{\"position\":" + position +
                ",\"stepData\":{\"dataType\":\"unknown\"},\"rewards\":[]}}";
            _server.Store("public/tutorials/step", "{\"tutorials\":[" + Tutorial("ClansLobby", -1) + "," + Tutorial("SlotoCardsCrafting", 1) + "]}");
            var service = _session.Resolve<BRITEVEX.Tutorial.Service.IOptimizedTutorialService>();

            // GetTutorials still reports success with the bad entry in the state. Afterwards only
            // SlotoCardsCrafting step 1 is available, and ClansLobby is not.
            Assert.True(await service.GetTutorials(new[] { "ClansLobby", "SlotoCardsCrafting" }));
            Assert.True(service.IsStepAvailable("SlotoCardsCrafting", 1));
            Assert.False(service.IsStepAvailable("ClansLobby"));
        }

        [Fact]
        public async Task AVideoTutorialOpensTheVideoAtItsMediaAddress()
        {
            var screen = _app.Host.Run(() =>
            {
                var node = new ContainerNode(_app.Game) { Id = "screen" };
                node.Initialize();
                return node;
            });
            // A started controller with the screen as its view context. It is passed as the
            // video's SourceController so the popup is placed under the screen.
            var source = _app.Host.Run(() =>
            {
                var controller = new SourceController();
                controller.SetViewContext(new ViewContext(screen, "screen"));
                controller.Start();
                return controller;
            });

            // The command's task is awaited only after the popup's close button is tapped. The
            // popup must first appear under the screen with its ControlPanel hidden.
            var opened = _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, "OpenVideoTutorial",
                new VideoTutorialParams { MediaPath = "media/", VideoTutorialFile = "snakes.mp4", MediaCacheId = 7, SourceController = source }));

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ContainerNode>(screen, "InAppVideoPopup") != null));
            var popup = _app.Host.Run(() => FeatureLogin.Find<ContainerNode>(screen, "InAppVideoPopup"));
            Assert.False(_app.Host.Run(() => FeatureLogin.Find<ContainerNode>(popup, "ControlPanel").Visible));
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(popup, "CloseBtn").Tap());
            await opened.WaitAsync(TimeSpan.FromSeconds(5));
        }

        [Fact]
        public async Task ThePostLoginRouterSendsANewPlayerIntoTheMachineOfTheStep()
        {
            // Step data of type machine with machine_id 42. The router's answer must target
            // Machine with slot 42, and routing must send exactly one proceed request.
            StoreOneStepTutorial("OnBoardingDirectToMachine", "{\"dataType\":\"machine\",\"data\":{\"machine_id\":42}}");
            await AvailableOf("OnBoardingDirectToMachine");

            var route = await _session.Resolve<IPostLoginRouter>().Execute();

            Assert.Equal(PostLoginRoutingTarget.Machine, route.RoutingTarget);
            Assert.Equal(42, route.TargetSlotId);
            FeatureLogin.WaitUntil(() => _server.RequestsTo("public/v2/proceed").Count == 1);
        }

        [Fact]
        public async Task TheOnboardingWelcomeStepIsTappedThroughAndProceeded()
        {
            // A player with no welcome bonus to collect: the tap finishes the step at once (the collect animation of a
            // bonus runs in the scene's art).
            StoreOneStepTutorial("OnBoarding");
            await AvailableOf("OnBoarding");
            // Read before and after the tap: HasSeenWelcomeScreen goes from false to true once the
            // welcome step is proceeded.
            var settings = _session.Resolve<BRITEVEX.Contracts.Settings.IGamerSettings>();
            var screen = _app.Host.Run(() =>
            {
                var node = new ContainerNode(_app.Game) { Id = "screen" };
                node.Initialize();
                return node;
            });
            var shown = _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, "ShowTutorial",
                new ShowTutorialParams("OnBoarding", new ViewContext(screen, "screen"))));

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(screen, "touchZone") != null));
            Assert.False(settings.HasSeenWelcomeScreen.Value);
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(screen, "touchZone").Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("public/v2/proceed").Count == 1);
            Assert.Contains("OnBoarding", _server.RequestsTo("public/v2/proceed").Single().Body);
            Assert.True(settings.HasSeenWelcomeScreen.Value);
        }

        [Fact]
        public async Task AChallengesTutorialAskedInAMachineWaitsUntilTheSlotIsReady()
        {
            StoreOneStepTutorial("ChallengesIntroMachineTooltip");
            await AvailableOf("ChallengesIntroMachineTooltip");
            var bus = _session.Resolve<IEventBusService>();
            // Completes with the position sent on ShowChallengesTooltipTutorial. The stored step
            // is at position 1, which is the value the test expects.
            var shown = new TaskCompletionSource<int>();
            bus.Subscribe<int>(Topic, "ShowChallengesTooltipTutorial", position => shown.TrySetResult(position));
            // Builds a screen with a "panel" child and a started controller on the screen. The
            // controller and the panel are passed as the source and the panel of the request
            // below.
            var (source, panel) = _app.Host.Run(() =>
            {
                var screen = new ContainerNode(_app.Game) { Id = "screen" };
                screen.Initialize();
                var node = new ContainerNode(_app.Game) { Id = "panel" };
                screen.AddChild(node);
                var controller = new SourceController();
                controller.SetViewContext(new ViewContext(screen, "screen"));
                controller.Start();
                return (controller, node);
            });

            // As the machine's challenges panel asks it, before the slot has reported ready.
            _app.Host.Run(() => bus.Publish(Topic, "ShowChallengesTutorial",
                new BRITEVEX.Shared.EventBus.Events.Tutorial.ShowTutorialData("ChallengesIntroMachineTooltip", source, panel)));
            // Idle(100) with no tooltip event shows the request is held while no slot has reported
            // ready.
            _app.Host.Idle(100);
            Assert.False(shown.Task.IsCompleted);

            // SlotReady for machine 42 releases the held request, and the tooltip event then
            // arrives.
            _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 42));

            Assert.Equal(1, await shown.Task.WaitAsync(TimeSpan.FromSeconds(5)));
        }

        [Fact]
        public async Task TheOnboardingProgressRunsItsSpinReachLevelAndLevelUpStepsFromTheMachineEvents()
        {
            // Builds a step JSON with a data type and a total count, with current at 0. The
            // tutorial has step 2 spin with total 9, step 3 reachlevel with total 1, and step 4
            // levelup with total 9.
            string Step(int position, string type, int total) => "{\"position\":" + position + ",\"stepData\":{\"dataType\":\"" + type +
                "\",\"data\":{\"groupId\":1,\"current\":0,\"total\":" + total + ",\"headerText\":\"first\"}},\"rewards\":[]}";
            _server.Store("tutorials", "{\"available\":[\"OnBoardingProgress\"]}");
            _server.Store("tutorial/steps", "[" + Step(2, "spin", 9) + "," + Step(3, "reachlevel", 1) + "," + Step(4, "levelup", 9) + "]");
            // The two queued step answers come before the stored step 4. The waits below count
            // step requests up to three, one per step.
            _server.Enqueue("tutorial/step", 200, Step(2, "spin", 9));
            _server.Enqueue("tutorial/step", 200, Step(3, "reachlevel", 1));
            _server.Store("tutorial/step", Step(4, "levelup", 9));
            _server.Store("public/v2/proceed", "{\"tutorial\":null,\"stepRewardResults\":[]}");
            await AvailableOf("OnBoardingProgress");
            var bus = _session.Resolve<IEventBusService>();
            var completed = new TaskCompletionSource<string>();
            bus.Subscribe<string>(Topic, "TutorialCompleted", type => completed.TrySetResult(type));
            var screen = _app.Host.Run(() =>
            {
                var node = new ContainerNode(_app.Game) { Id = "screen" };
                node.Initialize();
                return node;
            });
            _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, "ShowTutorial",
                new ShowTutorialParams("OnBoardingProgress", new ViewContext(screen, "screen"), screen)));
            // Waits for the first step fetch, then idles so the spin step is in place before the
            // machine events are published.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("tutorial/step").Count == 1);
            _app.Host.Idle(100);

            // The spin step: the spin's answer saves the step, the slot going quiet completes it.
            _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:MachinesActivity", "SpinResponseDataUpdated",
                new BRITEVEX.EventBusExtensions.Slots.SpinResponseResultData()));
            FeatureLogin.WaitUntil(() => _server.RequestsTo("public/v2/proceed").Count == 1);
            // A slot-activity context with only its last flag set is the event that completes the
            // saved spin step.
            _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated",
                new BRITEVEX.EventBusExtensions.Slots.SlotActivityContext(false, false, false, false, false, false, true)));

            // The reach-level step: a player already at its level passes it at once; the level-up step waits for one.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("tutorial/step").Count == 3);
            FeatureLogin.WaitUntil(() => _server.RequestsTo("public/v2/proceed").Count == 2);
            _app.Host.Idle(100);
            Assert.False(completed.Task.IsCompleted);
            // LevelUpStarted with level 2 proceeds the level-up step, making the third proceed
            // request. LevelUpFinished then lets the tutorial report completion.
            _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:LevelUp", "LevelUpStarted", 2));
            FeatureLogin.WaitUntil(() => _server.RequestsTo("public/v2/proceed").Count == 3);
            _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:LevelUp", "LevelUpFinished", 2));

            Assert.Equal("OnBoardingProgress", await completed.Task.WaitAsync(TimeSpan.FromSeconds(5)));
        }

        /// <summary>
        /// An empty concrete ControllerBase, so the tests can start a controller with a view
        /// context and hand it to the tutorial commands.
        /// </summary>
        private sealed class SourceController : ControllerBase
        {
        }

        /// <summary>
        /// Request sent on Proceed; Serialize puts the tutorial type under the "Id" key.
        /// </summary>
        private sealed class ProceedRequest : IFastSerializable
        {
            public string Id;

            public IDictionary<string, object> Serialize() => new Dictionary<string, object> { { "Id", Id } };
        }

        /// <summary>
        /// Reads the Proceed answer. The cast of data["IsSuccessful"] throws KeyNotFoundException
        /// if the key is missing and InvalidCastException if the value is not a bool.
        /// </summary>
        private sealed class ProceedAnswer : IFastDeserializable
        {
            public bool IsSuccessful;

            public void Deserialize(IDictionary<string, object> data) => IsSuccessful = (bool)data["IsSuccessful"];
        }
    }
}
