/*
 * Checks how the plural text resolver picks a text for a count under the main language in
 * GlobalAppParams, after it has been filled by one of three loaders: text nodes named by a
 * pattern, a dictionary keyed by a prefix, or a storage from IPluralTextStorageBuilder. Each test
 * sets the language first, then takes a resolver from the app, loads it, and resolves counts.
 * Loading from art or from a dictionary fails with an ArgumentException that names a missing key.
 * Resolving fails on a language with no rule and on a resolver that was never loaded.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Localization.API.PluralText;
using Core;
using Monosyne.Scene.V3;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 061/062 from the running program: the plural text resolver that the views take picks the text for a
    /// count by the rule of the app's main language, its texts loaded from art nodes, a dictionary or a text
    /// storage.
    /// </summary>
    [Collection("App")]
    public sealed class BRITEVEXLocalizationTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own app, because xUnit makes a new class instance per test; Dispose
        /// tears it down again.
        /// </summary>
        private readonly TestApp _app = TestApp.Start();

        /// <summary>
        /// This property is write-only because the tests only set the language. The value goes
        /// straight into the app's GlobalAppParams, where the resolver reads it at Resolve time.
        /// </summary>
        private string MainLanguage
        {
            set => _app.Resolve<GlobalAppParams>().MainLanguage = value;
        }

        [Fact]
        public void EnglishTextsFromADictionaryTakeOneOnlyForExactlyOne()
        {
            MainLanguage = "en";
            // All six categories are present under the "coin_" prefix, in no set order. The
            // English rule reaches only "one" and "other" among them.
            var texts = new Dictionary<string, string>
            {
                { "coin_other", "{0} coins" }, { "coin_zero", "no coins" }, { "coin_one", "{0} coin" },
                { "coin_two", "two coins" }, { "coin_few", "few coins" }, { "coin_many", "many coins" }
            };

            var resolver = _app.Resolve<IPluralTextResolver>().InitFromDictionary(texts, "coin_");

            // 1 is the only count that takes "one". 0 and 2 fall to "other" even though "zero" and
            // "two" texts exist, and 1.5 is not exactly one, so it also gets "other".
            Assert.Equal("{0} coin", resolver.Resolve(1));
            Assert.Equal("{0} coins", resolver.Resolve(0));
            Assert.Equal("{0} coins", resolver.Resolve(2));
            Assert.Equal("{0} coins", resolver.Resolve(1.5));
        }

        [Fact]
        public void RussianTextsFromArtNodesFollowTheLastDigits()
        {
            MainLanguage = "ru";
            // Each node's text is its own id, so the resolved text shows which node was chosen,
            // for example "day_one".
            var art = ArtTexts("day_{0}", "other", "zero", "one", "few", "many", "two");

            var resolver = _app.Resolve<IPluralTextResolver>().InitFromArt(art, "day_{0}");

            // 21 ends in 1 but not in 11, so it takes "one". 23 ends in 3, so "few". 11, 13 and 25
            // take "many", and the fraction 2.5 takes "other".
            Assert.Equal("day_one", resolver.Resolve(21));
            Assert.Equal("day_few", resolver.Resolve(23));
            Assert.Equal("day_many", resolver.Resolve(11));
            Assert.Equal("day_many", resolver.Resolve(13));
            Assert.Equal("day_many", resolver.Resolve(25));
            Assert.Equal("day_other", resolver.Resolve(2.5));
        }

        [Fact]
        public void RomanianTextsFromATextStorageTakeFewUpToNineteenInTheLastTwoDigits()
        {
            MainLanguage = "ro";
            // Only "one", "few" and "other" are stored, which covers every count checked below.
            var storage = _app.Resolve<IPluralTextStorageBuilder>()
                .WithOneText("one").WithFewText("few").WithOtherText("other").Build();

            var resolver = _app.Resolve<IPluralTextResolver>().InitFromTextStorage(storage);

            // 1 gives "one" and 0 gives "few". For 119 the last two digits are 19, which gives
            // "few". For 120 they are 20, and for 100 they are 00, and both give "other", so 0 and
            // 100 differ.
            Assert.Equal("one", resolver.Resolve(1));
            Assert.Equal("few", resolver.Resolve(0));
            Assert.Equal("few", resolver.Resolve(119));
            Assert.Equal("other", resolver.Resolve(120));
            Assert.Equal("other", resolver.Resolve(100));
        }

        [Fact]
        public void ChineseAlwaysTakesTheDefaultText()
        {
            MainLanguage = "zh";
            var storage = _app.Resolve<IPluralTextStorageBuilder>().WithOneText("one").WithOtherText("other").Build();

            var resolver = _app.Resolve<IPluralTextResolver>().InitFromTextStorage(storage);

            // Chinese has only the "other" category, so even 1 gets "other" although a "one" text
            // is stored.
            Assert.Equal("other", resolver.Resolve(1));
            Assert.Equal("other", resolver.Resolve(5));
        }

        [Fact]
        public void ALanguageWithoutARuleFails()
        {
            // "zh-TW" has no rule here while "zh" does, so the rule is looked up by the full code
            // as given.
            MainLanguage = "zh-TW";
            var storage = _app.Resolve<IPluralTextStorageBuilder>().WithOtherText("other").Build();
            var resolver = _app.Resolve<IPluralTextResolver>().InitFromTextStorage(storage);

            // Loading the storage succeeds; the missing rule shows up only when a count is
            // resolved.
            var error = Assert.Throws<AppException>(() => resolver.Resolve(1));
            Assert.Equal("Application doesn't support plural category for 'zh-TW' localization.", error.Message);
        }

        [Fact]
        public void LoadingFailsWhenAVariantIsMissingOrWasNeverLoaded()
        {
            MainLanguage = "en";
            // The art lacks "many", and the dictionary has only "other" and "one". The messages
            // checked below name "day_many" and "coin_zero".
            var art = ArtTexts("day_{0}", "other", "zero", "one", "two", "few");
            var texts = new Dictionary<string, string> { { "coin_other", "coins" }, { "coin_one", "coin" } };
            var resolver = _app.Resolve<IPluralTextResolver>();

            Assert.Contains("day_many", Assert.Throws<ArgumentException>(() => resolver.InitFromArt(art, "day_{0}")).Message);
            Assert.Contains("coin_zero", Assert.Throws<ArgumentException>(() => resolver.InitFromDictionary(texts, "coin_")).Message);
            // A resolver with no successful load throws as soon as a count is resolved.
            Assert.Throws<ArgumentException>(() => _app.Resolve<IPluralTextResolver>().Resolve(1));
        }

        public void Dispose()
        {
            _app.Dispose();
        }

        /// <summary>A container with a text node per category named by the pattern, each showing its own name.</summary>
        private ContainerNode ArtTexts(string pattern, params string[] categories)
        {
            var game = _app.Game;
            var container = new ContainerNode(game) { Id = "texts" };
            foreach (var category in categories)
            {
                // The pattern's {0} takes the category, so "day_{0}" with "few" becomes "day_few".
                var id = string.Format(pattern, category);
                container.AddChild(new BitmapTextNode(game) { Id = id, Text = id });
            }
            return container;
        }
    }
}
