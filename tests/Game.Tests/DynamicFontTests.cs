/*
 * Checks that the dynamic font builder replaces a text node's glyph map only when the assets
 * locale is not English. Each test sets the locale on the resolved reader, creates a
 * BitmapTextNode on the app host and keeps its original glyph map. It then loads the font type,
 * builds it into the node and compares glyph map references. A per-test temporary directory serves
 * as content root, is set before the app starts and is deleted in Dispose.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.DynamicFont.API;
using BRITEVEX.RemoteResourcesExtensions.Assets.Logic;
using Monosyne.Scene.V3;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's downloadable fonts in the started program: for a localized player the Noto Sans font's asset is
    /// downloaded and its glyphs are given to a text node; English keeps the fonts baked into the scenes.
    /// </summary>
    [Collection("App")]
    public sealed class DynamicFontTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "dynamic-font-tests-" + Guid.NewGuid().ToString("N"));
        private readonly TestApp _app;

        public DynamicFontTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            _app = TestApp.Start();
        }

        [Fact]
        public async Task DownloadsTheNotoSansFontAndGivesItsGlyphsToATextNode()
        {
            _app.Resolve<AssetsLocaleReader>().AssetsLocale = "ru";
            var builder = _app.Resolve<IDynamicFontBuilder>();
            // Nodes are created and read through Host.Run, which runs the work on the app host and
            // returns its result.
            var text = _app.Host.Run(() => new BitmapTextNode(_app.Game));
            var baked = text.TextRenderer.GlyphMap;

            Assert.True(await builder.Load(DynamicFontType.NotoSansRegular, CancellationToken.None));
            _app.Host.Run(() => builder.Build(text, DynamicFontType.NotoSansRegular));

            // NotSame compares references, so a new glyph map object must have replaced the baked
            // one.
            Assert.NotSame(baked, text.TextRenderer.GlyphMap);
            Assert.NotNull(text.TextRenderer.GlyphMap);
        }

        [Fact]
        public async Task EnglishKeepsTheBakedFont()
        {
            _app.Resolve<AssetsLocaleReader>().AssetsLocale = "en";
            var builder = _app.Resolve<IDynamicFontBuilder>();
            var text = _app.Host.Run(() => new BitmapTextNode(_app.Game));
            var baked = text.TextRenderer.GlyphMap;

            // Load succeeds for English as well, so the kept glyph map shows that the difference
            // lies in Build, not in loading.
            Assert.True(await builder.Load(DynamicFontType.NotoSansRegular, CancellationToken.None));
            _app.Host.Run(() => builder.Build(text, DynamicFontType.NotoSansRegular));

            Assert.Same(baked, text.TextRenderer.GlyphMap);
        }

        public void Dispose()
        {
            _app.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            // Deletion is best effort: an IOException is swallowed so that cleanup cannot fail the
            // test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
