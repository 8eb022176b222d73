/*
 * Checks the program's JSON layer: parsing text into object and array tokens and walking them by
 * path, key and index; deserializing with and without settings, where null handling decides
 * whether JSON nulls overwrite field initializers; and plugging the program's own converter into
 * Newtonsoft.Json through a proxy. The tests share only the Profile text and the small data
 * classes, and each builds its own tokens, settings and serializers, so they can run in any order.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using JsonParser.Contract;
using JsonParser.Enums;
using JsonParser.Implementation;
using Newtonsoft.Json;
using Xunit;
using JsonConvert = JsonParser.Implementation.JsonConvert;
using JsonSerializerSettings = JsonParser.Implementation.JsonSerializerSettings;
using Formatting = JsonParser.Enums.Formatting;

namespace Game.Tests
{
    /// <summary>011 JsonParser, the program's JSON wrapper (no services of its own: its classes are called directly).</summary>
    public class JsonParserTests
    {
        /// <summary>
        /// Profile nests an object and an array of objects so that one text serves key, path, index
        /// and typed lookups; its property order (name, level, wallet, friends) is what the
        /// Properties assertion compares.
        /// </summary>
        private const string Profile =
            "{\"name\":\"Ann\",\"level\":12,\"wallet\":{\"coins\":500},\"friends\":[{\"name\":\"Bo\"},{\"name\":\"Cy\"}]}";

        public class Wallet
        {
            public int coins;
        }

        [Fact]
        public void A_parsed_object_is_walked_by_path_key_and_index()
        {
            var profile = JsonObject.Parse(Profile);

            // The path mixes member and index steps: friends, then element 1 (the second friend,
            // Cy), then that element's name.
            Assert.Equal("Cy", profile.SelectToken("friends[1].name").ToObject<string>());
            Assert.Equal(500, profile.SelectToken("wallet", true).Value<int>("coins"));
            // With false a missing step yields null, and with true the same path throws a
            // JsonException.
            Assert.Null(profile.SelectToken("wallet.gems", false));
            Assert.Throws<JsonException>(() => profile.SelectToken("wallet.gems", true));
            Assert.Null(profile.SelectToken("gems"));

            var friends = Assert.IsAssignableFrom<IJsonArray>(profile["friends"]);
            Assert.Equal("Bo", friends[0].Value<string>("name"));
            // Path gives the element's place from the root: the array's name followed by its
            // index.
            Assert.Equal("friends[1]", friends[1].Path);
            Assert.IsAssignableFrom<IJsonObject>(friends.First());
            Assert.Null(profile["gems"]);
            Assert.Equal(12, profile.Value<int>("level"));
            Assert.Equal(JsonTokenType.Integer, profile.GetValue("level").Type);
            Assert.Null(profile.GetValue("gems"));
            Assert.Equal(500, profile["wallet"].ToObject<Wallet>().coins);
            // Properties keeps the order in which the keys appear in the text.
            Assert.Equal(new[] { "name", "level", "wallet", "friends" }, profile.Properties().Select(p => p.Name));
            Assert.IsAssignableFrom<IJsonArray>(profile.Properties().Last().Value);
            // Formatting.None writes compact text with no spaces or line breaks, so the result can
            // be compared as an exact string.
            Assert.Equal("{\"coins\":500}", profile["wallet"].ToString(Formatting.None));
            // Element 1 of [1,[2,3]] is the inner array, and enumerating it yields its two items.
            Assert.Equal(2, JsonArray.Parse("[1,[2,3]]")[1].Count());
        }

        public class Reward
        {
            /// <summary>
            /// The initializers ("none" and 1) are what survive when nulls are skipped, which tells
            /// the skipping and keeping cases apart.
            /// </summary>
            public string name = "none";
            public int? coins = 1;
        }

        [Fact]
        public void Nulls_in_the_text_are_kept_or_skipped_as_the_settings_say()
        {
            const string text = "{\"name\":null,\"coins\":null}";

            // NullValueHandling is a bool here, and false makes the reader pass over JSON nulls,
            // so name stays "none" and coins stays 1.
            var skipped = JsonConvert.DeserializeObject<Reward>(text, new JsonSerializerSettings { NullValueHandling = false });
            // Default settings keep the nulls, so both fields become null; passing null settings
            // on the next line keeps them as well.
            var kept = JsonConvert.DeserializeObject<Reward>(text, new JsonSerializerSettings());
            var noSettings = JsonConvert.DeserializeObject<Reward>(text, null);

            Assert.Equal("none", skipped.name);
            Assert.Equal(1, skipped.coins);
            Assert.Null(kept.name);
            Assert.Null(kept.coins);
            Assert.Null(noSettings.coins);
            // A new Reward serializes its initializers in field order.
            Assert.Equal("{\"name\":\"none\",\"coins\":1}", JsonConvert.SerializeObject(new Reward()));
            // An empty object sets nothing, so coins keeps its initializer of 1.
            Assert.Equal(1, JsonConvert.DeserializeObject<Reward>("{}").coins);
            Assert.Equal(4, ((Reward)JsonConvert.DeserializeObject("{\"coins\":4}", typeof(Reward))).coins);
            // The anonymous value only supplies the target type; its a = 0 is replaced by the
            // parsed 3.
            Assert.Equal(3, JsonConvert.DeserializeAnonymousType("{\"a\":3}", new { a = 0 }).a);
            // Converting an array token to the object interface yields null rather than throwing.
            Assert.Null(JsonConvert.ConvertObject<IJsonObject>(JsonArray.Parse("[]")));
        }

        public abstract class Shape
        {
        }

        public class Circle : Shape
        {
            public double radius;
        }

        public class Square : Shape
        {
            public double side;
        }

        /// <summary>Picks the shape by its "kind".</summary>
        private class ShapeReader : JsonConverterBase
        {
            public override object Read(IJsonObject reader, Type objectType, object existingValue, IJsonSerializerWrapper serializer)
            {
                // The kind property picks the concrete type, and any value other than "circle",
                // including a missing kind, is read as a Square.
                return reader.Value<string>("kind") == "circle" ? reader.ToObject<Circle>() : (object)reader.ToObject<Square>();
            }

            /// <summary>
            /// The converter is offered only where the target type is exactly the abstract Shape.
            /// </summary>
            public override bool CanConvert(Type objectType) => objectType == typeof(Shape);
        }

        private class SilentReader : ShapeReader
        {
            public override bool CanRead => false;
        }

        [Fact]
        public void A_custom_reader_plugs_into_deserialization_through_the_converter_proxy()
        {
            const string text = "[{\"kind\":\"circle\",\"radius\":2},{\"kind\":\"square\",\"side\":3}]";

            // The proxy adapts the program's converter to a Newtonsoft.Json converter, so the
            // library's own DeserializeObject uses it for each Shape element.
            var shapes = Newtonsoft.Json.JsonConvert.DeserializeObject<Shape[]>(text, new JsonConverterProxy(new ShapeReader()));

            Assert.Equal(2.0, Assert.IsType<Circle>(shapes[0]).radius);
            Assert.Equal(3.0, Assert.IsType<Square>(shapes[1]).side);
            // A reader that says it cannot read is left out, so the abstract type cannot be built.
            Assert.Throws<JsonSerializationException>(() =>
                Newtonsoft.Json.JsonConvert.DeserializeObject<Shape[]>(text, new JsonConverterProxy(new SilentReader())));

            // The default wrapper writes text to a TextWriter, and the written text is turned back
            // into UTF-8 bytes so that Deserialize reads the same JSON through a StreamReader.
            var wrapper = JsonSerializerWrapper.CreateDefault();
            var written = new StringWriter();
            wrapper.Serialize(written, new Circle { radius = 5 });
            using (var reader = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(written.ToString()))))
            {
                Assert.Equal(5.0, wrapper.Deserialize<Circle>(reader).radius);
                // The caller's reader stays open.
                Assert.True(reader.BaseStream.CanRead);
            }
        }
    }
}
