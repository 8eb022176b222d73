/*
 * Writes an empty intro scene file under a fresh temporary content root and starts the program on
 * that root. On the program's host it then loads the scene, builds an action factory container
 * over it under the resource name "intro", and creates an animation player fed by the game's frame
 * pulse. Each test builds animations with the fluent builder or straight from the factories and
 * queues them on a named or temporary channel. It then plays, pauses, resumes or stops them and
 * checks the scene's nodes and the channel states. Scene and player calls run inside
 * _app.Host.Run, while waiting for a channel to finish happens on the test thread, outside it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.AnimationPlayer.Implementations;
using BRITEVEX.AnimationPlayer.Types;
using BRITEVEX.TextValueFormatter.Implementation;
using ContentSystem.Scenes;
using Monosyne.Scene.V3;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Animations (129) built with the animation builder over a scene the program loads, played on named channels of
    /// an animation player on the game's frame pulse.
    /// </summary>
    [Collection("App")]
    public sealed class AnimationPlayerTests : IDisposable
    {
        /// <summary>
        /// Upper bound for waiting on a channel's finish. The animations that are waited for hold
        /// delays of 30 to 100 ms, so three seconds leaves a wide margin.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(3);

        /// <summary>
        /// A new directory per test instance, so runs do not share scene files. Dispose deletes it
        /// with its contents.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "animation-tests-" + Guid.NewGuid().ToString("N"));
        private readonly TestApp _app;
        private ContainerNode _scene;
        private IActionFactoryContainer _factories;
        private AnimationPlayer _player;

        public AnimationPlayerTests()
        {
            // The content root is filled and the variable pointed at it before TestApp.Start, so
            // the program finds the intro scene under it.
            Directory.CreateDirectory(Path.Combine(_root, "Ui/Intro"));
            File.WriteAllText(Path.Combine(_root, "Ui/Intro/sceneIntro.object"), "");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            _app = TestApp.Start();
            // The scene, factories and player are created inside a host call and kept in fields,
            // for the tests and for Dispose to use later.
            _app.Host.Run(() =>
            {
                _scene = _app.Resolve<SceneFactory>().CreateAndInitialize<ContainerNode>("Ui/Intro/sceneIntro.object");
                // Node ids such as "title" and "badge" in the built actions are looked up through
                // this single resource provider over the loaded scene. The second argument is
                // passed as null.
                _factories = new DefaultActionFactoryContainerProvider()
                    .GetActionFactoryContainer(new List<IResourceProvider> { new ResourceProvider("intro", _scene) }, null);
                // The player advances its channels on the game's frame pulse, so channel delays
                // depend on the program's frames running.
                _player = new AnimationPlayer(_app.Game.FramePulse, 1, new EmptyAnimationPlayerLogger());
            });
        }

        [Fact]
        public void PlaysABuiltAnimationOnANamedChannelAndSaysWhenItFinished()
        {
            // Completed from the finish callback with the channel's id, so the test thread can
            // wait on it outside the host.
            var finished = new TaskCompletionSource<string>();
            _app.Host.Run(() =>
            {
                // A series that sets the title, waits 50 ms, then sets the subtitle and hides the
                // badge together in a parallel group. Build is only accepted once every opened
                // group has been ended.
                var animation = AnimationBuilder.CreateSeries(_factories)
                    .Text.ChangeText("title", "Ready")
                    .General.Delay(50)
                    .Group.Parallel()
                        .Text.ChangeText("subtitle", "Go")
                        .General.SetVisible("badge", false)
                    .Group.End()
                    .Build();
                _player.AddInChannel("intro", animation);
                _player.RegisterOnChannelFinished("intro", id => finished.TrySetResult(id));
                _player.PlayChannel("intro");
                Assert.Equal(ChannelStatus.Playing, _player.GetChannelState("intro").Status);
            });

            // The finish callback fires on a later frame, so the result is read only after waiting
            // up to Timeout.
            Assert.True(finished.Task.Wait(Timeout));
            Assert.Equal("intro", finished.Task.Result);
            _app.Host.Run(() =>
            {
                Assert.Equal("Ready", TextOf("title"));
                Assert.Equal("Go", TextOf("subtitle"));
                Assert.False(_scene.BfSearch<AbstractNode>("badge").Visible);
                // A finished channel goes back to the pool: its id is no longer in use.
                Assert.Equal(ChannelStatus.Disposed, _player.GetChannelState("intro").Status);
            });
        }

        [Fact]
        public void APausedChannelWaitsUntilItIsResumed()
        {
            var finished = new TaskCompletionSource<string>();
            _app.Host.Run(() =>
            {
                _player.AddInChannel("intro", AnimationBuilder.CreateSeries(_factories)
                    .General.Delay(60)
                    .General.SetVisible("badge", false)
                    .Build());
                _player.RegisterOnChannelFinished("intro", id => finished.TrySetResult(id));
                _player.PlayChannel("intro");
                // Paused in the same host call in which it was played, before the 60 ms delay can
                // run out.
                _player.PauseChannel("intro");
            });

            // Sleeps well past the 60 ms delay. Had the pause not held, the badge would already be
            // hidden by the checks below.
            Thread.Sleep(150);
            _app.Host.Run(() =>
            {
                Assert.Equal(ChannelStatus.Paused, _player.GetChannelState("intro").Status);
                Assert.True(_scene.BfSearch<AbstractNode>("badge").Visible);
                // Resume is called without a channel id, and the paused "intro" channel goes on to
                // its hide step.
                _player.Resume();
            });
            Assert.True(finished.Task.Wait(Timeout));
            _app.Host.Run(() => Assert.False(_scene.BfSearch<AbstractNode>("badge").Visible));
        }

        [Fact]
        public void StoppingAChannelFinishesItAndAppliesWhatWasLeft()
        {
            string finished = null;
            _app.Host.Run(() =>
            {
                // Two actions added one after the other to the same channel: a 60 s delay, then
                // the step that hides the badge.
                _player.AddInChannel("outro", _factories.General.CreateDelayAction(60000));
                _player.AddInChannel("outro", _factories.General.SetVisibleAction("badge", false));
                _player.RegisterOnChannelFinished("outro", id => finished = id);
                _player.PlayChannel("outro");

                // Stopping completes what is left at once. The finish callback runs and the badge
                // is hidden before this host call returns, not after the 60 s delay.
                _player.StopChannel("outro");

                Assert.Equal("outro", finished);
                Assert.False(_scene.BfSearch<AbstractNode>("badge").Visible);
                Assert.Equal(ChannelStatus.Disposed, _player.GetChannelState("outro").Status);
            });
        }

        [Fact]
        public void AWaitFirstGroupEndsWithItsFirstChild()
        {
            var finished = new TaskCompletionSource<string>();
            _app.Host.Run(() =>
            {
                // In a WaitFirst group the 30 ms delay ends the group without waiting for the 60 s
                // one, so the hide step follows well within Timeout.
                _player.PlayInTemporaryChannel(AnimationBuilder.CreateSeries(_factories)
                    .Group.Parallel(ParallelType.WaitFirst)
                        .General.Delay(60000)
                        .General.Delay(30)
                    .Group.End()
                    .General.SetVisible("badge", false)
                    .Build());
                // The callback is registered right after play, in the same host call, under the
                // temporary channel name "Temp0" that the test expects.
                _player.RegisterOnChannelFinished("Temp0", id => finished.TrySetResult(id));
            });

            Assert.True(finished.Task.Wait(Timeout));
            _app.Host.Run(() => Assert.False(_scene.BfSearch<AbstractNode>("badge").Visible));
        }

        [Fact]
        public void CountsANumberUpInTextWithTheGivenFormat()
        {
            var finished = new TaskCompletionSource<string>();
            _app.Host.Run(() =>
            {
                _player.PlayInTemporaryChannel(AnimationBuilder.CreateSeries(_factories)
                    .Text.AnimateTextProgress("coins", 0, 1250000, 100, new NumberFormatter(FormatterType.Short))
                    .Build());
                _player.RegisterOnChannelFinished("Temp0", id => finished.TrySetResult(id));
            });

            Assert.True(finished.Task.Wait(Timeout));
            _app.Host.Run(() => Assert.Equal("1.3M", TextOf("coins")));
        }

        [Fact]
        public void MovesANodeToItsNewParentWhenTheStepEndsUnlessToldToAtItsStart()
        {
            var finished = new TaskCompletionSource<string>();
            _app.Host.Run(() =>
            {
                // The badge uses the default and moves when its step ends, while the title passes
                // false and moves when its step starts. This is why, right after PlayChannel, only
                // the title is already under the tray.
                _player.AddInChannel("tray", AnimationBuilder.CreateSeries(_factories)
                    .Group.Parallel()
                        .Hierarchy.AddToParent("badge", "tray")
                        .Hierarchy.AddToParent("title", "tray", false)
                    .Group.End()
                    .Build());
                _player.RegisterOnChannelFinished("tray", id => finished.TrySetResult(id));
                _player.PlayChannel("tray");

                var tray = _scene.BfSearch<ContainerNode>("tray");
                Assert.Same(tray, _scene.BfSearch<AbstractNode>("title").Parent);
                Assert.NotSame(tray, _scene.BfSearch<AbstractNode>("badge").Parent);
            });

            Assert.True(finished.Task.Wait(Timeout));
            _app.Host.Run(() => Assert.Same(_scene.BfSearch<ContainerNode>("tray"), _scene.BfSearch<AbstractNode>("badge").Parent));
        }

        [Fact]
        public void RefusesToBuildWhileAGroupIsOpen()
        {
            _app.Host.Run(() =>
            {
                // A series group is opened and never ended before Build.
                var builder = AnimationBuilder.CreateSeries(_factories).Group.Series().General.Delay(10);

                Assert.Throws<InvalidOperationException>(() => builder.Build());
                Assert.Throws<InvalidOperationException>(() => builder.Group.End().Group.End());
            });
        }

        public void Dispose()
        {
            // The player is disposed on the host before the program stops. Then the variable and
            // the temporary directory are removed, so the next test starts from nothing.
            _app.Host.Run(() => _player.Dispose());
            _app.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Directory.Delete(_root, true);
        }

        /// <summary>A label's text: the node's own, or that of the text node below it.</summary>
        private string TextOf(string id)
        {
            var node = _scene.BfSearch<AbstractNode>(id);
            // Returns the node's own text when it is a BitmapTextNode, otherwise the first
            // BitmapTextNode below it. LINQ's First throws InvalidOperationException when there is
            // none.
            return (node as BitmapTextNode ?? node.FindByType<BitmapTextNode>().First()).Text;
        }
    }
}
