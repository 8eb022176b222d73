/*
 * Evaluates template text and expressions against a per-call data message, using the lexer,
 * parser, AST and global scope inherited from Interpretator. EvalMessageExpr and EvalMessageString
 * each store the message in _message, reuse or build a cached AST for the exact input text, then
 * walk it with EvalNode. During that walk ResolveStringId looks identifiers up in the message
 * first. The constructor registers ten number-formatting callables, "$F0[" through "$F9[", and
 * ConvertToDouble is also called by SlotEngineExt.StrToFormat. Char holds named character codes
 * and a whitespace set.
 */
using System;
using ArtEngine.Core.ArtEngine.Parser;
using System.Collections.Generic;
using ArtEngine.Core.ArtEngine.Contract;
using System.Globalization;
using BRITEVEX.TextValueFormatter.Implementation;
using XLog;

namespace ArtEngine.Core.ArtEngine.Parser
{
    public class ArtEngineInterpretator : Interpretator
    {
        /// <summary>
        /// Shared by all instances; evaluation failures are written here as "ERROR: " plus the
        /// input, then the exception message.
        /// </summary>
        public static readonly Logger Log= LogManager.Default.GetLogger("ParserDebugger");

        /// <summary>
        /// Each Eval call overwrites this, setting null when no scope is passed, in which case
        /// ResolveStringId goes straight to the base lookup.
        /// </summary>
        private IDataMessage _message;
        /// <summary>
        /// Built once with "#,0"; each $F callable passes its own code as the second GetFormat
        /// argument.
        /// </summary>
        private StaticFormatterShort _formatter = new StaticFormatterShort("#,0");

        /// <summary>
        /// ASTs for EvalMessageExpr, keyed by the exact input text. An entry is added only after a
        /// successful parse, so failing input is lexed and parsed again on every call; nothing is
        /// ever removed.
        /// </summary>
        public Dictionary<string, KTreeNode> _parsedMessages;
        /// <summary>
        /// Kept apart from _parsedMessages because here the same text is lexed with ReadString and
        /// parsed with ParseString, giving a different tree than the expression path.
        /// </summary>
        public Dictionary<string, KTreeNode> _parsedMessagesString;

        public ArtEngineInterpretator()
        {
            _parsedMessages = new Dictionary<string, KTreeNode>();
            _parsedMessagesString = new Dictionary<string, KTreeNode>();
            // Each callable ignores its second argument, renders the first with ToString, parses
            // it with ConvertToDouble and formats it with the matching code; e.g. calling "$F2["
            // with "1500.5" yields GetFormat(1500.5, "$F2"). The ten entries differ only in key
            // and code.
            _scopeGlobe["$F0["] = (Func<object, object, object>)((callee, x) => {
                return this._formatter.GetFormat(ConvertToDouble(callee.ToString()), "$F0");
            });
            _scopeGlobe["$F1["] = (Func<object, object, object>)((callee, x) => {
                return this._formatter.GetFormat(ConvertToDouble(callee.ToString()), "$F1");
            });
            _scopeGlobe["$F2["] = (Func<object, object, object>)((callee, x) => {
                return this._formatter.GetFormat(ConvertToDouble(callee.ToString()), "$F2");
            });
            _scopeGlobe["$F3["] = (Func<object, object, object>)((callee, x) => {
                return this._formatter.GetFormat(ConvertToDouble(callee.ToString()), "$F3");
            });
            _scopeGlobe["$F4["] = (Func<object, object, object>)((callee, x) => {
                return this._formatter.GetFormat(ConvertToDouble(callee.ToString()), "$F4");
            });
            _scopeGlobe["$F5["] = (Func<object, object, object>)((callee, x) => {
                return this._formatter.GetFormat(ConvertToDouble(callee.ToString()), "$F5");
            });
            _scopeGlobe["$F6["] = (Func<object, object, object>)((callee, x) => {
                return this._formatter.GetFormat(ConvertToDouble(callee.ToString()), "$F6");
            });
            _scopeGlobe["$F7["] = (Func<object, object, object>)((callee, x) => {
                return this._formatter.GetFormat(ConvertToDouble(callee.ToString()), "$F7");
            });
            _scopeGlobe["$F8["] = (Func<object, object, object>)((callee, x) => {
                return this._formatter.GetFormat(ConvertToDouble(callee.ToString()), "$F8");
            });
            _scopeGlobe["$F9["] = (Func<object, object, object>)((callee, x) => {
                return this._formatter.GetFormat(ConvertToDouble(callee.ToString()), "$F9");
            });
        }

        /// <summary>
        /// Picks the decimal separator from the text itself: exactly one comma makes the comma the
        /// separator, otherwise exactly one dot makes the dot the separator, and anything else is
        /// parsed with CultureUS. E.g. "2,5" gives 2.5 through nc1 and "1.75" gives 1.75 through
        /// nc2. Surrounding whitespace is trimmed first, and null input throws at Trim.
        /// </summary>
        public static double ConvertToDouble(string input)
        {
            input = input.Trim();
            if (input == "0")
                return 0;
            // Both cultures change only the decimal separator and are created anew on every call.
            var nc1 = new CultureInfo("en") { NumberFormat = { NumberDecimalSeparator = "," } };
            var nc2 = new CultureInfo("en") { NumberFormat = { NumberDecimalSeparator = "." } };
            if (input.Contains(",") && input.Split(',').Length == 2)
                return Convert.ToDouble(input, nc1);
            if (input.Contains(".") && input.Split('.').Length == 2)
                return Convert.ToDouble(input, nc2);
            return Convert.ToDouble(input, CultureUS);
        }

        /// <summary>
        /// Evaluates input as a single expression and returns EvalNode's raw result. On a
        /// ParserError or any other exception it dumps tokens and AST for debugging and returns the
        /// input string itself instead of throwing.
        /// </summary>
        public object EvalMessageExpr(string input, IDataMessage scope = null)
        {
            _message = scope;

            try
            {
                // On a cache hit the lexer and parser are not touched, so GetTokens in the catch
                // blocks shows the tokens of the last text actually lexed, not this input.
                if (_parsedMessages.ContainsKey(input))
                {
                    _ast = _parsedMessages[input];
                }
                else
                {
                    _lexer.ReadExpr(input);
                    _parser = new Parser(GetTokens().ToArray());
                    _ast = _parser.ParseExpr();
                    // DumpAST runs only on the first parse of each distinct input.
                    ParserDebugger.DumpAST(GetAST(), input);
                    _parsedMessages.Add(input, _ast);
                }
                // The message reaches the evaluation only through _message, set above, which
                // ResolveStringId reads.
                object res = EvalNode(_ast, null);
                return res;
            }
            catch (ParserError e)
            {
                ParserDebugger.PrintError(input, e);
                ParserDebugger.DumpLexer(GetTokens());
                ParserDebugger.DumpAST(GetAST(), "");
                return input;
            }
            catch (Exception e)
            {
                Log.Info("ERROR: " + input);
                Log.Info(e.Message);
                ParserDebugger.DumpLexer(GetTokens());
                ParserDebugger.DumpAST(GetAST(), "");
                return input;
            }
        }

        /// <summary>
        /// Same flow as EvalMessageExpr, but the input is lexed as a string template. The result is
        /// cast to string, so a non-string result raises InvalidCastException, which the general
        /// catch turns into returning the input.
        /// </summary>
        public string EvalMessageString(string input, IDataMessage scope = null)
        {
            _message = scope;

            try
            {
                if (_parsedMessagesString.ContainsKey(input))
                {
                    _ast = _parsedMessagesString[input];
                }
                else
                {
                    _lexer.ReadString(input);
                    _parser = new Parser(GetTokens().ToArray());
                    _ast = _parser.ParseString();
                    ParserDebugger.DumpAST(GetAST(), input);
                    _parsedMessagesString.Add(input, _ast);
                }
                var res = (string)EvalNode(_ast, null);
                return res;
            }
            catch (ParserError e)
            {
                ParserDebugger.PrintError(input, e);
                ParserDebugger.DumpLexer(GetTokens());
                ParserDebugger.DumpAST(GetAST(), "");
                return input;
            }
            catch (Exception e)
            {
                Log.Info("ERROR: " + input);
                Log.Info(e.Message);
                ParserDebugger.DumpLexer(GetTokens());
                ParserDebugger.DumpAST(GetAST(), "");
                return input;
            }
        }

        /// <summary>
        /// Message values take precedence over the base scope; the base lookup is used when no
        /// message is set or TryGetMessage reports the id as absent.
        /// </summary>
        protected override object ResolveStringId(string id)
        {
            object value;
            if (_message != null && _message.TryGetMessage(id, out value))
            {
                return value;
            }
            return base.ResolveStringId(id);
        }
    }

    /// <summary>
    /// Named integer character codes for comparing against character values; the trailing comments
    /// show the printed character.
    /// </summary>
    public class Char
    {
        public const int CH_SQB_OPEN = 91; // [ 
        public const int CH_SQB_CLOSE = 93; // ]
        public const int CH_LEFT_PARENTHESIS = 40; // (
        public const int CH_RIGHT_PARENTHESIS = 41; // )
        public const int CH_CURLY_OPEN = 123; // {
        public const int CH_CURLY_CLOSE = 125; // }
        public const int CH_COLON = 58; // :
        public const int CH_SEMICOLON = 59; // ;
        public const int CH_COMMA = 44; // ,
        public const int CH_DOT = 46; // .
        public const int CH_QUESTION_MARK = 63; // ?
        public const int QUOTATION = 34; // "
        public const int CH_NUMBER_SIGN = 35; // #
        public const int CH_DOLLAR_SIGN = 36; // $
        public const int CH_PERCENT_SIGN = 37; // %
        public const int APOSTROPHE = 39; // '
        public const int CH_BACKSLASH = 92; // \
        public const int CH_CARAT = 94; // ^
        public const int UNDERSCORE = 95; // _
        public const int CH_ACCENT = 96; // `
        public const int CH_AT = 64; // @
        public const int CH_TILDE = 126; // ~
        public const int CH_EXCLAMATION_MARK = 33; // !
        public const int CH_ASTERISK = 42; // *
        public const int CH_PLUS_SIGN = 43; // +
        public const int CH_MINUS_SIGN = 45; // -
        public const int CH_EQ = 61; // =
        public const int CH_LT = 60; // <
        public const int CH_GT = 62; // >
        public const int CH_FORWARD_SLASH = 47; // /
        public const int CH_AMPERSAND = 38; // &
        public const int CH_PIPELINE = 124; // |
        public const int SPACE = 32;
        public const int NO_BRAKABLE_SPACE = 160;
        public const int CHAR_TAB = 9;
        public const int LINE_END = 10;
        public const int LINE_TAB = 11;
        public const int FORM_FEED = 12;
        public const int CH_CARRIAGE_RETURN = 13;
        public const int NEXT_LINE = 133;
        public const int CH_NUM_0 = 48;
        public const int CH_NUM_1 = 49;
        public const int CH_NUM_2 = 50;
        public const int CH_NUM_3 = 51;
        public const int CH_NUM_4 = 52;
        public const int CH_NUM_5 = 53;
        public const int CH_NUM_6 = 54;
        public const int CH_NUM_7 = 55;
        public const int CH_NUM_8 = 56;
        public const int CH_NUM_9 = 57;
        public const int CH_UPPER_A = 65;
        public const int CH_UPPER_C = 67;
        public const int CH_UPPER_F = 70;
        public const int CH_UPPER_M = 77;
        public const int CH_UPPER_T = 84;
        public const int CH_UPPER_Z = 90;
        public const int CH_LOW_A = 97;
        public const int CH_LOW_C = 99;
        public const int CH_LOW_F = 102;
        public const int CH_LOW_M = 109;
        public const int CH_LOW_T = 116;
        public const int CH_LOW_Z = 122;
        /// <summary>
        /// Codes treated as whitespace: space, tab, line feed, vertical tab, form feed and carriage
        /// return, plus non-breaking space (160) and next line (133).
        /// </summary>
        public static int[] WHITESPACE = new[] { Char.SPACE, Char.NO_BRAKABLE_SPACE, Char.CHAR_TAB, Char.LINE_END, Char.LINE_TAB, Char.FORM_FEED, Char.CH_CARRIAGE_RETURN, Char.NEXT_LINE };
    }

}
