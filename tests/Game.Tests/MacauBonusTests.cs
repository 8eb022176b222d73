using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using BonusGame.Api.Model.Dto;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.Contracts.Balance;
using EventBus;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's Macau bonus in the signed-in program, resumed in its wheel round: the picked cards shown and the wheel
    /// spun by itself, the spin sent to the bonus game service, the wheel stopped on the server's sector and the prize
    /// (the server's multiplier times the game's bet) shown in the end popup and handed on once the player closes it; a new
    /// game started, its cards dealt and one picked, the spin card arming the wheel, and a gifted game's prize credited.
    /// </summary>
    [Collection("App")]
    public sealed class MacauBonusTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "macau-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public MacauBonusTests()
        {
            Directory.CreateDirectory(Path.Combine(_root, "WheelGameModule/LucyCasinoMacau/game"));
            // The deck's first two cards, under the game's main node as the art holds them.
            File.WriteAllText(Path.Combine(_root, "WheelGameModule/LucyCasinoMacau/game/scene@.object"), "main/item_0:ButtonNode\nmain/item_1:ButtonNode");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start(dynamicConfig: new Dictionary<string, object> { ["external_game:default_download_timeout_sec"] = 10 });
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        [Fact]
        public void TheResumedWheelRoundSpinsStopsOnTheServersSectorAndPaysTheMultipliedBet()
        {
            _server.Store("bonusgame/games/Macau", "{\"games\":[{\"gameId\":\"m-1\",\"type\":\"Macau\"}]}");
            _server.Store("bonusgame/game/m-1", "{\"info\":{\"roundId\":3,\"picksLeft\":1,\"gameRound\":1,\"seed\":200,\"simpleValues\":{\"winMultiplier\":2}}," +
                "\"items\":[" + Items(-1) + "],\"combinations\":[" + Combinations + "]}");
            _server.Store("bonusgame/game/m-1/20", "{\"gameOver\":true,\"info\":{\"picksLeft\":0,\"gameRound\":1,\"simpleValues\":{\"winMultiplier\":5}}," +
                "\"selectedItems\":[" + Items(22) + "],\"combinations\":[" + Combinations + "]}");
            var bus = _session.Resolve<IEventBusService>();
            var events = new List<string>();
            BonusGameWinDataDto prize = null;
            using (bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameEnded", d => events.Add("ended " + d.Type)))
            using (bus.Subscribe<object>("BRITEVEX.BonusGame", "BonusGameFinishedWithPrize", p => prize = (BonusGameWinDataDto)p))
            {
                _app.Host.Run(() => bus.Publish("BRITEVEX.BonusGame", "StartBonusGame", new BonusGameData(string.Empty, 0, "Macau", BonusLaunchModes.Mfe)));
                FeatureLogin.WaitUntil(() => _server.RequestsTo("bonusgame/game/m-1/20").Count == 1, 10000);
                // The end popup shows the prize until the player goes back to the game.
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => Lobby().BfSearch<ControlNode>("end_popup")?.StateMachine.ActiveState?.Id == "show"), 20000);
                Assert.Equal("1,000", _app.Host.Run(() => TextOf("txt_totalWin")));
                FeatureLogin.WaitUntil(() =>
                {
                    _app.Host.Run(() => Lobby().BfSearch<ButtonNode>("btn_backToGame")?.Tap());
                    return events.Count == 1;
                }, 10000);
            }

            Assert.Equal((1000.0, "Macau"), (prize.WinAmount, prize.BonusGameInfo.Type));
            Assert.Contains("isFree=true", _server.RequestsTo("bonusgame/game/m-1/20").Single().Body);
        }

        [Fact]
        public void ANewGamesPickedSpinCardArmsTheWheelAndItsPrizeIsCredited()
        {
            _server.Store("bonusgame/games/Macau", "{\"games\":[{\"gameId\":\"m-1\",\"type\":\"Macau\"}]}");
            // A new game: the deck of two spin cards face down, one pick; the card picked ends the picks and arms the wheel.
            _server.Store("bonusgame/game/m-1", "{\"info\":{\"roundId\":0,\"picksLeft\":1,\"gameRound\":0,\"seed\":200,\"simpleValues\":{\"winMultiplier\":0}}," +
                "\"items\":[" + Cards(-1) + "," + Sectors(-1) + "],\"combinations\":[" + SpinCard + "," + Combinations + "]}");
            _server.Store("bonusgame/game/m-1/1", "{\"gameOver\":false,\"info\":{\"picksLeft\":1,\"gameRound\":1,\"simpleValues\":{\"winMultiplier\":0}}," +
                "\"selectedItems\":[" + Cards(1) + "," + Sectors(-1) + "],\"combinations\":[" + SpinCard + "," + Combinations + "]}");
            _server.Store("bonusgame/game/m-1/20", "{\"gameOver\":true,\"info\":{\"picksLeft\":0,\"gameRound\":1,\"simpleValues\":{\"winMultiplier\":5}}," +
                "\"selectedItems\":[" + Sectors(22) + "],\"combinations\":[" + Combinations + "]}");
            var bus = _session.Resolve<IEventBusService>();
            var balance = _session.Resolve<IBalanceProvider>().Balance;
            var before = _app.Host.Run(() => balance.RealBalance);
            var ended = 0;
            using (bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameEnded", d => Interlocked.Exchange(ref ended, 1)))
            {
                // A gifted game (a daily treat's): its prize goes to the balance.
                _app.Host.Run(() => bus.Publish("BRITEVEX.BonusGame", "StartBonusGame", new BonusGameData(string.Empty, 0, "Macau", BonusLaunchModes.SkuBonus)));
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => Lobby().BfSearch<ControlNode>("start_popup")?.StateMachine.ActiveState?.Id == "show"), 20000);
                // The player starts the game and, once the cards are dealt, picks the second card.
                FeatureLogin.WaitUntil(() =>
                {
                    _app.Host.Run(() => Lobby().BfSearch<ButtonNode>("btn_start")?.Tap());
                    _app.Host.Run(() => Lobby().BfSearch<ButtonNode>("item_1")?.Tap());
                    return _server.RequestsTo("bonusgame/game/m-1/1").Count == 1;
                }, 20000);
                // The spin card armed the wheel (its pointer played), which spins by itself and stops on the server's sector.
                FeatureLogin.WaitUntil(() => _server.RequestsTo("bonusgame/game/m-1/20").Count == 1, 20000);
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => Lobby().BfSearch<ControlNode>("end_popup")?.StateMachine.ActiveState?.Id == "show"), 20000);
                Assert.Equal("1,000", _app.Host.Run(() => TextOf("txt_totalWin")));
                Assert.Equal("anim", _app.Host.Run(() => Lobby().BfSearch<AbstractNode>("pointer").StateMachine.ActiveState?.Id));
                FeatureLogin.WaitUntil(() =>
                {
                    _app.Host.Run(() => Lobby().BfSearch<ButtonNode>("btn_backToGame")?.Tap());
                    return Volatile.Read(ref ended) == 1;
                }, 10000);
            }

            Assert.Empty(_server.RequestsTo("bonusgame/game/m-1/0"));
            Assert.Equal(before + 1000, _app.Host.Run(() => balance.RealBalance));
        }

        [Fact]
        public void APickedNewSliceCardAddsTheServersSectorToTheWheel()
        {
            _server.Store("bonusgame/games/Macau", "{\"games\":[{\"gameId\":\"m-1\",\"type\":\"Macau\"}]}");
            // A new game, two picks: the first card adds a slice; the server's answer opens a fifth sector (item 24) worth x10.
            const string newSlice = "{\"combinationId\":3,\"features\":[{\"id\":3}],\"rewards\":[{\"type\":\"NEW_SLICE\"}],\"info\":{\"subType\":\"NEW_SLICE\",\"value\":1}}," +
                "{\"combinationId\":21,\"features\":[{\"id\":21}],\"rewards\":[{\"type\":\"COINS_MULTIPLIER\",\"value\":10}]}";
            _server.Store("bonusgame/game/m-1", "{\"info\":{\"roundId\":0,\"picksLeft\":2,\"gameRound\":0,\"seed\":200,\"simpleValues\":{\"winMultiplier\":0}}," +
                "\"items\":[" + Item(0, 0, 2, false) + "," + Item(1, 0, 3, false) + "," + Sectors(-1) + ",{\"itemId\":24,\"info\":{\"groupId\":1,\"feature\":21,\"active\":false}}]," +
                "\"combinations\":[" + newSlice + "," + SpinCard + "," + Combinations + "]}");
            _server.Store("bonusgame/game/m-1/1", "{\"gameOver\":false,\"info\":{\"picksLeft\":1,\"gameRound\":0,\"simpleValues\":{\"winMultiplier\":0}}," +
                "\"selectedItems\":[" + Item(0, 0, 2, false) + "," + Item(1, 0, 3, true) + "," + Sectors(-1) + "," + Item(24, 1, 21, false) + "]," +
                "\"combinations\":[" + newSlice + "," + SpinCard + "," + Combinations + "]}");
            StartAndPickACard();

            // The fifth sector (the wheel's slot 12: slots are filled from 16 down) grows in as a new slice and shows x10.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Lobby().BfSearch<AbstractNode>("sector_12_txt") != null && TextOf("sector_12_txt") == "X10"), 20000);
            Assert.Equal("new_slice_wheel_anim", _app.Host.Run(() => Lobby().BfSearch<AbstractNode>("sector_12").StateMachine.ActiveState?.Id));
            // The card goes back to the deck and the next pick is open (the game's logo plays again).
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Lobby().BfSearch<AbstractNode>("logo_anim").StateMachine.ActiveState?.Id == "play"), 20000);
        }

        [Fact]
        public void APickedRemoveCardLightsUpAndHidesTheSectorTheServerRemoves()
        {
            _server.Store("bonusgame/games/Macau", "{\"games\":[{\"gameId\":\"m-1\",\"type\":\"Macau\"}]}");
            const string removeBad = "{\"combinationId\":4,\"features\":[{\"id\":4}],\"rewards\":[{\"type\":\"REMOVE_BAD\"}],\"info\":{\"subType\":\"REMOVE_BAD\",\"value\":1}}";
            _server.Store("bonusgame/game/m-1", "{\"info\":{\"roundId\":0,\"picksLeft\":2,\"gameRound\":0,\"seed\":200,\"simpleValues\":{\"winMultiplier\":0}}," +
                "\"items\":[" + Item(0, 0, 2, false) + "," + Item(1, 0, 4, false) + "," + Sectors(-1) + "],\"combinations\":[" + removeBad + "," + SpinCard + "," + Combinations + "]}");
            // The server's answer takes the fourth sector (item 23, the wheel's slot 13) off the wheel.
            _server.Store("bonusgame/game/m-1/1", "{\"gameOver\":false,\"info\":{\"picksLeft\":1,\"gameRound\":0,\"simpleValues\":{\"winMultiplier\":0}}," +
                "\"selectedItems\":[" + Item(1, 0, 4, true) + ",{\"itemId\":23,\"info\":{\"groupId\":1,\"feature\":20,\"active\":false}}],\"combinations\":[" + removeBad + "," + SpinCard + "," + Combinations + "]}");

            StartAndPickACard();

            // The removed sector lights up and its multiplier hides; the sectors that stay keep their look.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Lobby().BfSearch<AbstractNode>("wheel_txt_13")?.StateMachine.ActiveState?.Id == "hide_multiplayer"), 20000);
            Assert.Equal("remove_bad_slice_wheel_anim", _app.Host.Run(() => Lobby().BfSearch<AbstractNode>("sector_13").StateMachine.ActiveState?.Id));
            Assert.Equal("worst_slice", _app.Host.Run(() => Lobby().BfSearch<AbstractNode>("sector_16").StateMachine.ActiveState?.Id));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Lobby().BfSearch<AbstractNode>("logo_anim").StateMachine.ActiveState?.Id == "play"), 20000);
        }

        [Fact]
        public void APickedMultiplyCardRaisesTheServersBestSectorsMultiplierUnderItsGlow()
        {
            _server.Store("bonusgame/games/Macau", "{\"games\":[{\"gameId\":\"m-1\",\"type\":\"Macau\"}]}");
            const string bestMultiplied = "{\"combinationId\":5,\"features\":[{\"id\":5}],\"rewards\":[{\"type\":\"BEST_SLICE_MULTIPLIED\"}],\"info\":{\"subType\":\"BEST_SLICE_MULTIPLIED\",\"value\":2}}";
            _server.Store("bonusgame/game/m-1", "{\"info\":{\"roundId\":0,\"picksLeft\":2,\"gameRound\":0,\"seed\":200,\"simpleValues\":{\"winMultiplier\":0}}," +
                "\"items\":[" + Item(0, 0, 2, false) + "," + Item(1, 0, 5, false) + "," + Sectors(-1) + "],\"combinations\":[" + bestMultiplied + "," + SpinCard + "," + Combinations + "]}");
            // The server's answer doubles the first sector (item 20, the wheel's slot 16): x3 becomes x6.
            _server.Store("bonusgame/game/m-1/1", "{\"gameOver\":false,\"info\":{\"picksLeft\":1,\"gameRound\":0,\"simpleValues\":{\"winMultiplier\":0}}," +
                "\"selectedItems\":[" + Item(1, 0, 5, true) + ",{\"itemId\":20,\"info\":{\"groupId\":1,\"feature\":20,\"active\":true,\"multiplier\":6}}],\"combinations\":[" + bestMultiplied + "," + SpinCard + "," + Combinations + "]}");

            StartAndPickACard();

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("sector_16_txt") == "X6"), 20000);
            Assert.Equal("best_slice_wheel_anim", _app.Host.Run(() => Lobby().BfSearch<AbstractNode>("sector_16").StateMachine.ActiveState?.Id));
            Assert.Equal("play", _app.Host.Run(() => Lobby().BfSearch<AbstractNode>("multiplier_glow_16").StateMachine.ActiveState?.Id));
            Assert.Equal("X3", _app.Host.Run(() => TextOf("sector_15_txt")));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Lobby().BfSearch<AbstractNode>("logo_anim").StateMachine.ActiveState?.Id == "play"), 20000);
        }

        [Fact]
        public void AWheelSpinStoppedOnAPlusSpinsSectorCountsTwoMoreSpinsAndSpinsAgain()
        {
            _server.Store("bonusgame/games/Macau", "{\"games\":[{\"gameId\":\"m-1\",\"type\":\"Macau\"}]}");
            // The wheel round resumed with a spins sector (item 24, +2) that a picked +2 spins card added.
            const string plusSpins = ",{\"combinationId\":22,\"features\":[{\"id\":22}],\"rewards\":[{\"type\":\"EXTRA_PICKS\",\"value\":2}]}";
            _server.Store("bonusgame/game/m-1", "{\"info\":{\"roundId\":3,\"picksLeft\":1,\"gameRound\":1,\"seed\":200,\"simpleValues\":{\"winMultiplier\":0}}," +
                "\"items\":[" + Items(-1) + "," + Item(24, 1, 22, false) + "],\"combinations\":[" + Combinations + plusSpins + "]}");
            _server.Enqueue("bonusgame/game/m-1/20", 200, "{\"gameOver\":false,\"info\":{\"picksLeft\":2,\"gameRound\":1,\"simpleValues\":{\"winMultiplier\":0}}," +
                "\"selectedItems\":[" + Sectors(-1) + "," + Item(24, 1, 22, true) + "],\"combinations\":[" + Combinations + plusSpins + "]}");
            _server.Store("bonusgame/game/m-1/20", "{\"gameOver\":true,\"info\":{\"picksLeft\":0,\"gameRound\":1,\"simpleValues\":{\"winMultiplier\":5}}," +
                "\"selectedItems\":[" + Sectors(22) + "," + Item(24, 1, 22, false) + "],\"combinations\":[" + Combinations + plusSpins + "]}");
            var bus = _session.Resolve<IEventBusService>();
            var ended = 0;
            using (bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameEnded", d => Interlocked.Exchange(ref ended, 1)))
            {
                _app.Host.Run(() => bus.Publish("BRITEVEX.BonusGame", "StartBonusGame", new BonusGameData(string.Empty, 0, "Macau", BonusLaunchModes.Mfe)));
                // The spin button counts the two spins won, then the wheel spins again by itself.
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => Lobby().BfSearch<AbstractNode>("wheel_btn") != null && TextOf("wheel_btn") == "2"), 20000);
                FeatureLogin.WaitUntil(() => _server.RequestsTo("bonusgame/game/m-1/20").Count == 2, 20000);
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => Lobby().BfSearch<ControlNode>("end_popup")?.StateMachine.ActiveState?.Id == "show"), 20000);
                Assert.Equal("1,000", _app.Host.Run(() => TextOf("txt_totalWin")));
                FeatureLogin.WaitUntil(() =>
                {
                    _app.Host.Run(() => Lobby().BfSearch<ButtonNode>("btn_backToGame")?.Tap());
                    return Volatile.Read(ref ended) == 1;
                }, 10000);
            }
        }

        /// <summary>Starts a gifted new game from its popup and picks the second card once the cards are dealt.</summary>
        private void StartAndPickACard()
        {
            var bus = _session.Resolve<IEventBusService>();
            _app.Host.Run(() => bus.Publish("BRITEVEX.BonusGame", "StartBonusGame", new BonusGameData(string.Empty, 0, "Macau", BonusLaunchModes.SkuBonus)));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Lobby().BfSearch<ControlNode>("start_popup")?.StateMachine.ActiveState?.Id == "show"), 20000);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<ButtonNode>("btn_start")?.Tap());
                _app.Host.Run(() => Lobby().BfSearch<ButtonNode>("item_1")?.Tap());
                return _server.RequestsTo("bonusgame/game/m-1/1").Count == 1;
            }, 20000);
        }

        /// <summary>The deck's two cards (item ids 0 and 1), each a spin card; selected is the card picked.</summary>
        private static string Cards(int selectedCard) => string.Join(",", new[] { Item(0, 0, 2, selectedCard == 0), Item(1, 0, 2, selectedCard == 1) });

        private const string SpinCard = "{\"combinationId\":2,\"features\":[{\"id\":2}],\"rewards\":[{\"type\":\"END_GAME\"}],\"info\":{\"subType\":\"END_GAME\",\"value\":1}}";

        /// <summary>Two picked cards and four active wheel sectors (item ids 20 to 23); selected is the sector the spin stopped on.</summary>
        private static string Items(int selectedSector) =>
            string.Join(",", new[] { Item(0, 0, 1, true), Item(1, 0, 1, false), Sectors(selectedSector) });

        private static string Sectors(int selectedSector) => string.Join(",", Enumerable.Range(20, 4).Select(id => Item(id, 1, 20, id == selectedSector)));

        private static string Item(int id, int group, int feature, bool selected) =>
            $"{{\"itemId\":{id},\"info\":{{\"groupId\":{group},\"feature\":{feature},\"active\":true,\"selected\":{selected.ToString().ToLowerInvariant()}}}}}";

        private const string Combinations =
            "{\"combinationId\":1,\"features\":[{\"id\":1}],\"rewards\":[{\"type\":\"NEW_SLICE\"}],\"info\":{\"subType\":\"NEW_SLICE\",\"value\":1}}," +
            "{\"combinationId\":20,\"features\":[{\"id\":20}],\"rewards\":[{\"type\":\"COINS_MULTIPLIER\",\"value\":3}]}";

        private string TextOf(string id)
        {
            var node = Lobby().BfSearch<AbstractNode>(id);
            return (node as BitmapTextNode ?? node.FindByType<BitmapTextNode>().First()).Text;
        }

        private ContainerNode Lobby() => _app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext.View;

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
