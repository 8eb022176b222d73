/*
 * Runs a pick mini-game from start to result on the app's game thread. Each test stores or queues
 * the server's answers, builds the controller in Start, taps scene items through Tap, then checks
 * the controller's Result task and the request bodies the server recorded. The controller fetches
 * data through PickGameApi, turns it into models with PickDataBuilder and animates them with
 * PickActionBuilder. It waits for a tap through SignallingInputProcessor, whose Waiting event lets
 * the test thread tap only once input is awaited; every Tap resets that event first.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.AnimationPlayer.Implementations;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Controller;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.MinigameCore.Implementation;
using ContentSystem.Scenes;
using Core;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.Controllers.Infra;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// A server-driven pick mini-game (129's MiniGameController) in the running program: the start request to the
    /// server stand-in, the start animation on the game's frame pulse, a player's tap on an item of the (placeholder)
    /// scene, the choice sent to the server and the result animated and returned.
    /// </summary>
    [Collection("App")]
    public sealed class MiniGameControllerTests : IDisposable
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(5);

        /// <summary>
        /// A fresh content root for each test instance, so no two instances write into the same
        /// directory; Dispose deletes it recursively.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "minigame-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly SignallingInputProcessor _input = new SignallingInputProcessor();
        /// <summary>
        /// Kept so Dispose can dispose the screen on the game thread; it stays null when a test
        /// never calls Start.
        /// </summary>
        private ControllerBase _screen;
        /// <summary>
        /// The canvas the controller draws on; Tap and TextOf search it for nodes by id.
        /// </summary>
        private ContainerNode _canvas;

        public MiniGameControllerTests()
        {
            // The scene path that Start gives the mini-game set must exist under the content root;
            // it is written as an empty object file.
            Directory.CreateDirectory(Path.Combine(_root, "MiniGames/Pick"));
            File.WriteAllText(Path.Combine(_root, "MiniGames/Pick/scenePick.object"), "");
            // Both settings are set before TestApp.Start so the started program gets this content
            // root and this server's URL; Dispose clears them again.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        [Fact]
        public void RunsAPickGameFromStartThroughTheClickToItsResult()
        {
            // One start answer with three items, so the start animation shows item_0 to item_2,
            // and one play answer whose state finish ends the game after a single pick.
            _server.Store("pick_game/start", "{\"state\":\"start\",\"items\":3}");
            _server.Store("pick_game/play", "{\"state\":\"finish\",\"prize\":500}");

            // Start returns only once the controller awaits input, so the tap hits shown items;
            // the tapped index is sent as the choice, here choice=1.
            var result = Start();
            Tap("item_1");

            Assert.True(result.Wait(Timeout));
            Assert.True(result.Result.IsCompleted);
            Assert.Equal(500, result.Result.Value.prize);
            Assert.Equal("choice=1", _server.RequestsTo("pick_game/play").Single().Body);
            // The prize text is read on the game thread, like every other scene access in these
            // tests.
            _app.Host.Run(() => Assert.Equal("You won 500", TextOf("prize")));
        }

        [Fact]
        public void AnInteractionSendsNothingAndTheGameGoesOnUntilTheServerSaysItIsFinished()
        {
            _server.Store("pick_game/start", "{\"state\":\"start\",\"items\":3}");
            // The two queued play answers are expected in order: click keeps the game waiting for
            // another pick, and finish with 250 ends it.
            _server.Enqueue("pick_game/play", 200, "{\"state\":\"click\",\"prize\":0}");
            _server.Enqueue("pick_game/play", 200, "{\"state\":\"finish\",\"prize\":250}");

            var result = Start();
            // The info button is tapped first and is expected to send no play request, since only
            // choice=0 and choice=2 are recorded; the test waits for input again before each
            // further tap.
            Tap("interact_item_0");
            WaitForInput();
            Tap("item_0");
            WaitForInput();
            Tap("item_2");

            Assert.True(result.Wait(Timeout));
            Assert.Equal(250, result.Result.Value.prize);
            Assert.Equal(new[] { "choice=0", "choice=2" }, _server.RequestsTo("pick_game/play").Select(r => r.Body));
        }

        [Fact]
        public void FailsWhenTheServerGivesNoStartAnswer()
        {
            // No start answer is stored, so the start request gets no response and the controller
            // never asks for input; hence no wait.
            var result = Start(waitForInput: false);

            // PickGameApi returns null for the missed answer, and Result is expected to fault with
            // a NoResponseException, seen through InnerException because Task.Wait wraps faults in
            // an AggregateException.
            var error = Assert.Throws<AggregateException>(() => result.Wait(Timeout));
            Assert.IsType<NoResponseException>(error.InnerException);
            Assert.Empty(_server.RequestsTo("pick_game/play"));
        }

        public void Dispose()
        {
            // The screen is disposed on the game thread before the app shuts down.
            _app.Host.Run(() => _screen?.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Directory.Delete(_root, true);
        }

        /// <summary>Starts the game on a screen as its callers do; waits until it takes the player's input.</summary>
        private Task<OperationResult<PlayDto>> Start(bool waitForInput = true)
        {
            // The variable is set inside the callback and read after Host.Run returns, so this
            // relies on Run finishing the callback before it returns.
            Task<OperationResult<PlayDto>> result = null;
            _app.Host.Run(() =>
            {
                // The set names the empty scene file the constructor wrote and wires in this
                // class's data builder, action builder and signalling input processor.
                var set = new MiniGameSet<StartDto, PlayDto, BonusGameStartModel, PickClickModel>(
                    7, new[] { "MiniGames/Pick/scenePick.object" }, null, new PickDataBuilder(), new PickActionBuilder(), _input);
                var container = new MiniGameContainer<StartDto, PlayDto, BonusGameStartModel, PickClickModel>(set);
                container.SetActionFactoryContainerProvider(new DefaultActionFactoryContainerProvider());
                var player = new AnimationPlayer(_app.Game.FramePulse, 1, new EmptyAnimationPlayerLogger());
                var api = new PickGameApi(_app.Resolve<IRequestConveyor>(), _server.BaseUrl + "pick_game/");
                var controller = new MiniGameController<StartDto, PlayDto>(_app.Resolve<SceneFactory>(), api, player, container);

                _canvas = new ContainerNode(_app.Game);
                _screen = new ControllerBase();
                _screen.Start();
                // The canvas reaches the controller before Initialize, and the controller joins
                // the already started screen last; Result is the task the tests wait on.
                controller.SetCanvas(_canvas);
                controller.Initialize();
                _screen.AddController(controller);
                result = controller.Result;
            });
            if (waitForInput)
                WaitForInput();
            return result;
        }

        private void WaitForInput() => Assert.True(_input.Waiting.Wait(Timeout));

        /// <summary>A player's tap on the item of the game's scene.</summary>
        private void Tap(string id)
        {
            // Clears the signal before tapping, so the next WaitForInput waits for the
            // controller's next request for input instead of returning on the one already seen.
            _input.Reset();
            _app.Host.Run(() => _canvas.BfSearch<WidgetNode>(id).Tap());
        }

        private string TextOf(string id)
        {
            var node = _canvas.BfSearch<AbstractNode>(id);
            // A BitmapTextNode is used as it is, otherwise the first BitmapTextNode below it;
            // First throws when there is none.
            return (node as BitmapTextNode ?? node.FindByType<BitmapTextNode>().First()).Text;
        }

        /// <summary>
        /// The fields are named as the keys of the stored JSON answers: state and items for the
        /// start, state and prize for a play.
        /// </summary>
        public class StartDto
        {
            public string state;
            public int items;
        }

        public class PlayDto
        {
            public string state;
            public int prize;
        }

        /// <summary>
        /// Carries the play answer's prize next to the click state so BuildClickResponseAnimation
        /// can write it into the prize text.
        /// </summary>
        public class PickClickModel : MiniGameClickModel
        {
            public PickClickModel(MiniGameClickState state, int prize) : base(state)
            {
                Prize = prize;
            }

            public int Prize { get; }
        }

        /// <summary>The pick game's service on the game server: the start and the player's choice.</summary>
        private class PickGameApi : IMiniGameApi<StartDto, PlayDto>
        {
            private readonly IRequestConveyor _conveyor;
            private readonly PickGameService _service;

            public PickGameApi(IRequestConveyor conveyor, string serviceUrl)
            {
                _conveyor = conveyor;
                // The service carries the base URL ending in pick_game/, so the start and play
                // addresses are expected to reach pick_game/start and pick_game/play.
                _service = new PickGameService(serviceUrl);
            }

            /// <summary>No answer gives null, as the game's mini-game APIs do.</summary>
            public async Task<StartDto> StartMiniGameRequest()
            {
                try
                {
                    return await _conveyor.MakeRequest<StartDto>(new RpcAddress(_service, "start"), () => new { game = 7 }, new RequestExecutionParams(false));
                }
                catch (NoResponseException)
                {
                    return null;
                }
            }

            public async Task<PlayDto> MiniGameActionRequest(int userChoice)
            {
                try
                {
                    // The anonymous object's choice field is recorded by the server as the body
                    // choice=N, e.g. choice=1 for a tap on item_1.
                    return await _conveyor.MakeRequest<PlayDto>(new RpcAddress(_service, "play"), () => new { choice = userChoice }, new RequestExecutionParams(false));
                }
                catch (NoResponseException)
                {
                    return null;
                }
            }
        }

        private class PickGameService : IServerCommunicator
        {
            public PickGameService(string baseUrl)
            {
                BaseUrl = baseUrl;
            }

            public bool SupportsErrorResponse => false;
            public string Name => "PickGame";
            public string BaseUrl { get; }

            /// <summary>
            /// Casts what the delegate returns for type T to T and wraps it; a value of another
            /// type throws InvalidCastException.
            /// </summary>
            public UniformResponse<T> ProcessResponse<T>(Func<Type, object> responseDataDelegate) =>
                new UniformResponse<T>((T)responseDataDelegate(typeof(T)));

            public UniformResponse<T> ProcessErrorResponse<T>(Func<Type, object> responseDataDelegate) =>
                ProcessResponse<T>(responseDataDelegate);
        }

        private class PickDataBuilder : IMinigameDataBuilder<StartDto, PlayDto, BonusGameStartModel, PickClickModel>
        {
            /// <summary>
            /// Only the exact text restore gives Restore, any other state gives Start; items gives
            /// an array of that many true values, e.g. 3 gives three entries, and a negative count
            /// makes Enumerable.Repeat throw.
            /// </summary>
            public BonusGameStartModel BuildStartDto(StartDto response) =>
                new BonusGameStartModel(response.state == "restore" ? MiniGameStartState.Restore : MiniGameStartState.Start,
                    Enumerable.Repeat(true, response.items).ToArray());

            /// <summary>
            /// Only the text finish gives Finish; any other state, such as click in the second
            /// test, gives Click, and the game waits for another pick.
            /// </summary>
            public PickClickModel BuildClickDto(PlayDto response, BonusGameStartModel startDto) =>
                new PickClickModel(response.state == "finish" ? MiniGameClickState.Finish : MiniGameClickState.Click, response.prize);
        }

        /// <summary>The items (and an info button) show at the start; the prize shows after the answer.</summary>
        private class PickActionBuilder : IMinigameActionBuilder<BonusGameStartModel, PickClickModel>
        {
            /// <summary>
            /// One series: item_0 to item_{n-1} are made visible for the n entries of
            /// AllItemsActivityStates, then the info button is shown and the title set; three items
            /// give item_0, item_1 and item_2.
            /// </summary>
            public AbstractIntervalAction BuildStartAnimation(BonusGameStartModel dto, IActionFactoryContainer factories)
            {
                var builder = AnimationBuilder.CreateSeries(factories);
                for (var i = 0; i < dto.AllItemsActivityStates.Length; i++)
                    builder.General.SetVisible($"item_{i}", true);
                return builder.General.SetVisible("interact_item_0", true).Text.ChangeText("title", "Pick one").Build();
            }

            public AbstractIntervalAction BuildRestoreAnimation(BonusGameStartModel dto, IActionFactoryContainer factories) =>
                BuildStartAnimation(dto, factories);

            public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer factories) =>
                AnimationBuilder.CreateSeries(factories).General.Delay(30).Build();

            /// <summary>
            /// Writes e.g. You won 500 into the prize node, which the first test reads back through
            /// TextOf.
            /// </summary>
            public AbstractIntervalAction BuildClickResponseAnimation(PickClickModel dto, IActionFactoryContainer factories) =>
                AnimationBuilder.CreateSeries(factories).Text.ChangeText("prize", $"You won {dto.Prize}").Build();
        }

        /// <summary>The one-click input of the items and info buttons, telling the test when it takes input.</summary>
        private class SignallingInputProcessor : MiniGameOneClickInputProcessor<BonusGameStartModel, PickClickModel>
        {
            /// <summary>
            /// Stays set until Reset, so a signal raised before the test starts waiting is not
            /// lost.
            /// </summary>
            private readonly ManualResetEventSlim _waiting = new ManualResetEventSlim();

            public ManualResetEventSlim Waiting => _waiting;

            public void Reset() => _waiting.Reset();

            public override Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, BonusGameStartModel startModel,
                PickClickModel clickModel, CancellationToken token)
            {
                // The signal is raised only after the base method has returned its task, so the
                // test taps once the input wait has been set up.
                var input = base.WaitForUserInput(resourceProvider, startModel, clickModel, token);
                _waiting.Set();
                return input;
            }
        }
    }
}
