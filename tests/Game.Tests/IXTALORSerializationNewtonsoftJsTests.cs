/*
 * Checks the message coder and the DTO formatter that the app's container resolves; each test
 * starts and disposes its own app. The field-only Envelope class has a string body field. It shows
 * how each one handles JSON that isn't a string there: the coder turns a nested object or a scalar
 * into compact JSON text, and an array into null, while still reading the fields after it. The
 * formatter fails on an object in that field. Bad input comes out as MessageCoderException or
 * DtoFormatterException wrapping the JsonException.
 */
using System;
using IXTALOR.Serialization;
using Newtonsoft.Json;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 020 IXTALOR.Serialization.NewtonsoftJson from the running program: the container's message coder and
    /// DTO formatter.
    /// </summary>
    [Collection("App")]
    public class IXTALORSerializationNewtonsoftJsTests
    {
        /// <summary>
        /// Public fields are serialized in declaration order, as the expected strings show: kind,
        /// body, seq.
        /// </summary>
        public class Envelope
        {
            public string kind;
            public string body;
            public int seq;
        }

        [Fact]
        public void The_message_coder_encodes_messages_and_decodes_a_nested_object_in_a_text_field_as_compact_json()
        {
            using (var app = TestApp.Start())
            {
                var coder = app.Resolve<IMessageCoder<string>>();

                var encoded = coder.Encode(new Envelope { kind = "chat", body = "{\"a\": 1}", seq = 3 });
                var decoded = (Envelope)coder.Decode("{\"kind\":\"gift\",\"body\":{ \"coins\" : 5, \"tags\": [\"x\"] },\"seq\":4}", typeof(Envelope));
                var scalar = (Envelope)coder.Decode("{\"kind\":\"gift\",\"body\":12,\"seq\":5}", typeof(Envelope));

                // Encoding keeps a string body as an escaped string, space included. Only decoding
                // reshapes body text.
                Assert.Equal("{\"kind\":\"chat\",\"body\":\"{\\\"a\\\": 1}\",\"seq\":3}", encoded);
                // The nested object's whitespace is dropped and its keys stay in their order, so {
                // "coins" : 5, ... } becomes {"coins":5,"tags":["x"]}.
                Assert.Equal("{\"coins\":5,\"tags\":[\"x\"]}", decoded.body);
                Assert.Equal(4, decoded.seq);
                // A number in the text field becomes its JSON text, so 12 is read as "12".
                Assert.Equal("12", scalar.body);
            }
        }

        [Fact]
        public void The_message_coder_decodes_the_fields_after_an_array_in_a_text_field()
        {
            using (var app = TestApp.Start())
            {
                var decoded = (Envelope)app.Resolve<IMessageCoder<string>>().Decode("{\"kind\":\"gift\",\"body\":[\"x\",\"y\"],\"seq\":6}", typeof(Envelope));

                // The array gives null, but seq 6 is still read, so the whole array is skipped
                // rather than ending the read.
                Assert.Null(decoded.body);
                Assert.Equal(6, decoded.seq);
            }
        }

        [Fact]
        public void The_message_coder_reports_bad_input_as_MessageCoderException()
        {
            using (var app = TestApp.Start())
            {
                var coder = app.Resolve<IMessageCoder<string>>();

                // Truncated JSON fails in Newtonsoft, and the coder wraps that JsonException.
                var decodeError = Assert.Throws<MessageCoderException>(() => coder.Decode("{\"kind\":", typeof(Envelope)));
                Assert.IsAssignableFrom<JsonException>(decodeError.InnerException);
                // A Loop pointing at itself makes Newtonsoft's serializer throw on the reference
                // loop. Encode wraps that failure the same way as decode errors.
                var loop = new Loop();
                loop.Next = loop;
                Assert.IsAssignableFrom<JsonException>(Assert.Throws<MessageCoderException>(() => coder.Encode(loop)).InnerException);
            }
        }

        /// <summary>
        /// Exists only to build a self-reference for the encode failure above.
        /// </summary>
        public class Loop
        {
            public Loop Next;
        }

        [Fact]
        public void The_dto_formatter_formats_dtos_and_reports_bad_text_as_DtoFormatterException()
        {
            using (var app = TestApp.Start())
            {
                var formatter = app.Resolve<IDtoFormatter>();

                var text = formatter.Serialize(new Envelope { kind = "gift", body = "b", seq = 2 });
                // The formatter gives the same compact, field-ordered text as the coder. The
                // generic and the Type-taking Deserialize both read it back.
                Assert.Equal("{\"kind\":\"gift\",\"body\":\"b\",\"seq\":2}", text);
                Assert.Equal(2, formatter.Deserialize<Envelope>(text).seq);
                Assert.Equal("gift", ((Envelope)formatter.Deserialize(typeof(Envelope), text)).kind);

                // A JSON array can't become an Envelope. The message quotes the input in single
                // quotes, and the inner exception holds the cause.
                var typed = Assert.Throws<DtoFormatterException>(() => formatter.Deserialize<Envelope>("[1]"));
                Assert.Contains("'[1]'", typed.Message);
                Assert.NotNull(typed.InnerException);
                // Without the coder's converter, an object aimed at a text field does not become text.
                Assert.Throws<DtoFormatterException>(() => formatter.Deserialize(typeof(Envelope), "{\"body\":{\"a\":1}}"));
            }
        }
    }
}
