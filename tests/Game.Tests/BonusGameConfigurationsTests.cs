/*
 * Starts bonus game types through the event bus, as a machine's feature does, and plays them by
 * tapping scene nodes while the local server object answers. The constructor first writes each
 * SceneTrees entry as a text file under a temporary content root so the games find their items. It
 * then starts the app, signs in and subscribes to BonusGameEnded and six reward events, filling
 * _ended and _rewards. Start stores the open game g-1, its preview and its pick answers before it
 * publishes StartBonusGame; Tap, TapItem and TextOf do the polling taps and text reads. Dispose
 * releases the subscriptions, session, app and server in that order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using BonusGame.Api.Model.Dto;
using BRITEVEX.BonusGame.Common;
using EventBus;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's bonus game configurations in the signed-in program, each started by its type through the bonus game host
    /// (as a machine's feature starts it), shown from the bonus game service's preview, played by tapping its nodes
    /// as a player would with the service's answers to the picks, and ended with its reward handed on.
    /// </summary>
    [Collection("App")]
    public sealed class BonusGameConfigurationsTests : IDisposable
    {
        /// <summary>
        /// A unique temp directory per test instance, removed in Dispose.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "bonusconfigs-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        /// <summary>
        /// The type of each ended bonus game, in order; tests wait for one entry as the sign that
        /// the game finished.
        /// </summary>
        private readonly List<string> _ended = new List<string>();
        /// <summary>
        /// Each reward event's name with its payload; tests take the one entry of a given name and
        /// cast its payload to that event's DTO.
        /// </summary>
        private readonly List<(string Name, object Data)> _rewards = new List<(string, object)>();
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        /// <summary>Scenes whose items the games find by walking them: the ids below the scene's root, one a line.</summary>
        private static readonly Dictionary<string, string> SceneTrees = new Dictionary<string, string>
        {
            [BRITEVEX.SuperBucksBonus.BonusGameContainer.SuperBucksBonusConstants.BonusResourcePath] = "game/item_0\ngame/item_1\ngame/item_2",
            ["ChooseFeatureBonusModule/MoneyCase/game/scene@.object"] = "game/item_0\ngame/item_1",
            ["PickBonus/MysteryMask/game/scene@.object"] = "game/item_0\ngame/item_1",
            [BRITEVEX.PickWildIconBonus.BonusGameContainer.CalaveraMilestoneConstants.MiniGameResourcePath] = "game/step_0_item_0\ngame/step_0_item_1\ngame/step_0_item_2",
            [BRITEVEX.PickWildIconBonus.BonusGameContainer.WildRaceMilestoneConstants.MiniGameResourcePath] = "game/step_0_item_0\ngame/step_0_item_1\ngame/step_0_item_2",
            [BRITEVEX.SydneyBonus.BonusGameContainer.SydneyBonusConstants.BonusGameResourcePath] = "main/item_0\nmain/item_1\nmain/item_2",
            [BRITEVEX.LaMuseumBonus.BonusGameContainer.LaMuseumBonusConstants.BonusResourcePath] = "main/item_0\nmain/item_1\nmain/item_2\nmain/item_3",
            ["FreeSpinsGameModule/FreeSpinsGame_4/scene@.object"] = string.Join("\n", Enumerable.Range(0, 4).Select(i => $"game/item_{i}\ngame/item_{i}/progress_bar:ProgressBarNode")),
            ["PickBonus/PreciousGems/game/scene@.object"] = "main_mc/item_0\nmain_mc/item_1\nmain_mc/item_2\nmain_mc/item_3",
        };


        public BonusGameConfigurationsTests()
        {
            // Each key is a path under the content root; its directory is created before the file,
            // so keys may be nested.
            foreach (var scene in SceneTrees)
            {
                var file = Path.Combine(_root, scene.Key);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, scene.Value);
            }
            // Set after the scene files exist and before TestApp.Start reads the settings.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // Sets external_game:default_download_timeout_sec to 10 in the app's dynamic config.
            _app = TestApp.Start(dynamicConfig: new Dictionary<string, object> { ["external_game:default_download_timeout_sec"] = 10 });
            // Blocks on sign-in; the session's bus is the one subscribed below and published on by
            // Start.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            var bus = _session.Resolve<IEventBusService>();
            _subscriptions.Add(bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameEnded", d => _ended.Add(d.Type)));
            // Subscribed as object so that every payload type is kept; each lambda captures its
            // own loop variable, so every entry carries its event's name.
            foreach (var reward in new[] { "BonusGameFreeSpinsGiven", "BonusGameGameFieldPickGiven", "BonusGameRespinsGiven", "SecondCurrencyUpdated", "BonusGameFinishedWithPrize", "BonusGameInfo" })
                _subscriptions.Add(bus.Subscribe<object>("BRITEVEX.BonusGame", reward, r => _rewards.Add((reward, r))));
        }

        [Fact]
        public void CubsAndJoeysSuperFreeSpinsPopupShowsTheRewardAndGrantsItOnStart()
        {
            // The preview's one combination pays 12 free spins in mode 2 with a total bet of 5000;
            // a pick of item 0 is answered with GameOver.
            Start("CubsAndJoeysSuperFreeSpins", "{\"info\":{\"roundId\":0},\"items\":[],\"combinations\":[{\"combinationId\":1,\"features\":[]," +
                "\"rewards\":[{\"type\":\"FREE_SPINS\",\"info\":{\"fsmode\":2,\"amount\":12,\"totalBetValue\":5000}}]}]}",
                (0, GameOver));
            // The popup must show the 12 spins before start is tapped.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("free_spins_txt")) == "12", 10000);

            Tap("btn_start");
            FeatureLogin.WaitUntil(() => _ended.Count == 1, 10000);
            var reward = (BonusFreeSpinsRewardDataDto)_rewards.Single(r => r.Name == "BonusGameFreeSpinsGiven").Data;
            Assert.Equal((12, 2, 5000d), (reward.FreeSpins, reward.FreeSpinMode, reward.TotalBetValue));
            // The pick of item 0 is sent exactly once.
            Assert.Single(_server.RequestsTo("bonusgame/game/g-1/0"));
        }

        [Fact]
        public void HappyPawsSuperFreeSpinsPopupShowsTheRoundAndGrantsItsSpinsOnStart()
        {
            // With no total bet sent, the total is the line bet times the fifty lines.
            Start(BRITEVEX.HappyPawsSuperFsBonus.Registration.HappyPawsSuperFsBonusModule.BonusType,
                "{\"info\":{},\"items\":[],\"combinations\":[{\"combinationId\":1,\"features\":[]," +
                "\"rewards\":[{\"type\":\"FREE_SPINS\",\"info\":{\"fsmode\":3,\"amount\":8,\"betValue\":0.2}}]}]}",
                (0, GameOver));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("free_spins_txt")) == "8", 10000);
            // page_txt shows the free-spins mode 3 from the preview.
            Assert.Equal("3", _app.Host.Run(() => TextOf("page_txt")));

            Tap("btn_start");
            FeatureLogin.WaitUntil(() => _ended.Count == 1, 10000);
            var reward = (BonusFreeSpinsRewardDataDto)_rewards.Single(r => r.Name == "BonusGameFreeSpinsGiven").Data;
            // With no total bet sent, 0.2 × 50 lines = 10; the reward replaces free spins.
            Assert.Equal((8, 3, 10d, BonusFreeSpinsRewardDataTypes.ReplaceFreeSpins),
                (reward.FreeSpins, reward.FreeSpinMode, reward.TotalBetValue, reward.BonusFsRewardType));
        }

        [Fact]
        public void SweetToothCoinGrabShowsTheRepeatWinAndGrantsTheRespinsOnBackToGame()
        {
            // The preview marks the last coin grab with a chip value of 2500 and pays 3 respins
            // with a total bet of 100.
            Start("SweetToothFactoryCoinGrab", "{\"info\":{\"lastCoinGrab\":true,\"chipValue\":2500},\"items\":[],\"combinations\":[{\"combinationId\":1," +
                "\"features\":[],\"rewards\":[{\"type\":\"RESPINS\",\"info\":{\"amount\":3,\"totalBetValue\":100}}]}]}",
                (0, GameOver));
            // The main control's state machine must reach show1 before the repeat win is read.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Lobby().BfSearch<ControlNode>("main")?.StateMachine.ActiveState?.Id) == "show1", 10000);
            // The chip value of 2500 is shown shortened to 2.5K.
            Assert.Equal("2.5K", _app.Host.Run(() => TextOf("txt_repeatWin")));

            Tap("btn_backToGame");
            FeatureLogin.WaitUntil(() => _ended.Count == 1, 10000);
            var respins = (BonusRespinsRewardDataDto)_rewards.Single(r => r.Name == "BonusGameRespinsGiven").Data;
            // Total and current respins are both 3, and the single combination amount is the chip
            // value 2500.
            Assert.Equal((3, 3, 2500d), (respins.Total, respins.Current, respins.ExternalGameCombinationAmounts.Single()));
        }

        [Fact]
        public void HappyPawsWheelStopsOnTheServersSectorHidesTheOthersAndUpdatesTheCurrency()
        {
            // Seven sectors, sector i paying (i + 1) × 10 pet coins; only sector 6 is win-all.
            var sectors = string.Join(",", Enumerable.Range(0, 7).Select(i =>
                $"{{\"combinationId\":{i},\"features\":[],\"info\":{{\"isWinAll\":{(i == 6).ToString().ToLowerInvariant()}}},\"rewards\":[{{\"type\":\"PET_COINS\",\"info\":{{\"amount\":{(i + 1) * 10}}}}}]}}"));
            // The answer to item 0 selects item 3, so the server picks sector 3.
            Start("HappyPawsWheel", "{\"info\":{},\"items\":[],\"combinations\":[" + sectors + "]}",
                (0, "{\"gameOver\":true,\"selectedItems\":[{\"itemId\":3}],\"combinations\":[]}"));
            // Sector 3's label reads (3 + 1) × 10 = 40.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("funPoint_3")) == "40", 10000);

            // The test taps item_0; the answer decides where the wheel stops.
            Tap("item_0");
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Lobby().BfSearch<ControlNode>("win_sector")?.StateMachine.ActiveState?.Id) == "win", 10000);
            // Every sector but the won one, 3, must end in hide; any other state is mapped to null
            // so the arrays compare.
            Assert.Equal(new[] { "hide", "hide", "hide", null, "hide", "hide", "hide" },
                _app.Host.Run(() => Enumerable.Range(0, 7).Select(i => Lobby().BfSearch<ControlNode>("sector_" + i)?.StateMachine.ActiveState?.Id)
                    .Select(state => state == "hide" ? state : null).ToArray()));
            FeatureLogin.WaitUntil(() => _ended.Count == 1, 10000);
            // The pet coins arrive as a second currency update.
            Assert.Contains(_rewards, r => r.Name == "SecondCurrencyUpdated");
        }

        [Fact]
        public void CubsAndJoeysWheelSpinsToTheServersSectorAndCountsTheBalanceUpToItsPrize()
        {
            // Seven sectors paying 1 to 7 coins; the answer selects item 2, which pays 2 + 1 = 3.
            Start("CubsAndJoeysWheel", "{\"info\":{},\"items\":[],\"combinations\":[" + Sectors(7, i => i + 1) + "]}",
                (0, "{\"gameOver\":true,\"selectedItems\":[{\"itemId\":2}],\"combinations\":[]}"));

            Tap("item_0");
            // The wheel turns for its set time before it stops on the sector.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("currency_txt")) == "3", 25000);
            FeatureLogin.WaitUntil(() => _ended.Count == 1, 10000);
            Assert.Contains(_rewards, r => r.Name == "SecondCurrencyUpdated");
        }

        [Fact]
        public void SuperBucksChoiceGrantsTheChosenFreeSpinMode()
        {
            // Three free-spin modes, 5 × 3, 10 × 2 and 20 × 1; the pick of mode 1 ends the game
            // with mode 1 selected.
            Start("SuperBucksFreeSpinMode", "{\"roundId\":0,\"freeSpinModes\":[{\"id\":0,\"amount\":5,\"multiplier\":3}," +
                "{\"id\":1,\"amount\":10,\"multiplier\":2},{\"id\":2,\"amount\":20,\"multiplier\":1}]}",
                (1, "{\"gameOver\":true,\"roundId\":1,\"selectedItemId\":1}"));
            // amount_1 is mode 1's amount of 10.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("amount_1")) == "10", 10000);

            TapItem("game", "item_1", 1);
            FeatureLogin.WaitUntil(() => _ended.Count == 1, 10000);
            var reward = (BonusFreeSpinsRewardDataDto)_rewards.Single(r => r.Name == "BonusGameFreeSpinsGiven").Data;
            // The reward is mode 1's amount and multiplier.
            Assert.Equal((10, 2), (reward.FreeSpins, reward.Multiplier));
        }

        [Fact]
        public void ChosenFeatureIsShownOnThePickedItemAndItsFreeSpinsGranted()
        {
            // Two previewed features; the service completes the free-spins one (sku 102) for the pick.
            var preview = "{\"info\":{},\"items\":[],\"combinations\":[" +
                "{\"combinationId\":0,\"features\":[],\"rewards\":[{\"type\":\"SKU\",\"value\":102,\"info\":{\"amount\":10}}]}," +
                "{\"combinationId\":1,\"features\":[],\"rewards\":[{\"type\":\"SKU\",\"value\":198,\"info\":{\"amount\":3}}]}]}";
            // The pick of item 1 completes combination 0 (SKU 102) with 10 free spins in mode 2
            // and a total bet of 300.
            Start("CashSquadMoneyCase", preview, (1, "{\"gameOver\":true,\"selectedItems\":[{\"itemId\":1}],\"combinations\":[" +
                "{\"combinationId\":0,\"complete\":true,\"features\":[],\"rewards\":[{\"type\":\"SKU\",\"value\":102,\"info\":{\"freeSpinAmount\":10,\"fsMode\":2,\"totalBetValue\":300}}]}]}"));

            TapItem("game", "item_1", 1);
            // The chosen feature's spins show on the picked item's own text, txt_freeSpins_1.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("txt_freeSpins_1")) == "10", 10000);
            FeatureLogin.WaitUntil(() => _ended.Count == 1, 10000);
            var reward = (BonusFreeSpinsRewardDataDto)_rewards.Single(r => r.Name == "BonusGameFreeSpinsGiven").Data;
            Assert.Equal((10, 2, 300d), (reward.FreeSpins, reward.FreeSpinMode, reward.TotalBetValue));
        }

        [Fact]
        public void ChosenRespinsAfterTheStartPopupAreGrantedWithTheirWins()
        {
            // The Venice game opens on its start popup; the service completes the respins feature (sku 198) for the pick.
            var preview = "{\"info\":{},\"items\":[],\"combinations\":[" +
                "{\"combinationId\":0,\"features\":[],\"rewards\":[{\"type\":\"SKU\",\"value\":198,\"info\":{\"amount\":3}}]}," +
                "{\"combinationId\":1,\"features\":[],\"rewards\":[{\"type\":\"SKU\",\"value\":102,\"info\":{\"amount\":10}}]}]}";
            // The pick of item 0 completes combination 0 (SKU 198) with 3 respins in mode 1 and
            // win amounts of 500 and 700.
            Start("VeniceJackpotRush", preview, (0, "{\"gameOver\":true,\"selectedItems\":[{\"itemId\":0}],\"combinations\":[" +
                "{\"combinationId\":0,\"complete\":true,\"features\":[],\"rewards\":[{\"type\":\"SKU\",\"value\":198,\"info\":{\"amount\":3,\"respinMode\":1,\"combinationsWinAmounts\":[500,700]}}]}]}"));

            // The start popup's close, then the item.
            FeatureLogin.WaitUntil(() =>
            {
                // Each poll taps close and the item again, since either may not be present or
                // listening yet; polling stops once the pick of item 0 is logged.
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_close")?.Tap());
                _app.Host.Run(() => Lobby().BfSearch<ContainerNode>("game")?.BfSearch<WidgetNode>("item_0")?.Tap());
                return _server.RequestsTo("bonusgame/game/g-1/0").Count > 0;
            }, 10000);
            FeatureLogin.WaitUntil(() => _ended.Count == 1, 10000);
            var respins = (BonusRespinsRewardDataDto)_rewards.Single(r => r.Name == "BonusGameRespinsGiven").Data;
            // The combination win amount is 500, the first of the two sent.
            Assert.Equal((3, 1, 500d), (respins.Total, respins.RespinMode, respins.CombinationsWinAmount));
            // The other previewed feature, the free spins, is never granted.
            Assert.DoesNotContain(_rewards, r => r.Name == "BonusGameFreeSpinsGiven");
        }

        [Fact]
        public void FreeSpinsWheelSpinsBothWheelsAndGrantsTheWonSpinsOnItsActiveFields()
        {
            // Outer sectors 0-7 and inner sectors 8-15, each inner sector a feature paying free spins (goods) on fields.
            var items = string.Join(",", Enumerable.Range(0, 16).Select(i => $"{{\"itemId\":{i},\"info\":{{\"feature\":{(i < 8 ? 0 : i - 7)}}}}}"));
            // Combination f pays f × 5 free spins (goods) in mode 1 on fields 1 and 3; only
            // combination 3 is complete.
            var combinations = string.Join(",", Enumerable.Range(1, 8).Select(f =>
                $"{{\"combinationId\":{f},\"complete\":{(f == 3).ToString().ToLowerInvariant()},\"features\":[{{\"id\":{f}}}],\"rewards\":[{{\"type\":\"GOODS\",\"info\":{{\"amount\":{f * 5},\"fsMode\":1,\"activeZones\":\"1,3\"}}}}]}}"));
            // Items 0-7 have feature 0 and item i from 8 up has feature i - 7, so inner item 10 is
            // feature 3, the complete combination, paying 3 × 5 = 15 spins.
            Start("RapidChiliWheel", "{\"info\":{\"roundId\":0},\"items\":[" + items + "],\"combinations\":[" + combinations + "]}",
                (0, "{\"roundId\":0,\"gameOver\":true,\"selectedItems\":[{\"itemId\":5},{\"itemId\":10}],\"combinations\":[" + combinations + "]}"));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("txt_freeSpins")) == "5", 10000);

            Tap("btn_start");
            FeatureLogin.WaitUntil(() => _ended.Count == 1, 30000);
            var reward = (BonusFreeSpinsRewardDataDto)_rewards.Single(r => r.Name == "BonusGameFreeSpinsGiven").Data;
            Assert.Equal((15, 1), (reward.FreeSpins, reward.FreeSpinMode));
            // The game fields come from activeZones "1,3".
            Assert.Equal(new[] { 1, 3 }, reward.GameFields);
        }

        [Fact]
        public void FreeSpinsWheelGoesOnToItsSecondRoundAndGrantsTheSpinsOfAWinWithoutFields()
        {
            // As above, but round 0 goes on, and round 1's win (inner item 17) has no active fields.
            var items = string.Join(",", Enumerable.Range(0, 16).Select(i => $"{{\"itemId\":{i},\"info\":{{\"feature\":{(i < 8 ? 0 : i - 7)}}}}}"));
            var combinations = string.Join(",", Enumerable.Range(1, 8).Select(f =>
                $"{{\"combinationId\":{f},\"complete\":{(f == 3).ToString().ToLowerInvariant()},\"features\":[{{\"id\":{f}}}],\"rewards\":[{{\"type\":\"GOODS\",\"info\":{{\"amount\":{f * 5},\"fsMode\":1}}}}]}}"));
            // Queued ahead of the stored answer: round 0 of the first pick does not end the game.
            // The test then waits for a second request to the same route, which gets the stored
            // round 1 answer.
            _server.Enqueue("bonusgame/game/g-1/0", 200, "{\"roundId\":0,\"gameOver\":false,\"selectedItems\":[{\"itemId\":5},{\"itemId\":10}],\"combinations\":[" + combinations + "]}");
            Start("RapidChiliWheel", "{\"info\":{\"roundId\":0},\"items\":[" + items + "],\"combinations\":[" + combinations + "]}",
                (0, "{\"roundId\":1,\"gameOver\":true,\"selectedItems\":[{\"itemId\":17}],\"combinations\":[" + combinations + "]}"));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("txt_freeSpins")) == "5", 10000);

            Tap("btn_start");
            FeatureLogin.WaitUntil(() =>
            {
                // Each poll taps start again until the second round's pick is logged.
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_start")?.Tap());
                return _server.RequestsTo("bonusgame/game/g-1/0").Count == 2;
            }, 30000);
            // Only the reward is awaited in this case; the end event is not.
            FeatureLogin.WaitUntil(() => _rewards.Any(r => r.Name == "BonusGameFreeSpinsGiven"), 30000);
            var reward = (BonusFreeSpinsRewardDataDto)_rewards.Single(r => r.Name == "BonusGameFreeSpinsGiven").Data;
            Assert.Equal((15, 1), (reward.FreeSpins, reward.FreeSpinMode));
        }

        [Fact]
        public void Wolf3WheelShowsTheWildOfTheOuterSectorWonBeforeGrantingTheSpins()
        {
            // As the free-spins wheel above, with the outer wheel's win shown: outer sector 5 won with inner sector 10.
            var items = string.Join(",", Enumerable.Range(0, 16).Select(i => $"{{\"itemId\":{i},\"info\":{{\"feature\":{(i < 8 ? 0 : i - 7)}}}}}"));
            var combinations = string.Join(",", Enumerable.Range(1, 8).Select(f =>
                $"{{\"combinationId\":{f},\"complete\":{(f == 3).ToString().ToLowerInvariant()},\"features\":[{{\"id\":{f}}}],\"rewards\":[{{\"type\":\"GOODS\",\"info\":{{\"amount\":{f * 5},\"fsMode\":1}}}}]}}"));
            Start("BigBadWolf3Wheel", "{\"info\":{\"roundId\":0},\"items\":[" + items + "],\"combinations\":[" + combinations + "]}",
                (0, "{\"roundId\":0,\"gameOver\":true,\"selectedItems\":[{\"itemId\":5},{\"itemId\":10}],\"combinations\":[" + combinations + "]}"));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("txt_freeSpins")) == "5", 10000);

            Tap("btn_start");
            // The won outer sector 5 shows its wild while _rewards is still empty, so the wild
            // comes before any reward.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Lobby().BfSearch<ControlNode>("wheel_wild_5")?.StateMachine.ActiveState?.Id) == "show", 10000);
            Assert.Empty(_rewards);
            FeatureLogin.WaitUntil(() => _ended.Count == 1, 30000);
            var reward = (BonusFreeSpinsRewardDataDto)_rewards.Single(r => r.Name == "BonusGameFreeSpinsGiven").Data;
            Assert.Equal((15, 1), (reward.FreeSpins, reward.FreeSpinMode));
        }

        [Fact]
        public void StoryMajorBonusSpinsItsWheelsPerTheServersRoundAndGrantsTheReward()
        {
            // Outer sectors 0-7 pay spins (features 1-8), inner sectors 8-15 a free-spins mode (features 9-16).
            var items = string.Join(",", Enumerable.Range(0, 16).Select(i => $"{{\"itemId\":{i},\"info\":{{\"feature\":{i + 1}}}}}"));
            // Features 1-8 pay f × 5 spins; features 9-16 give free-spins mode f - 8 with a total
            // bet of 200; the listed ids are marked complete.
            string Combinations(params int[] complete) => string.Join(",", Enumerable.Range(1, 16).Select(f =>
                $"{{\"combinationId\":{f},\"complete\":{complete.Contains(f).ToString().ToLowerInvariant()},\"features\":[{{\"id\":{f}}}],\"rewards\":[{{\"type\":\"GOODS\",\"info\":" +
                (f <= 8 ? $"{{\"amount\":{f * 5}}}" : $"{{\"fsMode\":{f - 8},\"totalBetValue\":200}}") + "}]}"));
            // Item i has feature i + 1, so items 2 and 12 are features 3 and 13: 3 × 5 = 15 spins
            // in mode 13 - 8 = 5.
            Start("GetMeAStoryRoyalSpins", "{\"info\":{\"roundId\":0},\"items\":[" + items + "],\"combinations\":[" + Combinations() + "]}",
                (0, "{\"roundId\":0,\"gameOver\":true,\"selectedItems\":[{\"itemId\":2},{\"itemId\":12}],\"combinations\":[" + Combinations(3, 13) + "]}"));

            Tap("btn_start");
            FeatureLogin.WaitUntil(() => _ended.Count == 1, 30000);
            var reward = (BonusFreeSpinsRewardDataDto)_rewards.Single(r => r.Name == "BonusGameFreeSpinsGiven").Data;
            Assert.Equal((15, 5, 200d), (reward.FreeSpins, reward.FreeSpinMode, reward.TotalBetValue));
        }

        [Fact]
        public void StoryMajorBonusLabelsEveryOuterSectorWhenAnInnerSectorHasNoFreeSpinsMode()
        {
            // As above, with inner sector 8 (feature 9) paying free-spins mode 0, so the inner wheel has one label fewer.
            var items = string.Join(",", Enumerable.Range(0, 16).Select(i => $"{{\"itemId\":{i},\"info\":{{\"feature\":{i + 1}}}}}"));
            // Outer feature f pays f spins; inner feature f gives mode f - 9, so feature 9 gives
            // mode 0; nothing is complete.
            var combinations = string.Join(",", Enumerable.Range(1, 16).Select(f =>
                $"{{\"combinationId\":{f},\"complete\":false,\"features\":[{{\"id\":{f}}}],\"rewards\":[{{\"type\":\"GOODS\",\"info\":" +
                (f <= 8 ? $"{{\"amount\":{f}}}" : $"{{\"fsMode\":{f - 9},\"totalBetValue\":200}}") + "}]}"));
            // No pick answers: only the preview is played.
            Start("GetMeAStoryRoyalSpins", "{\"info\":{\"roundId\":0},\"items\":[" + items + "],\"combinations\":[" + combinations + "]}");

            // The start button is enabled once the preview has played. The last outer sector pays 8 spins, shown capped
            // at the 4 game fields.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_start")?.Disabled == false), 10000);
            Assert.Equal("4", _app.Host.Run(() => TextOf("wheel_anim_7")));
            // wheel_anim_2 is feature 3, paying 3 spins, which is under the cap and shown as sent.
            Assert.Equal("3", _app.Host.Run(() => TextOf("wheel_anim_2")));
        }

        [Fact]
        public void TwoWheelBonusStopsItsWheelsOnTheServersSectorsAndGrantsTheRewardFromItsEndPopup()
        {
            // Sectors 0-7 on one wheel (group 0, spins) and 8-15 on the other (group 1, free-spins modes).
            var items = string.Join(",", Enumerable.Range(0, 16).Select(i => $"{{\"itemId\":{i},\"info\":{{\"feature\":{i + 1},\"groupId\":{i / 8}}}}}"));
            // Features 1-8 pay f × 2 spins; features 9-16 give mode f - 8 with a total bet of 100.
            string Combinations(params int[] complete) => string.Join(",", Enumerable.Range(1, 16).Select(f =>
                $"{{\"combinationId\":{f},\"complete\":{complete.Contains(f).ToString().ToLowerInvariant()},\"features\":[{{\"id\":{f}}}],\"rewards\":[{{\"type\":\"GOODS\",\"info\":" +
                (f <= 8 ? $"{{\"amount\":{f * 2}}}" : $"{{\"fsMode\":{f - 8},\"totalBetValue\":100}}") + "}]}"));
            // Item 4 is feature 5, paying 5 × 2 = 10 spins; item 11 is feature 12, giving mode 12
            // - 8 = 4 with a total bet of 100.
            Start("HighLifeMysteryWheel0", "{\"info\":{\"roundId\":0},\"items\":[" + items + "],\"combinations\":[" + Combinations() + "]}",
                (0, "{\"gameOver\":true,\"selectedItems\":[{\"itemId\":4,\"info\":{\"feature\":5,\"groupId\":0,\"selected\":true}}," +
                    "{\"itemId\":11,\"info\":{\"feature\":12,\"groupId\":1,\"selected\":true}}],\"combinations\":[" + Combinations(5, 12) + "]}"));

            Tap("btn_start");
            FeatureLogin.WaitUntil(() =>
            {
                // The end popup's back-to-game button is tapped on every poll until the end event
                // is recorded.
                _app.Host.Run(() => Lobby().BfSearch<ButtonNode>("btn_backToGame")?.Tap());
                return _ended.Count == 1;
            }, 30000);
            var reward = (BonusFreeSpinsRewardDataDto)_rewards.Single(r => r.Name == "BonusGameFreeSpinsGiven").Data;
            Assert.Equal((10, 4, 100d), (reward.FreeSpins, reward.FreeSpinMode, reward.TotalBetValue));
        }

        [Fact]
        public void NotreDameWheelSpinPaysTheAverageBetTimesTheWonMultiplier()
        {
            // Eight sectors, sector i multiplying the average bet (100) by i + 1; one spin left.
            var items = string.Join(",", Enumerable.Range(0, 8).Select(i => $"{{\"itemId\":{i},\"info\":{{\"feature\":{i + 1}}}}}"));
            // Item i has feature i + 1; combination f has a COINS_MULTIPLIER of f.
            var combinations = string.Join(",", Enumerable.Range(1, 8).Select(f =>
                $"{{\"combinationId\":{f},\"features\":[{{\"id\":{f}}}],\"info\":{{\"featureId\":{f}}},\"rewards\":[{{\"type\":\"COINS_MULTIPLIER\",\"value\":{f}}}]}}"));
            // The seed of 100 is the average bet; the answer selects item 3, feature 4, multiplier
            // × 4.
            Start("NotreDame", "{\"info\":{\"seed\":100,\"roundId\":0,\"picksLeft\":1},\"items\":[" + items + "],\"combinations\":[" + combinations + "]}",
                (0, "{\"gameOver\":true,\"info\":{\"picksLeft\":0},\"selectedItems\":[{\"itemId\":3,\"info\":{\"selected\":true}}],\"combinations\":[]}"));

            // The start popup's button, then the spin.
            FeatureLogin.WaitUntil(() =>
            {
                // Each poll taps start and then item_0 until the pick is logged.
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_start")?.Tap());
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("item_0")?.Tap());
                return _server.RequestsTo("bonusgame/game/g-1/0").Count > 0;
            }, 10000);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<ButtonNode>("btn_backToGame")?.Tap());
                return _ended.Count == 1;
            }, 30000);
            var prize = (BonusGameWinDataDto)_rewards.Single(r => r.Name == "BonusGameFinishedWithPrize").Data;
            // 100 × 4 = 400.
            Assert.Equal(400d, prize.WinAmount);
        }

        [Fact]
        public void NotreDameSectorOfAnExtraSpinGivesASecondSpinWhoseMultiplierAddsToTheFirst()
        {
            // The wheel above; sector 2 (x3) also gives one extra spin. The first spin stops there, the second on sector 3 (x4).
            var items = string.Join(",", Enumerable.Range(0, 8).Select(i => $"{{\"itemId\":{i},\"info\":{{\"feature\":{i + 1}}}}}"));
            // Only feature 3 also gives one EXTRA_PICKS.
            var combinations = string.Join(",", Enumerable.Range(1, 8).Select(f =>
                $"{{\"combinationId\":{f},\"features\":[{{\"id\":{f}}}],\"info\":{{\"featureId\":{f}}},\"rewards\":[{{\"type\":\"COINS_MULTIPLIER\",\"value\":{f}}}" +
                (f == 3 ? ",{\"type\":\"EXTRA_PICKS\",\"value\":1}" : "") + "]}"));
            // Queued first answer: item 2 (feature 3, × 3 and the extra spin), not over. The
            // stored answer, served for the second request, selects item 3 (× 4).
            _server.Enqueue("bonusgame/game/g-1/0", 200, "{\"gameOver\":false,\"info\":{\"picksLeft\":1},\"selectedItems\":[{\"itemId\":2,\"info\":{\"selected\":true}}],\"combinations\":[]}");
            Start("NotreDame", "{\"info\":{\"seed\":100,\"roundId\":0,\"picksLeft\":1},\"items\":[" + items + "],\"combinations\":[" + combinations + "]}",
                (0, "{\"gameOver\":true,\"info\":{\"picksLeft\":0},\"selectedItems\":[{\"itemId\":3,\"info\":{\"selected\":true}}],\"combinations\":[]}"));

            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_start")?.Tap());
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("item_0")?.Tap());
                return _server.RequestsTo("bonusgame/game/g-1/0").Count > 0;
            }, 10000);
            // The extra spin is added to the spins left, which play their animation; the second spin follows.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Lobby().BfSearch<AbstractNode>("spins_left")?.StateMachine.ActiveState?.Id == "play"), 30000);
            // One spin is left after the extra spin is added.
            Assert.Equal("1", _app.Host.Run(() => TextOf("txt_spinsLeft")));
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("item_0")?.Tap());
                // The second spin's pick goes to the same route, so the count reaches 2.
                return _server.RequestsTo("bonusgame/game/g-1/0").Count == 2;
            }, 30000);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<ButtonNode>("btn_backToGame")?.Tap());
                return _ended.Count == 1;
            }, 30000);
            var prize = (BonusGameWinDataDto)_rewards.Single(r => r.Name == "BonusGameFinishedWithPrize").Data;
            // The multipliers add: 100 × (3 + 4) = 700.
            Assert.Equal(700d, prize.WinAmount);
        }

        [Fact]
        public void MilestonePickTurnsThePickedItemsIconIntoAWild()
        {
            // Three items of the first milestone's step; the one picked (1) replaces icon 5 with the wild (0).
            var items = string.Join(",", Enumerable.Range(0, 3).Select(i => $"{{\"itemId\":{i},\"info\":{{\"feature\":{i + 1},\"selected\":{(i == 1).ToString().ToLowerInvariant()}}}}}"));
            // The game info passes milestone 0 with 2 items collected; the preview has every item
            // unselected (the Replace clears item 1's flag), and the pick of item 1 completes
            // combination 2, replacing icon 5 with 0.
            Start("CalaveraMilestone", "{\"milestone\":0,\"collectedItems\":2}",
                "{\"info\":{\"picksLeft\":1},\"items\":[" + items.Replace("\"selected\":true", "\"selected\":false") + "],\"combinations\":[]}",
                (1, "{\"gameOver\":true,\"info\":{\"picksLeft\":0},\"selectedItems\":[" + items + "],\"combinations\":[" +
                    "{\"combinationId\":2,\"complete\":true,\"features\":[{\"id\":2}],\"info\":{\"from\":5,\"to\":0}}]}"));

            // step_0_item_1 is found below the game node, as the scene file lists it.
            TapItem("game", "step_0_item_1", 1);
            FeatureLogin.WaitUntil(() => _ended.Count == 1, 15000);
            var replaced = (Dictionary<int, int>)_rewards.Single(r => r.Name == "BonusGameInfo").Data;
            // The BonusGameInfo payload maps each replaced icon to its wild, from the
            // combination's from and to.
            Assert.Equal(new Dictionary<int, int> { [5] = 0 }, replaced);
        }

        [Fact]
        public void WildRaceMilestoneShowsTheCollectedWildsAndItsPickTurnsTheIconIntoAWild()
        {
            // The wild race's own builder on the milestone's data: the wilds collected shown, item 2 replacing icon 7.
            var items = string.Join(",", Enumerable.Range(0, 3).Select(i => $"{{\"itemId\":{i},\"info\":{{\"feature\":{i + 1},\"selected\":{(i == 2).ToString().ToLowerInvariant()}}}}}"));
            // As above, with 4 items collected and the pick of item 2 completing combination 3,
            // which replaces icon 7 with 0.
            Start("WildRaceMilestone", "{\"milestone\":0,\"collectedItems\":4}",
                "{\"info\":{\"picksLeft\":1},\"items\":[" + items.Replace("\"selected\":true", "\"selected\":false") + "],\"combinations\":[]}",
                (2, "{\"gameOver\":true,\"info\":{\"picksLeft\":0},\"selectedItems\":[" + items + "],\"combinations\":[" +
                    "{\"combinationId\":3,\"complete\":true,\"features\":[{\"id\":3}],\"info\":{\"from\":7,\"to\":0}}]}"));
            // wild_collected shows the collectedItems count of 4 from the game info.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("wild_collected")) == "4", 10000);

            TapItem("game", "step_0_item_2", 2);
            FeatureLogin.WaitUntil(() => _ended.Count == 1, 15000);
            var replaced = (Dictionary<int, int>)_rewards.Single(r => r.Name == "BonusGameInfo").Data;
            Assert.Equal(new Dictionary<int, int> { [7] = 0 }, replaced);
        }

        [Fact]
        public void SydneyCoinTossClimbsToTheServersStairAndPaysTheBetTimesItsMultiplier()
        {
            // Three stairs paying x2, x5 and x10 the bet (100); the toss of heads (item 1) ends on the matched second stair.
            string Stairs(int matched) => string.Join(",", new[] { 2, 5, 10 }.Select((m, i) =>
                $"{{\"combinationId\":{i},\"features\":[{{\"id\":{i},\"matched\":{(i == matched).ToString().ToLowerInvariant()}}}],\"rewards\":[{{\"type\":\"COINS_MULTIPLIER\",\"value\":{m}}}]}}"));
            var items = string.Join(",", Enumerable.Range(0, 3).Select(i => $"{{\"itemId\":{i},\"info\":{{\"selected\":false}}}}"));
            // The seed of 100 is the bet; the pick of item 1 is answered with stair 1 matched,
            // paying × 5.
            Start("Sydney", "{\"info\":{\"roundId\":0,\"seed\":100,\"picksLeft\":3,\"gameRound\":0},\"items\":[" + items + "],\"combinations\":[" + Stairs(-1) + "]}",
                (1, "{\"gameOver\":true,\"info\":{\"picksLeft\":3,\"gameRound\":1},\"selectedItems\":[{\"itemId\":1,\"info\":{\"selected\":true}}],\"combinations\":[" + Stairs(1) + "]}"));

            // The start popup's button, then the heads.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_start")?.Tap());
                _app.Host.Run(() => Lobby().BfSearch<ContainerNode>("main")?.BfSearch<WidgetNode>("item_1")?.Tap());
                // The pick is logged under item 1's route.
                return _server.RequestsTo("bonusgame/game/g-1/1").Count > 0;
            }, 10000);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_backToGame")?.Tap());
                return _ended.Count == 1;
            }, 30000);
            var prize = (BonusGameWinDataDto)_rewards.Single(r => r.Name == "BonusGameFinishedWithPrize").Data;
            // 100 × 5 = 500.
            Assert.Equal(500d, prize.WinAmount);
        }

        [Fact]
        public void LaMuseumJackpotSetPaysTheJackpotTheMachineGaveTheGame()
        {
            // Set 0 is the jackpot (no multiplier of its own), sets 1-3 pay 5, 10 and 15 times the average bet (2).
            var sets = string.Join(",", Enumerable.Range(0, 4).Select(i => $"{{\"combinationId\":{i},\"features\":[],\"info\":{{\"featureId\":{i}}},\"rewards\":[" +
                (i == 0 ? "" : $"{{\"type\":\"COINS_MULTIPLIER\",\"value\":{i * 5}}}") + "]}"));
            // Item i has feature (i + 2) % 4, so the selected item 2 has feature 0, the jackpot
            // set.
            string Items(int selected) => string.Join(",", Enumerable.Range(0, 4).Select(i =>
                $"{{\"itemId\":{i},\"info\":{{\"selected\":{(i == selected).ToString().ToLowerInvariant()},\"feature\":{(i + 2) % 4}}}}}"));
            // The game info carries the machine's jackpot of 5000; the seed of 2 is the average
            // bet.
            Start("LaMuseum", "{\"jackpot\":5000}", "{\"info\":{\"seed\":2},\"items\":[" + Items(-1) + "],\"combinations\":[" + sets + "]}",
                (2, "{\"gameOver\":true,\"info\":{},\"selectedItems\":[" + Items(2) + "],\"combinations\":[" + sets + "]}"));

            // The start popup's button, then the picture.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_start")?.Tap());
                _app.Host.Run(() => Lobby().BfSearch<ContainerNode>("main")?.BfSearch<WidgetNode>("item_2")?.Tap());
                return _server.RequestsTo("bonusgame/game/g-1/2").Count > 0;
            }, 10000);
            FeatureLogin.WaitUntil(() =>
            {
                // The jackpot end popup has its own back-to-game button, btn_backToGame_JP.
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_backToGame_JP")?.Tap());
                return _ended.Count == 1;
            }, 30000);
            var prize = (BonusGameWinDataDto)_rewards.Single(r => r.Name == "BonusGameFinishedWithPrize").Data;
            // The jackpot of 5000 is paid as given, not as a multiple of the bet.
            Assert.Equal(5000d, prize.WinAmount);
        }

        [Fact]
        public void PreciousGemstoneClimbsTheCompletedStairAndPaysItsMultiplierOnce()
        {
            // Five stairs paying 5, 10, ... 25 times the average bet (100); the last pick completes the second.
            string Stairs(int complete) => string.Join(",", Enumerable.Range(0, 5).Select(i => $"{{\"combinationId\":{i},\"complete\":{(i == complete).ToString().ToLowerInvariant()}," +
                $"\"features\":[{{\"id\":{i}}}],\"info\":{{\"featureId\":{i}}},\"rewards\":[{{\"type\":\"COINS_MULTIPLIER\",\"value\":{(i + 1) * 5}}}]}}"));
            // Before the pick every feature is -1; after it item i has feature i % 3, so item 1
            // has feature 1.
            string Items(int selected) => string.Join(",", Enumerable.Range(0, 4).Select(i =>
                $"{{\"itemId\":{i},\"info\":{{\"selected\":{(i == selected).ToString().ToLowerInvariant()},\"feature\":{(selected < 0 ? -1 : i % 3)}}}}}"));
            // Stair 1 is complete: (1 + 1) × 5 = 10 times the bet of 100 is 1000.
            Start("PreciousGemstone", "{\"info\":{\"seed\":100},\"items\":[" + Items(-1) + "],\"combinations\":[" + Stairs(-1) + "]}",
                (1, "{\"gameOver\":true,\"info\":{},\"selectedItems\":[" + Items(1) + "],\"combinations\":[" + Stairs(1) + "]}"));

            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_start")?.Tap());
                _app.Host.Run(() => Lobby().BfSearch<ContainerNode>("main_mc")?.BfSearch<WidgetNode>("item_1")?.Tap());
                return _server.RequestsTo("bonusgame/game/g-1/1").Count > 0;
            }, 10000);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_backToGame")?.Tap());
                return _ended.Count == 1;
            }, 30000);
            var prize = (BonusGameWinDataDto)_rewards.Single(r => r.Name == "BonusGameFinishedWithPrize").Data;
            // 1000 is a single × 10, paid once.
            Assert.Equal(1000d, prize.WinAmount);
        }

        [Fact]
        public void GameFieldPickGrantsTheFreeSpinsOnThePickedFieldWithEachFieldsGoldenIcons()
        {
            // Four fields, field i (feature i) paying 5 + i free spins with golden icon i; the player picks field 2.
            var fields = string.Join(",", Enumerable.Range(0, 4).Select(i => $"{{\"combinationId\":{i},\"features\":[{{\"id\":{i}}}]," +
                $"\"rewards\":[{{\"type\":\"FREE_SPINS_WITH_GOLDEN_ICONS\",\"value\":{5 + i},\"info\":{{\"goldenIcons\":[{i}]}}}}]}}"));
            // Only item 2 is selected, and item i has feature i.
            var items = string.Join(",", Enumerable.Range(0, 4).Select(i =>
                $"{{\"itemId\":{i},\"info\":{{\"selected\":{(i == 2).ToString().ToLowerInvariant()},\"feature\":{i}}}}}"));
            // An empty preview; only the pick of field 2 is answered.
            Start("OpenSesame", "{\"info\":{},\"items\":[],\"combinations\":[]}",
                (2, "{\"gameOver\":true,\"info\":{},\"selectedItems\":[" + items + "],\"combinations\":[" + fields + "]}"));

            TapItem("game", "item_2", 2);
            // The wait is for the field pick event, not for the end.
            FeatureLogin.WaitUntil(() => _rewards.Any(r => r.Name == "BonusGameGameFieldPickGiven"), 30000);
            var spins = (BonusFreeSpinsRewardDataDto)_rewards.Single(r => r.Name == "BonusGameFreeSpinsGiven").Data;
            Assert.Equal((8, 2), (spins.FreeSpins, spins.FreeSpinMode));
            var picked = (BonusGameFieldPickRewardDataDto)_rewards.Single(r => r.Name == "BonusGameGameFieldPickGiven").Data;
            // The field infos number from 1, pay 5 + i spins and carry golden icon i; only the
            // third one, field 2, is active.
            Assert.Equal(new[] { (1, 5, false, 0), (2, 6, false, 1), (3, 7, true, 2), (4, 8, false, 3) },
                picked.BonusGameFieldPickInfos.Select(f => (f.Id, f.Spins, f.IsActive, f.GoldenIcons.Single())).ToArray());
        }

        /// <summary>A wheel's sectors as the service's combinations: sector i pays prize(i).</summary>
        private static string Sectors(int count, Func<int, int> prize) => string.Join(",", Enumerable.Range(0, count).Select(i =>
            $"{{\"combinationId\":{i},\"features\":[],\"info\":{{}},\"rewards\":[{{\"type\":\"COINS\",\"info\":{{\"amount\":{prize(i)}}}}}]}}"));

        /// <summary>
        /// A game-over answer with nothing selected and no combinations.
        /// </summary>
        private const string GameOver = "{\"gameOver\":true,\"selectedItems\":[],\"combinations\":[]}";

        /// <summary>
        /// Stores the service's one open game of the type (g-1) and its preview, answers the picks (item id, answer),
        /// and starts the type's bonus game as a machine's feature does.
        /// </summary>
        private void Start(string type, string preview, params (int Item, string Answer)[] picks) => Start(type, "{}", preview, picks);

        /// <summary>As above, the service's open game carrying the game's own info (what the machine tells the game).</summary>
        private void Start(string type, string gameInfo, string preview, params (int Item, string Answer)[] picks)
        {
            // The open game list for the type, always with the one game g-1 and the given info.
            _server.Store("bonusgame/games/" + type, "{\"games\":[{\"gameId\":\"g-1\",\"type\":\"" + type + "\",\"info\":" + gameInfo + "}]}");
            _server.Store("bonusgame/game/g-1", preview);
            // Each pick is answered on the route of its item id.
            foreach (var pick in picks)
                _server.Store("bonusgame/game/g-1/" + pick.Item, pick.Answer);
            var bus = _session.Resolve<IEventBusService>();
            // Published on the session's bus with an empty string, 0, the type and launch mode
            // Mfe.
            _app.Host.Run(() => bus.Publish("BRITEVEX.BonusGame", "StartBonusGame", new BonusGameData(string.Empty, 0, type, BonusLaunchModes.Mfe)));
        }

        /// <summary>Taps the named button once it is shown and can be tapped.</summary>
        private void Tap(string id) => FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
        {
            var button = Lobby().BfSearch<WidgetNode>(id);
            // A button that is missing or disabled counts as not ready yet; the poll waits up to
            // 10 seconds.
            if (button == null || button.Disabled)
                return false;
            button.Tap();
            return true;
        }), 10000);

        /// <summary>Taps the named item below the parent (as a player does while the game is not yet listening) until the game sends the pick.</summary>
        private void TapItem(string parent, string id, int pickedItem) => FeatureLogin.WaitUntil(() =>
        {
            // The null-conditional chain skips the tap while either node is missing.
            _app.Host.Run(() => Lobby().BfSearch<ContainerNode>(parent)?.BfSearch<WidgetNode>(id)?.Tap());
            return _server.RequestsTo("bonusgame/game/g-1/" + pickedItem).Count > 0;
        }, 10000);

        private string TextOf(string id)
        {
            var node = Lobby().BfSearch<AbstractNode>(id);
            // Returns the node's own text if it is a BitmapTextNode, or else the first
            // BitmapTextNode below it; null when neither exists.
            return node == null ? null : (node as BitmapTextNode ?? node.FindByType<BitmapTextNode>().FirstOrDefault())?.Text;
        }

        /// <summary>
        /// Bonus games are searched for from the observable view context's view.
        /// </summary>
        private ContainerNode Lobby() => _app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext.View;

        public void Dispose()
        {
            // Subscriptions go first so that no event reaches the lists during teardown; then the
            // session is released on the host, then the app and the server.
            _subscriptions.ForEach(s => s.Dispose());
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // Any IOException from removing the directory is ignored, including the
            // DirectoryNotFoundException thrown when the directory is missing.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
