/*
 * Tests the clan mascot feature end to end in a started app whose session has the mascot, tutorial
 * and clans features enabled. Each test stores the mascot, challenge, asset, tutorial and payment
 * responses it needs on the local server. It then drives the app through its event bus:
 * GetMascotStatus requests, InitAndRunMascot followed by repeated UpdateMascotHolder messages,
 * wall messages, and server pushes. Afterwards it polls the lobby's node tree for the views it
 * expects, taps their buttons, and counts the server requests they cause. AskStatus and RunMascot
 * hold the shared request pattern. StoreChallenge and StoreWonHat build clan-7's mascot and its
 * challenge ch-9. Every app interaction runs on the host through Host.Run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Clans.Arena.Navigation.View;
using BRITEVEX.ClansMascot.Character.ItemList.View;
using BRITEVEX.ClansMascot.Character.Tutorial.View;
using BRITEVEX.ClansMascot.Character.View;
using BRITEVEX.ClansMascot.Common.View;
using BRITEVEX.ClansMascot.Character.Tutorial.ByeTutorial.View;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API;
using DynamicConfig;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using EventBus.Request.Exceptions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.GameState;
using SF.Common.View.Communication;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 041's clan mascot in the started program, for a player whose features have it: the clans feature asks
    /// "BRITEVEX.ClansMascot"/"GetMascotStatus" for a clan's mascot state, which the mascot reads from the clan's mascot
    /// (the mascot server), its challenge (the clan challenges server) and its intro tutorial (the tutorial service).
    /// </summary>
    [Collection("App")]
    public sealed class ClansMascotTests : IDisposable
    {
        /// <summary>
        /// A unique temporary directory for each test instance, used as the app's content root.
        /// Tests write the mascot's scene files into it, and Dispose deletes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "clans-mascot-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public ClansMascotTests()
        {
            // Both variables are set before the app starts so the started app sees this test's
            // content root and server.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // Points the clans art config at the asset id "clans-art". The arena test stores an
            // asset under that id with the clan navigation bar.
            _app.Resolve<DynamicConfigStore>().Set("clans:logo_assets_id", "clans-art");
            // By default no tutorial is available. Tests that need one store their own list, which
            // replaces this one.
            _server.Store("tutorials", "{\"available\":[]}");
            // "m-assets" is the asset id that the stored mascot names in its assetId.
            _server.Store("assets", "[{\"id\":\"m-assets\",\"data\":[{\"name\":\"HeaderProgressHeadline\",\"type\":1,\"data\":\"Dress up the mascot\"}]}]");
            _server.Store("bundles", "[{\"id\":\"b-1\",\"name\":\"Hat\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":5000}}]}]");
            // The login enables the mascot, its client AB test, tutorials and clans, and passes
            // the mascot's feature string as the last argument.
            _session = FeatureLogin.LogIn(_app, _server, BRITEVEX.Contracts.Session.LoginMode.Standalone,
                new[] { GameFeature.ClanMascot, GameFeature.ClanMascotAbTest_AB_Client, GameFeature.FtrTutorial, GameFeature.Clans }, GameFeatureString.ClanMascot).GetAwaiter().GetResult();
        }

        [Fact]
        public void ReportsARunningChallengeAsInProgress()
        {
            // The timing fragment is spliced into ch-9's JSON. Here the challenge ends in an hour
            // at progress 20 of 50.
            StoreChallenge("\"challengeEndsInMillis\":3600000,\"goal\":50,\"progress\":20");

            // Each ask uses its own cache token, while the two-clan test deliberately reuses one.
            var status = AskStatus("token-1");

            // No tutorial is available, so the running mascot is not offered to previewing clans.
            Assert.Equal(("2_Progress", false), (status.ChallengeState, status.IsAvailableForPreviewClans));
        }

        [Fact]
        public void ReportsAChallengeNotStartedYetAsBeforeStart()
        {
            StoreChallenge("\"challengeStartsInMillis\":60000");

            // challengeStartsInMillis 60000 puts the challenge in the future, which reports as
            // "1_BeforeStart".
            Assert.Equal("1_BeforeStart", AskStatus("token-2").ChallengeState);
        }

        [Fact]
        public void ReportsOffWhenTheClanHasNoMascot()
        {
            // No mascot route is stored for clan-7 in this test, and the status comes back as
            // "Off".
            Assert.Equal("Off", AskStatus("token-3").ChallengeState);
        }

        /// <summary>
        /// Two clans' mascots asked for under one cache token each report their own clan's challenge: the second clan's
        /// mascot and challenge are read for it, not taken from the first clan's.
        /// </summary>
        [Fact]
        public void TwoClansAskedUnderOneCacheTokenEachReportTheirOwnChallenge()
        {
            // clan-7 gets a challenge that has not started yet. clan-8 gets its own mascot and a
            // running challenge ch-8 under its own routes.
            StoreChallenge("\"challengeStartsInMillis\":60000");
            _server.Store("clans_mascot/clan/clan-8", "{\"tutorialTypePrefix\":\"mascot_\",\"assetId\":\"m-assets\"," +
                "\"items\":[{\"activeId\":\"hat-1\",\"states\":[{\"id\":\"hat-1\",\"type\":\"Basic\"},{\"id\":\"hat-2\",\"type\":\"Basic\"}]}]," +
                "\"mascotChallenge\":{\"challengeId\":\"ch-8\",\"itemConfigs\":[{\"milestoneId\":1,\"itemId\":\"hat-2\"}]}}");
            _server.Store("clan_challenges/v2/clan/clan-8/challenges/ch-8", "{\"challengeId\":\"ch-8\",\"feature\":\"Mascot\",\"position\":1," +
                "\"challengeEndsInMillis\":3600000,\"goal\":50,\"progress\":20,\"rewards\":[{\"bundleId\":\"b-1\",\"progressPosition\":10,\"rewardId\":\"r-1\",\"milestoneId\":1}]}");

            var first = AskStatus("token-15");
            // Same token as the first ask, but for clan-8.
            var second = AskStatus("token-15", "clan-8");

            Assert.Equal(("1_BeforeStart", "2_Progress"), (first.ChallengeState, second.ChallengeState));
        }

        /// <summary>
        /// With the mascot's intro on its bye step, a running challenge's mascot is offered to previewing clans, and once the
        /// challenge is over the mascot is in its bye-bye state.
        /// </summary>
        [Fact]
        public void ReportsTheByeByeStateAndThePreviewWhenTheIntroIsOnItsByeStep()
        {
            // One step at position 4 is served both as the step list and as the current step.
            var step = "{\"position\":4,\"stepData\":{\"dataType\":\"unknown\"},\"rewards\":[]}";
            // The available tutorial name is the mascot's tutorialTypePrefix "mascot_" followed by
            // "clanLobby".
            _server.Store("tutorials", "{\"available\":[\"mascot_clanLobby\"]}");
            _server.Store("tutorial/steps", "[" + step + "]");
            _server.Store("tutorial/step", step);
            StoreChallenge("\"challengeEndsInMillis\":3600000,\"goal\":50,\"progress\":20");
            var running = AskStatus("token-12");
            // challengeEndsInMillis 0 with progress 50 of 50 makes the challenge over. A new token
            // is used for this second ask after the stored challenge changed.
            StoreChallenge("\"challengeEndsInMillis\":0,\"goal\":50,\"progress\":50");
            var over = AskStatus("token-13");

            // The running challenge is offered to previewing clans; the ended one reports
            // "3_ByeBye" and is not offered.
            Assert.Equal(("2_Progress", true), (running.ChallengeState, running.IsAvailableForPreviewClans));
            Assert.Equal(("3_ByeBye", false), (over.ChallengeState, over.IsAvailableForPreviewClans));
        }

        /// <summary>
        /// A mascot run that fails (its items page gets no prices from the props payment page) shows the mascot's error popup,
        /// and once it is closed tells "BRITEVEX.ClansMascot"/"MascotCompleted" with the error.
        /// </summary>
        [Fact]
        public void AMascotRunThatFailsShowsTheErrorPopupThenTellsItCompletedWithTheError()
        {
            StoreWonHat();
            // Overrides StoreWonHat's payment page with one that has no options, so the items page
            // finds no prices.
            _server.Store("payment_pages/v3/ClansMascotPropsBuyPageV2", "{\"options\":[]}");
            // The handler may enqueue from the host while the test thread reads, hence the
            // concurrent queue.
            var completed = new System.Collections.Concurrent.ConcurrentQueue<BRITEVEX.Clans.Arena.Contracts.MascotCompletedDto>();
            using var subscription = _app.Resolve<IEventBusService>().SubscribeDeserializableData<BRITEVEX.Clans.Arena.Contracts.MascotCompletedDto>(
                "BRITEVEX.ClansMascot", "MascotCompleted", completed.Enqueue);

            var error = RunMascot<ClansMascotErrorPopup>("ItemsPage", "p-12");
            // Nothing has been told while the error popup is still open.
            Assert.Empty(completed);
            _app.Host.Run(() => error._closeBtn.Tap());

            // WaitUntil polls the condition until the completion event arrives.
            FeatureLogin.WaitUntil(() => !completed.IsEmpty);
            // Assert.Single also returns the one told event for the field checks.
            var told = Assert.Single(completed);
            Assert.Equal(("ItemsPage", true), (told.ViewType, told.WithError));
        }

        [Fact]
        public void ClanPointsPostedOnTheWallShowTheXpPopupWhoseButtonOpensTheMascotsItems()
        {
            StoreChallenge("\"challengeEndsInMillis\":3600000,\"goal\":50,\"progress\":20");
            var opened = false;
            var bus = _app.Resolve<IEventBusService>();
            // Puts the app into the lobby state on the host and takes the lobby's view context,
            // where the XP popup is then looked for.
            var lobby = _app.Host.Run(() =>
            {
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby;
                return _app.Resolve<IObservableViewContext>().ViewContext;
            });
            // The subscription is disposed at the end of the using block, after the final wait.
            using (bus.SubscribeSimple("BRITEVEX.Clans", "OpenMascotItemsPage", () => opened = true))
            {
                // Waits for the mascot's root controller to be registered in the orchestrator, so
                // the wall message below has someone to handle it.
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag("ClansMascotRootController")) != null);

                // The wall tells of a clan challenge post's points, as its mascot XP processor does.
                _app.Host.Run(() => bus.SerializeAndPublish("BRITEVEX.Wall", "ClansMascotXpMessageInfo", new Request(new Dictionary<string, object>
                {
                    ["Title"] = "daily spins", ["ClanId"] = "clan-7", ["Amount"] = 2500L
                })));

                // Assigned inside the polled lambda so the found node can be used after the wait.
                BitmapTextNode points = null;
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => (points = FeatureLogin.Find<BitmapTextNode>(lobby.View, "earnedXPTxt")) != null));
                _app.Host.Run(() =>
                {
                    // Worked case: Amount 2500 shows as "2,500" with a thousands separator, and
                    // the title "daily spins" shows capitalised as "Daily spins".
                    Assert.Equal("2,500", points.TextLineRenderer.Text);
                    Assert.Equal("Daily spins", FeatureLogin.Find<BitmapTextNode>(lobby.View, "triggerTxt").TextLineRenderer.Text);
                    // The popup's button should publish OpenMascotItemsPage, which sets opened
                    // through the subscription above.
                    FeatureLogin.Find<ButtonNode>(lobby.View, "seeInClanBtn").Tap();
                });

                // Passes once the items page was asked for and the XP popup is gone from the
                // lobby.
                FeatureLogin.WaitUntil(() => opened && _app.Host.Run(() => FeatureLogin.Find<BitmapTextNode>(lobby.View, "earnedXPTxt")) == null);
            }
        }

        /// <summary>
        /// Clan points posted on the wall while the clan lobby is open show no XP popup: the mascot's challenge is only read again
        /// for the lobby.
        /// </summary>
        [Fact]
        public void ClanPointsPostedOnTheWallWithTheClanLobbyOpenOnlyReadTheChallengeAgain()
        {
            StoreChallenge("\"challengeEndsInMillis\":3600000,\"goal\":50,\"progress\":20");
            var bus = _app.Resolve<IEventBusService>();
            var lobby = _app.Host.Run(() =>
            {
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby;
                return _app.Resolve<IObservableViewContext>().ViewContext;
            });
            // The clan lobby is open (its navigation popup, by the node id the clans feature looks for).
            _app.Host.Run(() => ((Core.UI.IViewContext<ContainerNode>)lobby).View.AddChild(new ContainerNode(_app.Game) { Id = "ClanNavigationPopup" }));
            // The clan's mascot read, as the lobby's mascot asks it.
            AskStatus("token-14");
            // Baseline count of ch-9 reads before the wall message, so the wait below can see one
            // more read.
            var reads = _server.RequestsTo("clan_challenges/v2/clan/clan-7/challenges/ch-9").Count;

            _app.Host.Run(() => bus.SerializeAndPublish("BRITEVEX.Wall", "ClansMascotXpMessageInfo", new Request(new Dictionary<string, object>
            {
                ["Title"] = "daily spins", ["ClanId"] = "clan-7", ["Amount"] = 2500L
            })));

            // The wall message leads to another read of ch-9.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("clan_challenges/v2/clan/clan-7/challenges/ch-9").Count > reads);
            // An absent popup cannot be waited for, so the test pauses one second to give any
            // popup time to appear before checking that none did.
            System.Threading.Thread.Sleep(1000);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<BitmapTextNode>(lobby.View, "earnedXPTxt")));
        }

        [Fact]
        public void AnItemPushedByTheServerShowsTheItemReceivedPopupWhoseRewardIsCollected()
        {
            StoreChallenge("\"challengeEndsInMillis\":3600000,\"goal\":50,\"progress\":20");
            // The hat's own scene, as the mascot's things ship.
            Directory.CreateDirectory(Path.Combine(_root, "ClansMascot/Things"));
            File.WriteAllText(Path.Combine(_root, "ClansMascot/Things/scenehat-2.object"), "");
            // The collect route returns the hat's bundle b-1.
            _server.Store("clan_challenges/v2/collect", "{\"id\":\"b-1\",\"name\":\"Hat\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":5000}}]}");
            var lobby = _app.Host.Run(() =>
            {
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby;
                return _app.Resolve<IObservableViewContext>().ViewContext;
            });
            // The push is only handled once the mascot's root controller runs, so the test waits
            // for it first.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag("ClansMascotRootController")) != null);

            // The item message names challenge ch-9, item hat-2, reward r-1, bundle b-1 and
            // clan-7, matching the stored mascot and challenge.
            _server.Push("messaging", "{\"id\":\"i-1\",\"type\":\"clans.mascot.item\",\"payload\":{\"challengeId\":\"ch-9\",\"itemId\":\"hat-2\"," +
                "\"rewardId\":\"r-1\",\"bundleId\":\"b-1\",\"clanId\":\"clan-7\"}}");

            ButtonNode claim = null;
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => (claim = FeatureLogin.Find<ButtonNode>(lobby.View, "claimBtn")) != null));
            _app.Host.Run(() => claim.Tap());
            // Tapping claim alone does not collect; the collect request comes only from
            // collectBtn.
            Assert.Empty(_server.RequestsTo("clan_challenges/v2/collect"));
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(lobby.View, "collectBtn").Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("clan_challenges/v2/collect").Count == 1);
            // The popup closes after the collect.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(lobby.View, "claimBtn")) == null);
        }

        /// <summary>
        /// An item's push delivered twice under one message id is handled once: the mascot is read again and the reward
        /// collected once.
        /// </summary>
        [Fact]
        public void AnItemPushedTwiceUnderOneMessageIdIsHandledOnce()
        {
            StoreChallenge("\"challengeEndsInMillis\":3600000,\"goal\":50,\"progress\":20");
            Directory.CreateDirectory(Path.Combine(_root, "ClansMascot/Things"));
            File.WriteAllText(Path.Combine(_root, "ClansMascot/Things/scenehat-2.object"), "");
            _server.Store("clan_challenges/v2/collect", "{\"id\":\"b-1\",\"name\":\"Hat\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":5000}}]}");
            var lobby = _app.Host.Run(() =>
            {
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby;
                return _app.Resolve<IObservableViewContext>().ViewContext;
            });
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag("ClansMascotRootController")) != null);
            // Baseline count of mascot reads, so exactly one more read can be checked after the
            // two pushes.
            var reads = _server.RequestsTo("clans_mascot/clan/clan-7").Count;

            // The identical message with id i-1 is pushed twice.
            for (var i = 0; i < 2; i++)
                _server.Push("messaging", "{\"id\":\"i-1\",\"type\":\"clans.mascot.item\",\"payload\":{\"challengeId\":\"ch-9\",\"itemId\":\"hat-2\"," +
                    "\"rewardId\":\"r-1\",\"bundleId\":\"b-1\",\"clanId\":\"clan-7\"}}");

            ButtonNode claim = null;
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => (claim = FeatureLogin.Find<ButtonNode>(lobby.View, "claimBtn")) != null));
            _app.Host.Run(() => claim.Tap());
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(lobby.View, "collectBtn").Tap());
            FeatureLogin.WaitUntil(() => _server.RequestsTo("clan_challenges/v2/collect").Count == 1);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(lobby.View, "claimBtn")) == null);
            // Worked case: two pushes under one id give one extra mascot read and one collect
            // request.
            Assert.Equal(reads + 1, _server.RequestsTo("clans_mascot/clan/clan-7").Count);
            Assert.Single(_server.RequestsTo("clan_challenges/v2/collect"));
        }

        /// <summary>
        /// A reward of the mascot's challenge that the clan won (its reward id given) but never collected is restored when the
        /// clan lobby runs the mascot: the item-received popup shows, and its reward is collected.
        /// </summary>
        [Fact]
        public void TheClanLobbysMascotRestoresTheItemReceivedPopupOfARewardNotCollected()
        {
            StoreChallenge("\"challengeEndsInMillis\":3600000,\"goal\":50,\"progress\":20");
            Directory.CreateDirectory(Path.Combine(_root, "ClansMascot/Things"));
            File.WriteAllText(Path.Combine(_root, "ClansMascot/Things/scenehat-2.object"), "");
            _server.Store("clan_challenges/v2/collect", "{\"id\":\"b-1\",\"name\":\"Hat\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":5000}}]}");

            // No push is sent here; the popup comes from running the mascot in its Default view
            // over StoreChallenge's data, where reward r-1 is at milestone 1.
            var popup = RunMascot<BRITEVEX.ClansMascot.ShowItemReceived.View.MascotShowItemReceivedPopupView>("Default", "p-13");
            _app.Host.Run(() => popup._claimBtn.Tap());
            _app.Host.Run(() => popup._collectBtn.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("clan_challenges/v2/collect").Count == 1);
            // The collect request's body names the restored reward r-1.
            Assert.Contains("r-1", _server.RequestsTo("clan_challenges/v2/collect")[0].Body);
        }

        [Fact]
        public void TheClanLobbyRunsTheMascotInItsHolderWithTheChallengesProgress()
        {
            // Progress 4 of goal 50; the only milestone sits at 10.
            StoreChallenge("\"challengeEndsInMillis\":3600000,\"goal\":50,\"progress\":4");
            var bus = _app.Resolve<IEventBusService>();
            var clicked = false;
            var lobby = _app.Host.Run(() =>
            {
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby;
                return _app.Resolve<IObservableViewContext>().ViewContext;
            });
            AskStatus("token-4");
            // The clan lobby's scene, with the mascot's holder.
            var holder = _app.Host.Run(() =>
            {
                var node = new ContainerNode(_app.Game) { Id = "mascotHolder" };
                ((Core.UI.IViewContext<ContainerNode>)lobby).View.AddChild(node);
                return node;
            });
            // The subscription flag is set when the holder's progress button publishes its event.
            using (bus.SubscribeSimple("BRITEVEX.ClansMascot", "MascotProgressButtonClicked", () => clicked = true))
            {
                // The clan lobby's part, as its mascot controller plays it: run the mascot, then hand it the lobby's holder
                // (again until the mascot, getting ready in the background, has taken it).
                Task run = null;
                // The request's Task is kept so the test can check later that it is still pending.
                _app.Host.Run(() => run = bus.PublishRequest<UnitSerializable>("BRITEVEX.ClansMascot", "InitAndRunMascot", new Request(new Dictionary<string, object>
                {
                    ["ClanId"] = "clan-7", ["ViewType"] = "Default", ["PresentationId"] = "p-1", ["ViewContextId"] = lobby.Id
                })).Task);

                BitmapTextNode earned = null;
                // The holder message is published again on every poll until the holder shows
                // earned progress "4".
                FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
                {
                    bus.SerializeAndPublish("BRITEVEX.ClansMascot", "UpdateMascotHolder", new Request(new Dictionary<string, object>
                    {
                        ["HolderId"] = "mascotHolder", ["PresentationId"] = "p-1"
                    }));
                    earned = FeatureLogin.Find<BitmapTextNode>(holder, "earnedMascotProgressPointsTxt");
                    return earned != null && earned.TextLineRenderer.Text == "4";
                }));
                // Worked case: the goal text is "10", the position of the single milestone, not
                // the challenge goal of 50.
                Assert.Equal("10", _app.Host.Run(() => FeatureLogin.Find<BitmapTextNode>(holder, "goalMascotProgressPointsTxt").TextLineRenderer.Text));
                // The run request stays pending while the mascot is shown.
                Assert.False(run.IsCompleted);

                _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(holder, "someMascotProgressBtn").Tap());
                // Checked right after the tap without waiting, because the tap runs on the host
                // and the flag is already set when Host.Run returns.
                Assert.True(clicked);
            }
        }

        [Fact]
        public void TheClanLobbysMascotShowsItsIntroTutorialWhoseStepsGoToTheTutorialService()
        {
            StoreChallenge("\"challengeEndsInMillis\":3600000,\"goal\":50,\"progress\":4");
            // The clan's mascot intro (its tutorials' prefix and "clanLobby") is on its first step.
            var step = "{\"position\":1,\"stepData\":{\"dataType\":\"unknown\"},\"rewards\":[]}";
            // "mascot_clanLobby" is the mascot's prefix plus "clanLobby"; its only step is
            // position 1.
            _server.Store("tutorials", "{\"available\":[\"mascot_clanLobby\"]}");
            _server.Store("tutorial/steps", "[" + step + "]");
            _server.Store("tutorial/step", step);
            // The proceed route answers with no next tutorial and no step rewards.
            _server.Store("public/v2/proceed", "{\"tutorial\":null,\"stepRewardResults\":[]}");
            var bus = _app.Resolve<IEventBusService>();
            var lobby = _app.Host.Run(() =>
            {
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby;
                return _app.Resolve<IObservableViewContext>().ViewContext;
            });
            AskStatus("token-5");
            var holder = _app.Host.Run(() =>
            {
                var node = new ContainerNode(_app.Game) { Id = "mascotHolder" };
                ((Core.UI.IViewContext<ContainerNode>)lobby).View.AddChild(node);
                return node;
            });

            _app.Host.Run(() => bus.PublishRequest<UnitSerializable>("BRITEVEX.ClansMascot", "InitAndRunMascot", new Request(new Dictionary<string, object>
            {
                ["ClanId"] = "clan-7", ["ViewType"] = "Default", ["PresentationId"] = "p-5", ["ViewContextId"] = lobby.Id
            })));
            ClansMascotIntroTutorialView intro = null;
            FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
            {
                bus.SerializeAndPublish("BRITEVEX.ClansMascot", "UpdateMascotHolder", new Request(new Dictionary<string, object>
                {
                    ["HolderId"] = "mascotHolder", ["PresentationId"] = "p-5"
                }));
                // The intro view is searched for in the whole lobby view, not only in the holder.
                return (intro = FeatureLogin.Find<ClansMascotIntroTutorialView>(lobby.View)) != null;
            }));
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(intro, "continueBtn").Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("public/v2/proceed").Count == 1);
            // The proceed request names the tutorial whose step was continued.
            Assert.Contains("mascot_clanLobby", _server.RequestsTo("public/v2/proceed")[0].Body);
        }

        [Fact]
        public void AnExtendedItemTriedOnTheItemsPageIsBoughtWithGemsAtItsPaymentPagesPrice()
        {
            StoreWonHat();
            // The gem purchase route answers with success.
            _server.Store("second_currency/buy", "{\"result\":\"Success\"}");

            var item = RunMascot<ClansMascotListItem>("ItemsPage", "p-6");
            // The won hat's extended look hat-1x is priced at the payment option's cost of 50.
            Assert.Equal("50", _app.Host.Run(() => item._extendBuyTxt.TextRenderer.Text));
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(item, "tryItBtn").Tap());
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(item, "buyBtn").Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("second_currency/buy").Count == 1);
            // The purchase body is URL-encoded, so it is decoded before looking for the fields.
            var buy = Uri.UnescapeDataString(_server.RequestsTo("second_currency/buy")[0].Body);
            // Both values come from StoreWonHat's payment option: page attribute 901 and cost 50.
            Assert.Contains("page_attribute_id=901", buy);
            Assert.Contains("cost=50", buy);
        }

        [Fact]
        public void TheItemsPageShowsItsItemTabTutorialWhenItIsOnItsFirstStep()
        {
            StoreWonHat();
            var step = "{\"position\":1,\"stepData\":{\"dataType\":\"unknown\"},\"rewards\":[]}";
            // The items page's tutorial is "mascot_itemPage", the prefix plus "itemPage".
            _server.Store("tutorials", "{\"available\":[\"mascot_itemPage\"]}");
            _server.Store("tutorial/steps", "[" + step + "]");
            _server.Store("tutorial/step", step);

            // Passes once RunMascot finds the item tab tutorial view in the lobby.
            RunMascot<ClansMascotItemTutorialView>("ItemsPage", "p-8");
        }

        [Fact]
        public void TheItemsPagesTryItTutorialPointsAtTheWonItemUnderItsFade()
        {
            StoreWonHat();
            // The item tab tutorial is on its try-it step (2).
            var step = "{\"position\":2,\"stepData\":{\"dataType\":\"unknown\"},\"rewards\":[]}";
            _server.Store("tutorials", "{\"available\":[\"mascot_itemPage\"]}");
            _server.Store("tutorial/steps", "[" + step + "]");
            _server.Store("tutorial/step", step);

            var item = RunMascot<ClansMascotListItem>("ItemsPage", "p-9");

            // The fade node becomes visible once the try-it step is shown.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => !item._tutorialFadeNode.Hidden));
        }

        [Fact]
        public void TheMascotsByeByeFlowShowsTheGoodbyeTutorialWhenTheIntroIsOnItsLastStep()
        {
            StoreChallenge("\"challengeEndsInMillis\":3600000,\"goal\":50,\"progress\":4");
            // The clan's mascot intro is on its bye step (4).
            var step = "{\"position\":4,\"stepData\":{\"dataType\":\"unknown\"},\"rewards\":[]}";
            _server.Store("tutorials", "{\"available\":[\"mascot_clanLobby\"]}");
            _server.Store("tutorial/steps", "[" + step + "]");
            _server.Store("tutorial/step", step);

            // Passes once the goodbye tutorial view shows in the ByeBye flow.
            RunMascot<ClansMascotByeTutorialView>("ByeBye", "p-7");
        }

        /// <summary>
        /// A guest's preview of a clan's lobby (the view type the clan lobby asks for a guest, "Preview") shows the clan's mascot:
        /// its main scene in the lobby's holder, the mascot's character placed in it.
        /// </summary>
        [Fact]
        public void TheMascotOfAClanPreviewedByAGuestIsShownInTheLobbysHolder()
        {
            StoreChallenge("\"challengeEndsInMillis\":3600000,\"goal\":50,\"progress\":4");

            var main = RunMascot<ClansMascotMainView>("Preview", "p-11");

            // The character view is searched for only inside the main view's character holder.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ClansMascotCharacterView>(main.MascotCharacterHolder)) != null);
        }

        [Fact]
        public void TheMascotsItemsPageAskedForOpensTheClanArenaOnItWhereTheMascotRunsItsItemsPage()
        {
            StoreWonHat();
            // The player is a member of clan-7, and these routes give the clan, its one member and
            // an empty cycle for the arena.
            _server.Store("clans/public/v2/users/me/clans", "{\"myClan\":{\"clanId\":\"clan-7\",\"role\":\"Member\"},\"requestedClanIds\":[]}");
            _server.Store("clans/public/v2/clans/clan-7", "{\"clanId\":\"clan-7\",\"name\":\"Lions\",\"type\":\"PUBLIC\",\"memberCapacity\":50,\"memberCount\":1}");
            _server.Store("clans/public/v2/clans/clan-7/members", "{\"clanId\":\"clan-7\",\"members\":[{\"userId\":\"7\",\"userRole\":\"Member\",\"userInfo\":{\"userName\":\"Me\"}}]}");
            _server.Store("cycle/clan-7", "{\"cycleEndTimestamp\":0,\"totalPoints\":0,\"rewards\":[],\"users\":[]}");
            // Replaces the constructor's assets with m-assets again plus "clans-art". Its
            // clanNavigationBar entry is an escaped JSON string listing MyClan at position 0 and
            // MascotItems at position 1.
            _server.Store("assets", "[{\"id\":\"m-assets\",\"data\":[{\"name\":\"HeaderProgressHeadline\",\"type\":1,\"data\":\"Dress up the mascot\"}]},{\"id\":\"clans-art\",\"data\":[{\"name\":\"clanNavigationBar\",\"type\":3,\"data\":" +
                "\"{\\\"items\\\":[{\\\"position\\\":0,\\\"type\\\":\\\"MyClan\\\"},{\\\"position\\\":1,\\\"type\\\":\\\"MascotItems\\\"}]}\"}]}]");
            // The arena is looked for under the session orchestrator's root view, not under the
            // lobby view.
            var root = ((SF.Common.View.ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext).View;
            AskStatus("token-10");

            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishSimple("BRITEVEX.Clans", "OpenMascotItemsPage"));

            // The arena opens on the MascotItems page (offered: the mascot runs for the clan), where the mascot shows its items
            // with the props payment page's prices.
            ClanNavigationPopup arena = null;
            // Assigned inside the lambda, and compared to null there, so the found popup can be
            // searched next.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => arena = FeatureLogin.Find<ClanNavigationPopup>(root)) != null);
            ClansMascotListItem item = null;
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => item = FeatureLogin.Find<ClansMascotListItem>(arena)) != null);
            // The arena's items page shows the extended price 50 from the props payment page.
            Assert.Equal("50", _app.Host.Run(() => item._extendBuyTxt.TextRenderer.Text));
        }

        /// <summary>The clan's hat is won (its milestone reached); its extended look sells on the mascot's props page for 50 gems.</summary>
        private void StoreWonHat()
        {
            // Worked case: goal 10 and progress 10 reach milestone 1 at position 10, so hat-1 is
            // won. Its Extended state hat-1x is what the payment option sells.
            _server.Store("clans_mascot/clan/clan-7", "{\"tutorialTypePrefix\":\"mascot_\",\"assetId\":\"m-assets\"," +
                "\"items\":[{\"activeId\":\"hat-1\",\"states\":[{\"id\":\"hat-1\",\"type\":\"Basic\"},{\"id\":\"hat-1x\",\"type\":\"Extended\"}]}]," +
                "\"mascotChallenge\":{\"challengeId\":\"ch-9\",\"itemConfigs\":[{\"milestoneId\":1,\"itemId\":\"hat-1\"}]}}");
            _server.Store("clan_challenges/v2/clan/clan-7/challenges/ch-9", "{\"challengeId\":\"ch-9\",\"feature\":\"Mascot\",\"position\":1,\"challengeEndsInMillis\":3600000," +
                "\"goal\":10,\"progress\":10,\"rewards\":[{\"bundleId\":\"b-1\",\"progressPosition\":10,\"rewardId\":\"r-1\",\"milestoneId\":1}]}");
            // The single option costs 50 with page attribute 901, and its bundle item is hat-1x.
            _server.Store("payment_pages/v3/ClansMascotPropsBuyPageV2", "{\"options\":[{\"cost\":50,\"pageAttributeId\":901,\"currencyId\":2," +
                "\"bundle\":{\"bundleItems\":[{\"skuData\":{\"itemId\":\"hat-1x\"}}]}}]}");
        }

        /// <summary>
        /// Runs the mascot's flow of the given view type for clan-7 in the lobby, as the clans feature does ("InitAndRunMascot",
        /// then the lobby's holder handed over until the mascot has taken it), and gives the node of type T once it shows.
        /// </summary>
        private T RunMascot<T>(string viewType, string presentationId) where T : AbstractNode
        {
            var bus = _app.Resolve<IEventBusService>();
            var lobby = _app.Host.Run(() =>
            {
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby;
                return _app.Resolve<IObservableViewContext>().ViewContext;
            });
            // The status is asked first under a token built from the presentation id, such as
            // "token-p-6". This also waits until the mascot's module answers.
            AskStatus("token-" + presentationId);
            // The holder node that UpdateMascotHolder names by id.
            _app.Host.Run(() => ((Core.UI.IViewContext<ContainerNode>)lobby).View.AddChild(new ContainerNode(_app.Game) { Id = "mascotHolder" }));

            _app.Host.Run(() => bus.PublishRequest<UnitSerializable>("BRITEVEX.ClansMascot", "InitAndRunMascot", new Request(new Dictionary<string, object>
            {
                ["ClanId"] = "clan-7", ["ViewType"] = viewType, ["PresentationId"] = presentationId, ["ViewContextId"] = lobby.Id
            })));
            T shown = null;
            FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
            {
                bus.SerializeAndPublish("BRITEVEX.ClansMascot", "UpdateMascotHolder", new Request(new Dictionary<string, object>
                {
                    ["HolderId"] = "mascotHolder", ["PresentationId"] = presentationId
                }));
                // The search covers the whole lobby view, so T may be shown outside the holder.
                return (shown = FeatureLogin.Find<T>(lobby.View)) != null;
            }));
            return shown;
        }

        [Fact]
        public async Task TheWallGetsAMascotItemsThumbnailFromTheMascot()
        {
            Directory.CreateDirectory(Path.Combine(_root, "ClansMascot/Things"));
            File.WriteAllText(Path.Combine(_root, "ClansMascot/Things/scenehat-2.object"), "");
            // The wall's mascot post providers take the first info provider of the session that gives the mascot's items.
            var provider = _session.Resolve<IEnumerable<IWallFeatureInfoProvider>>().First(p => p.CanProvide(GameFeatureString.ClanMascot));

            // Provide runs on the host, and the returned item is disposed when the using block
            // ends.
            using (var item = await _app.Host.Run(() => provider.Provide("hat-2")))
            {
                Assert.Equal("hat-2", item.ItemId);
                Assert.NotNull(item.ItemView);
            }
        }

        /// <summary>
        /// Stores clan-7's mascot, whose hat-2 is tied to milestone 1, and its challenge ch-9 with
        /// reward r-1 at position 10. The timing fragment is spliced between position and rewards,
        /// so it must carry no leading or trailing comma.
        /// </summary>
        private void StoreChallenge(string timing)
        {
            _server.Store("clans_mascot/clan/clan-7", "{\"tutorialTypePrefix\":\"mascot_\",\"assetId\":\"m-assets\"," +
                "\"items\":[{\"activeId\":\"hat-1\",\"states\":[{\"id\":\"hat-1\",\"type\":\"Basic\"},{\"id\":\"hat-2\",\"type\":\"Basic\"}]}]," +
                "\"mascotChallenge\":{\"challengeId\":\"ch-9\",\"itemConfigs\":[{\"milestoneId\":1,\"itemId\":\"hat-2\"}]}}");
            _server.Store("clan_challenges/v2/clan/clan-7/challenges/ch-9", "{\"challengeId\":\"ch-9\",\"feature\":\"Mascot\",\"position\":1," + timing +
                ",\"rewards\":[{\"bundleId\":\"b-1\",\"progressPosition\":10,\"rewardId\":\"r-1\",\"milestoneId\":1}]}");
        }

        /// <summary>
        /// Sends GetMascotStatus for the clan and token, retrying until the request gets an answer.
        /// The request's task is blocked on from the test thread, outside Host.Run.
        /// </summary>
        private MascotStatus AskStatus(string cacheToken, string clanId = "clan-7")
        {
            MascotStatus status = null;
            FeatureLogin.WaitUntil(() =>
            {
                try
                {
                    status = _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishRequest<MascotStatus>("BRITEVEX.ClansMascot", "GetMascotStatus",
                        new Request(new Dictionary<string, object> { ["ClanId"] = clanId, ["CacheToken"] = cacheToken })).Task).GetAwaiter().GetResult();
                    return true;
                }
                catch (EventBusNoSubscribersException)
                {
                    // The mascot's module starts with the session; until its root controller runs, nobody answers.
                    return false;
                }
            });
            return status;
        }

        /// <summary>
        /// Hands its dictionary over as the message's serialized data.
        /// </summary>
        private sealed class Request : IFastSerializable
        {
            private readonly IDictionary<string, object> _data;

            public Request(IDictionary<string, object> data) => _data = data;

            public IDictionary<string, object> Serialize() => _data;
        }

        private sealed class MascotStatus : IFastDeserializable
        {
            public string ChallengeState;
            public bool IsAvailableForPreviewClans;

            /// <summary>
            /// Both keys are read by cast, so an answer missing either one, or holding another
            /// type, throws.
            /// </summary>
            public void Deserialize(IDictionary<string, object> data)
            {
                ChallengeState = (string)data["ChallengeState"];
                IsAvailableForPreviewClans = (bool)data["IsAvailableForPreviewClans"];
            }
        }

        public void Dispose()
        {
            // The session is disposed on the host first. The app, the server and both environment
            // variables follow, so the next test starts clean.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            // A failed delete throws IOException, which is ignored so cleanup never fails the
            // test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
