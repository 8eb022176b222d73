using System;
using System.IO;
using System.Linq;
using System.Threading;
using BRITEVEX.Tournamania.View;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's contest popups in the started program: the generic popup built by the UI factory (its device behaviour
    /// from TournamaniaModule) shows the level a contest needs and closes on OK; the progress countdown shows the time
    /// left and colours the progress by the time gone.
    /// </summary>
    [Collection("App")]
    public sealed class TournamaniaTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "tournamania-tests-" + Guid.NewGuid().ToString("N"));
        private readonly TestApp _app;

        public TournamaniaTests()
        {
            Directory.CreateDirectory(Path.Combine(_root, "Tournamania"));
            File.WriteAllText(Path.Combine(_root, "Tournamania/sceneTournamaniaGenericPopup@.object"), "");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            _app = TestApp.Start();
        }

        [Fact]
        public void TheGenericPopupShowsTheLevelNeededAndClosesOnOk()
        {
            var shown = _app.Host.Run(() => _app.Resolve<IObservableMachineViewContext>().ViewContext
                .CreateAndShowPopup<Unit, AbstractNode>(() =>
                {
                    var popup = _app.Resolve<UIFactory>().CreateAndInitialize<TournamaniaGenericPopup>();
                    popup._txtBtnLiveOk.TextLineRenderer.Text = "OK";
                    return popup.AsLevelInfo(25);
                }, CancellationToken.None));

            var levelText = _app.Host.Run(() => FeatureLogin.Find<MultilineBitmapTextNode>(Shown(), "KeepPlayingLevelNumberTxt").TextRenderer.Text);
            Assert.Equal("25", levelText);
            Assert.All(_app.Host.Run(() => FeatureLogin.Find<ButtonNode>(Shown(), "OkBtn").FindAllById<BitmapTextNode>("GenericPopupButtonTxt").ToList()),
                caption => Assert.Equal("OK", caption.TextLineRenderer.Text));

            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(Shown(), "OkBtn").Tap());
            FeatureLogin.WaitUntil(() => shown.IsCompleted);
        }

        [Fact]
        public void TheCountdownShowsTheTimeLeftAndColoursTheProgress()
        {
            _app.Host.Run(() =>
            {
                var timer = new BitmapTextNode(_app.Game);
                var bar = new ProgressBarNode(_app.Game);
                var progress = new TournamentProgress(timer, bar);
                var reported = -1;

                progress.Update(TimeSpan.FromSeconds(3725), TimeSpan.FromSeconds(7200), s => reported = s);
                Assert.Equal("01:02:05", timer.TextLineRenderer.Text);
                Assert.Equal(3725, reported);
                Assert.Equal(new Color(new ColorF(0.09f, 0.99f, 0.00f, 1f)), bar.TransformModel.Color);

                progress.Update(TimeSpan.FromSeconds(7), TimeSpan.FromSeconds(7200));
                Assert.Equal("7", timer.TextLineRenderer.Text);
                Assert.Equal(new Color(new ColorF(0.78f, 0.00f, 0.00f, 1f)), bar.TransformModel.Color);
            });
        }

        private AbstractNode Shown() => _app.Resolve<IObservableMachineViewContext>().ViewContext.View;

        public void Dispose()
        {
            _app.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
