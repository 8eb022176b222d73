using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BonusGame.Api.Model.Dto;
using BRITEVEX.BonusGame.Common;
using EventBus;
using EventBus.Events.Data;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;

namespace Game.Tests
{
    /// <summary>
    /// The signed-in program with a bonus game's scenes (blank placeholders, or the ids below the root, one a line),
    /// started by its type through the bonus game host as a machine's feature starts it, and played by tapping its
    /// nodes, with the bonus game service's answers; the game's end and prize as the host hears them, and the device's
    /// vibrations.
    /// </summary>
    internal sealed class BonusGameRound : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "bonusround-tests-" + Guid.NewGuid().ToString("N"));
        private readonly ILifetimeScope _session;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public readonly GameServerStandIn Server = GameServerStandIn.Start();
        public readonly TestApp App;
        public readonly List<string> Ended = new List<string>();
        public readonly List<BonusGameWinDataDto> Prizes = new List<BonusGameWinDataDto>();
        public List<Monosyne.Device.VibrateType> Vibrations => ((Monosyne.Device.VibrationDevice)App.Game.Platform.VibrationDevice).Vibrations;

        public BonusGameRound(IDictionary<string, string> scenes)
        {
            foreach (var scene in scenes)
            {
                var file = Path.Combine(_root, scene.Key);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, scene.Value);
            }
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", Server.BaseUrl);
            App = TestApp.Start(dynamicConfig: new Dictionary<string, object> { ["external_game:default_download_timeout_sec"] = 10 });
            _session = FeatureLogin.LogIn(App, Server).GetAwaiter().GetResult();
            var bus = _session.Resolve<IEventBusService>();
            _subscriptions.Add(bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameEnded", d => Ended.Add(d.Type)));
            _subscriptions.Add(bus.Subscribe<object>("BRITEVEX.BonusGame", "BonusGameFinishedWithPrize", p => Prizes.Add((BonusGameWinDataDto)p)));
        }

        /// <summary>
        /// Stores the service's one open game of the type (g-1), its preview and its answers to the picks (item id,
        /// answer), and starts the type's bonus game.
        /// </summary>
        public void Start(string type, string preview, params (int Item, string Answer)[] picks)
        {
            Server.Store("bonusgame/games/" + type, "{\"games\":[{\"gameId\":\"g-1\",\"type\":\"" + type + "\",\"info\":{}}]}");
            Server.Store("bonusgame/game/g-1", preview);
            foreach (var pick in picks)
                Server.Store("bonusgame/game/g-1/" + pick.Item, pick.Answer);
            var bus = _session.Resolve<IEventBusService>();
            App.Host.Run(() => bus.Publish("BRITEVEX.BonusGame", "StartBonusGame", new BonusGameData(string.Empty, 0, type, BonusLaunchModes.Mfe)));
        }

        /// <summary>Taps the widgets (those shown and enabled), in turn, until the condition holds, as a player taps until the game answers.</summary>
        public void TapUntil(Func<bool> done, params string[] ids) => FeatureLogin.WaitUntil(() =>
        {
            foreach (var id in ids)
                App.Host.Run(() =>
                {
                    var widget = Screen().BfSearch<WidgetNode>(id);
                    if (widget != null && !widget.Disabled)
                        widget.Tap();
                });
            return done();
        }, 30000);

        /// <summary>Whether the bonus game service was sent the pick of the item.</summary>
        public bool Picked(int item) => Server.RequestsTo("bonusgame/game/g-1/" + item).Count > 0;

        public bool IsEnabled(string id) => App.Host.Run(() => Screen().BfSearch<WidgetNode>(id) is WidgetNode widget && !widget.Disabled);

        public string TextOf(string id) => App.Host.Run(() =>
        {
            var node = Screen().BfSearch<AbstractNode>(id);
            return node == null ? null : (node as BitmapTextNode ?? node.FindByType<BitmapTextNode>().FirstOrDefault())?.Text;
        });

        private ContainerNode Screen() => App.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext.View;

        public void Dispose()
        {
            _subscriptions.ForEach(s => s.Dispose());
            App.Host.Run(() => _session.Dispose());
            App.Dispose();
            Server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
