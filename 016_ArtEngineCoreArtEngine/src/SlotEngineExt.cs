/*
 * Extension helpers convert JSON tokens and loose objects into strings, numbers, booleans, arrays
 * and dictionaries. The other part is a text template pipeline. ModifyName first replaces {key}
 * placeholders with values from an IDataMessage (recursively through DeepModifyName), then
 * resolves $T[cond?a:b] ternaries, then $S[StringEquals(a,b)] comparisons, then $M[...]
 * arithmetic. Because placeholders are filled first, conditions and math see the inserted values.
 * GetCondition, ParseList and GetCalcTextMath run text through ModifyName before reading $C[...],
 * list literals or math. StrToFormat formats the numbers in finished text, and FindInTree walks
 * dotted paths through message data.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Implementation.Math;
using ArtEngine.Core.ArtEngine.Parser;
using JsonParser.Contract;
using JsonParser.Implementation;
using BRITEVEX.TextValueFormatter.Implementation;
using System.Linq;
using System.Collections.Generic;
using XLog;

namespace ArtEngine.Core.ArtEngine
{
    public static class SlotEngineExt
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("Ext");

        public static string Str(this object str)
        {
            return Convert.ToString(str);
        }

        /// <summary>
        /// A null token yields def; any other token yields its ToString text.
        /// </summary>
        public static string Str(this IJsonToken input, string def = "")
        {
            if (input == null) return def;
            return input == null ? String.Empty : input.ToString();
        }

        public static int Int(this IJsonToken str)
        {
            return str.ToObject<int>();
        }

        public static double Double(this IJsonToken str)
        {
            return Convert.ToDouble(str.ToString(), CultureInfo.InvariantCulture);
        }

        public static double Double(this string str)
        {
            return Convert.ToDouble(str, CultureInfo.InvariantCulture);
        }

        public static int Int(this string str)
        {
            return Convert.ToInt32(str, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A string is parsed with the invariant culture, a long is narrowed with Convert.ToInt32
        /// (OverflowException outside the int range), and an int is unboxed. Anything else goes
        /// through a JSON token conversion.
        /// </summary>
        public static int Int(this object str)
        {
            if (str is string)
            {
                return Int((string)str);
            }
            if (str is long)
            {
                return Convert.ToInt32((long)str, CultureInfo.InvariantCulture);
            }
            if (str is int)
            {
                return (int)str;
            }

            return JsonConvert.ConvertObject(str).ToObject<int>();
        }

        /// <summary>
        /// JSON tokens are routed to the token overload, so a null token is never reached here;
        /// other values use Convert.ToBoolean.
        /// </summary>
        public static bool Bool(this object str)
        {
            if (str is IJsonToken)
            {
                return Bool((IJsonToken)str);
            }

            return Convert.ToBoolean(str);
        }

        public static bool Bool(this string str)
        {
            return Convert.ToBoolean(str);
        }

        /// <summary>
        /// A null token gives def; otherwise the token's own bool conversion decides.
        /// </summary>
        public static bool Bool(this IJsonToken str, bool def = false)
        {
            return str == null ? def : str != null && str.ToObject<bool>();
        }

        public static string[] GetStringArr(this object data)
        {
            return JsonConvert.ConvertObject(data).Select(x => x.ToObject<string>()).ToArray();
        }

        /// <summary>
        /// An int[] argument is returned as the same instance, not copied; other inputs are
        /// converted element by element from JSON.
        /// </summary>
        public static int[] GetIntArr(this object data)
        {
            var input = data as int[];
            return input != null ? input : JsonConvert.ConvertObject(data).Select(x => x.ToObject<int>()).ToArray();
        }

        public static double[] GetDoubleArr(this object data)
        {
            var input = data as double[];
            return input != null ? input : JsonConvert.ConvertObject(data).Select(x => x.ToObject<double>()).ToArray();
        }

        public static int[][] GetDoubleIntArr(this object data)
        {
            return
                JsonConvert.ConvertObject(data)
                    .Select(array => array.Select(x => x.ToObject<int>()).ToArray())
                    .ToArray();
        }

        public static int[] GetIntArrFromString(string input)
        {
            return JsonConvert.DeserializeObject<int[]>(input);
        }

        public static IJsonArray GetJArray(this object data)
        {
            return JsonConvert.ConvertObject<IJsonArray>(data);
        }

        public static IJsonArray GetAsJArray(this object data)
        {
            return data as IJsonArray;
        }

        public static IJsonToken GetAsJToken(this object data)
        {
            return data as IJsonToken;
        }

        public static IJsonObject GetJObject(this object obj)
        {
            return JsonConvert.ConvertObject<IJsonObject>(obj);
        }

        public static IJsonToken GetJToken(this object obj)
        {
            return JsonConvert.ConvertObject(obj);
        }

        public static Dictionary<string, object> ParseJObject(this object obj)
        {
            var jObject = JsonConvert.ConvertObject<IJsonObject>(obj);

            var result = jObject.Properties().ToDictionary(x => x.Name, x => (object)x.Value);

            return result;
        }

        /// <summary>
        /// An existing List&lt;Dictionary&lt;string, object&gt;&gt; is returned as is. Otherwise
        /// each array element becomes a dictionary through ParseJObject, whose values stay JSON
        /// tokens.
        /// </summary>
        public static List<Dictionary<string, object>> ParseJArray(this object obj)
        {
            var arr = obj as List<Dictionary<string, object>>;
            if (arr != null)
            {
                return arr;
            }

            var jsonArray = GetJArray(obj);
            var result = new List<Dictionary<string, object>>();
            foreach (var o in jsonArray)
            {
                result.Add(ParseJObject(o));
            }

            return result;
        }

        /// <summary>
        /// A null object gives null. Each property becomes a message entry holding the raw token
        /// value; Dictionary.Add throws ArgumentException if a name repeats.
        /// </summary>
        public static IDataMessage ParseContext(this IJsonObject arr)
        {
            if (arr == null)
            {
                return null;
            }

            var result = new Dictionary<string, object>();
            foreach (var o in arr.Properties())
            {
                result.Add(o.Name, o.Value);
            }

            return new Message(result);
        }

        public static bool HasTernaryVal(string text)
        {
            return Regex.Matches(text, @"\$T\[(.*?)\]").Count != 0;
        }

        /// <summary>
        /// Replaces each $S[StringEquals(a,b)] with "True" or "False". Both operands are trimmed
        /// and run through GetCalcText before an exact, case-sensitive string comparison, so
        /// "$S[StringEquals($M[1+1], 2)]" compares "2" with "2" and gives "True". The lazy groups
        /// split at the first comma. The first match seeds result from text, and string.Replace
        /// replaces every identical occurrence at once.
        /// </summary>
        static string GetStringEquals(string text)
        {
            var isEquals = Regex.Matches(text, @"\$S\[StringEquals\((.*?),(.*?)\)\]", RegexOptions.IgnoreCase);
            if (isEquals.Count == 0)
            {
                return text;
            }

            string result = string.Empty;
            int i = 0;

            foreach (Match isDisabled in isEquals)
            {
                string v = GetCalcText(isDisabled.Groups[1].Value.Trim());
                string p = GetCalcText(isDisabled.Groups[2].Value.Trim());
                i++;
                if (i == 1)
                {
                    result = text.Replace(isDisabled.Groups[0].Value, v.Equals(p).ToString());
                }
                result = result.Replace(isDisabled.Groups[0].Value, v.Equals(p).ToString());
            }

            return result;
        }

        /// <summary>
        /// Replaces each $T[cond?a:b] with one branch. The condition is the text before the first
        /// '?', and the branches are split at ':'. Both branches pass through GetCalcText before
        /// ProcessIf chooses, so "$T[1&gt;0?yes:no]" becomes "yes". Input without '?' or ':' makes
        /// the array indexing throw, which ModifyName rethrows as ArgumentException.
        /// </summary>
        static string GetTernaryVal(string text)
        {
            // A bracketed block in a branch, such as $M[...], is taken whole.
            var ternary = Regex.Matches(text, @"\$T\[((?:\[.*?\]|.)*?)\]");
            if (ternary.Count == 0)
            {
                return text;
            }

            string result = string.Empty;
            int i = 0;

            foreach (Match isDisabled in ternary)
            {
                string[] parts = isDisabled.Groups[1].Value.Split('?');
                string condition = parts[0];
                string[] expressions = parts[1].Split(':');
                string trueExpr = GetCalcText(expressions[0]);
                string falseExpr = GetCalcText(expressions[1]);
                i++;
                string preResult = ProcessIf(condition) ? trueExpr : falseExpr;
                if (i == 1)
                {
                    result = text.Replace(isDisabled.Groups[0].Value, preResult);
                }
                result = result.Replace(isDisabled.Groups[0].Value, preResult);
            }

            return result;
        }

        public static string GetCalcTextMath(string text, IDataMessage msg)
        {
            return GetCalcText(ModifyName(text, msg));
        }

        /// <summary>
        /// Replaces each $M[expr] with CalculateMath(expr). The lazy pattern ends at the first ']',
        /// so the expression itself can't contain brackets; "$M[(1+2)*3]" passes "(1+2)*3".
        /// </summary>
        static string GetCalcText(string text)
        {
            string result = string.Empty;
            MatchCollection mathexpr = Regex.Matches(text, @"\$M\[(.*?)\]");

            if (mathexpr.Count == 0)
            {
                return text;
            }

            int i = 0;

            foreach (Match isDisabled in mathexpr)
            {
                i++;
                if (i == 1)
                {
                    result = text.Replace(isDisabled.Groups[0].Value, CalculateMath(isDisabled.Groups[1].Value));
                }
                result = result.Replace(isDisabled.Groups[0].Value, CalculateMath(isDisabled.Groups[1].Value));
            }

            return result;
        }

        /// <summary>
        /// Checks the codes $F1 through $F9 in that order and returns the first one the text
        /// contains, or (null, false) when none is present.
        /// </summary>
        public static Tuple<string, bool> IsFormat(string text)
        {
            var formats = new[]
            {
                "$F1", "$F2", "$F3", "$F4", "$F5", "$F6", "$F7", "$F8", "$F9"
            };

            foreach (var format in formats)
            {
                if (text.Contains(format))
                {
                    return new Tuple<string, bool>(format, true);
                }
            }

            return new Tuple<string, bool>(null, false);
        }

        /// <summary>
        /// Formats numbers inside text. "not", a single space or empty text is returned untouched.
        /// The regex finds either "$Fx[number]" or a bare number. A bare number uses the
        /// formatter's own format. A $F match takes its code from the marker, strips the marker and
        /// brackets, then formats the number with that code. E.g. "Win $F2[1500.5]" becomes "Win
        /// 1500.5", then its 1500.5 is replaced by GetFormat(1500.5, "$F2").
        /// </summary>
        public static string StrToFormat(string text, string format = "#,0")
        {
            if (format == "not" || text == " " || text == string.Empty)
            {
                return text;
            }

            var result = text;

            try
            {
                var formatter = new StaticFormatterShort(format);
                var regex = new Regex(@"\$F.\[[0-9]*[.,]?[0-9]+\]|[0-9]*[.,]?[0-9]+");
                var matches = regex.Matches(result);

                if (matches.Count == 0)
                {
                    return result;
                }

                // The matches come from the text before any replacement, so ReplaceWholeNumber's
                // boundaries keep formatted output from being matched again as a shorter number.
                foreach (Match match in matches)
                {
                    if (match.Groups[0].Value.Contains("$F"))
                    {
                        var temp = String.Empty;
                        foreach (Match replace in new Regex(@"\$F.").Matches(match.Groups[0].Value))
                        {
                            format = replace.Groups[0].Value;
                        }
                        foreach (Match replace in new Regex(@"\$F.\[(.*?)\]").Matches(match.Groups[0].Value))
                        {
                            temp = replace.Groups[1].Value;
                            result = result.Replace(replace.Groups[0].Value, replace.Groups[1].Value);
                        }
                        result = ReplaceWholeNumber(result, temp, formatter.GetFormat(ArtEngineInterpretator.ConvertToDouble(temp), format));
                    }
                    else
                    {
                        result = ReplaceWholeNumber(result, match.Groups[0].Value, formatter.GetFormat(ArtEngineInterpretator.ConvertToDouble(match.Groups[0].Value)));
                    }
                }

                Log.Trace("SLOTENGINE: " + result);
            }
            catch (FormatException e)
            {
                // The rethrown message carries the last $F code seen, the text as far as it was
                // rewritten, and the original exception.
                throw new FormatException(string.Format("format: {0}, text: {1}, {2}", format, result, e));
            }

            return result;
        }

        /// <summary>
        /// Replaces every whole occurrence of the number text, so equal numbers elsewhere in the
        /// string are formatted too, but not the digits inside a longer number.
        /// </summary>
        static string ReplaceWholeNumber(string text, string number, string formatted)
        {
            // The lookbehind rejects a preceding digit, dot or comma, and the lookahead rejects a
            // following digit or a separator plus digit. For number "5" in "5 and 15 and 5.5",
            // only the first "5" is replaced. The evaluator lambda inserts formatted literally, so
            // a '$' in it is not read as a group reference.
            return Regex.Replace(text, @"(?<![0-9.,])" + Regex.Escape(number) + @"(?![0-9]|[.,][0-9])", m => formatted);
        }

        /// <summary>
        /// Null or empty text counts as true. Text without $C[...] gives false, and with several $C
        /// blocks only the last one's result is returned.
        /// </summary>
        public static bool GetCondition(string text, IDataMessage msg)
        {
            if (string.IsNullOrEmpty(text))
            {
                return true;
            }

            bool result = false;
            MatchCollection isDisabledExpr = Regex.Matches(ModifyName(text, msg), @"\$C\[(.*?)\]");
            foreach (Match isDisabled in isDisabledExpr)
            {
                result = ProcessIf(isDisabled.Groups[1].Value);
            }

            return result;
        }

        /// <summary>
        /// Without a bracket group, the processed text is used as a message key whose value must be
        /// enumerable. Otherwise the bracket contents are split at commas: "a:b" expands to the
        /// inclusive int range, and other items stay as untrimmed strings. E.g. "[1:3,x]" gives 1,
        /// 2, 3, "x". A range with max below min - 1 makes Enumerable.Range throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static object[] ParseList(string list, IDataMessage message)
        {
            var modified = ModifyName(list, message);

            var matchGroup = Regex.Match(modified, @"\[(.*?)\]");
            if (matchGroup.Length == 0)
            {
                return message.GetMessage<System.Collections.IEnumerable>(modified).Cast<object>().ToArray();
            }

            var sourceList = new List<object>();
            var source = matchGroup.Groups[1].Value.Split(',');

            foreach (var s in source)
            {
                if (s.Contains(':'))
                {
                    var temp = s.Split(':');
                    var min = int.Parse(temp[0]);
                    var max = int.Parse(temp[1]);
                    sourceList.AddRange(Enumerable.Cast<object>(Enumerable.Range(min, max - min + 1)));
                }
                else
                {
                    sourceList.Add(s);
                }
            }

            return sourceList.ToArray();
        }

        /// <summary>
        /// The order matters: placeholders are filled first so ternaries, comparisons and math
        /// operate on actual values, and ternaries run before StringEquals and $M so a chosen
        /// branch can still hold those forms. Any failure is rethrown as ArgumentException with the
        /// text as far as it was rewritten.
        /// </summary>
        public static string ModifyName(string text, IDataMessage msg)
        {
            try
            {
                text = DeepModifyName(text, msg);
                text = GetTernaryVal(text);
                text = GetStringEquals(text);
                text = GetCalcText(text);
            }
            catch (Exception e)
            {
                throw new ArgumentException(string.Format("text: {0} - msg: {1} - {2}", text, msg, e));
            }

            return text;
        }

        public static bool ProcessIf(string isDisabled)
        {
            return MathParser.ProcessIf(isDisabled);
        }

        /// <summary>
        /// Scans characters with a brace depth counter. An outermost '{' starts a new builder and
        /// is dropped, while inner braces are kept, so "{a{b}}" passes "a{b}" to ModifyName, which
        /// resolves {b} before the outer key is looked up. A closing '}' at depth zero replaces the
        /// builder with the value. For "a{x}b" with x = 2.5 the builders are "a", "2.5", "b",
        /// giving "a2.5b". An unclosed '{' just drops the brace, and a stray '}' throws.
        /// </summary>
        static string DeepModifyName(string input, IDataMessage message)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }
            var container = new List<StringBuilder> { new StringBuilder() };

            int level = 0;
            int current = 0;
            foreach (var c in input)
            {
                if (c == '{')
                {
                    level++;
                    if (level == 1)
                    {
                        container.Add(new StringBuilder());
                        current++;
                        continue;
                    }
                }

                if (c == '}')
                {
                    level--;
                    if (level == 0)
                    {
                        var findKey = ModifyName(container[current].ToString(), message);
                        var computedObject = message.GetMessage<object>(findKey);
                        // A missing value is inserted as the text "null"; other values use their
                        // ToString unless replaced below.
                        var insertValue = computedObject?.ToString() ?? "null";
                        JsonToken jsonToken = computedObject as JsonToken;
                        // JSON tokens are unwrapped so a numeric token can be treated as double or
                        // float below.
                        if (jsonToken != null) computedObject = jsonToken.ToObject<object>();
                        // Doubles and floats are written with the invariant culture so the decimal
                        // mark is always '.', whatever the current culture.
                        if (computedObject is double)
                        {
                            var value = (double)computedObject;
                            insertValue = value.ToString(string.Empty, CultureInfo.InvariantCulture);
                        }
                        else if (computedObject is float)
                        {
                            var value = (float)computedObject;
                            insertValue = value.ToString(string.Empty, CultureInfo.InvariantCulture);
                        }
                        container[current] = new StringBuilder(insertValue);

                        container.Add(new StringBuilder());
                        current++;
                        continue;
                    }
                    if (level < 0)
                    {
                        throw new InvalidOperationException("Invalid count of scopes in " + input);
                    }
                }

                container[current].Append(c);
            }

            return container.Count != 1
                ? string.Join(string.Empty, container.Select(x => x.ToString()))
                : container[0].ToString();
        }

        /// <summary>
        /// Registers the six functions with ParserFunction before each evaluation, then returns the
        /// value as invariant-culture text.
        /// </summary>
        public static string CalculateMath(string expr)
        {
            ParserFunction.AddFunction("pi", new PiFunction());
            ParserFunction.AddFunction("exp", new ExpFunction());
            ParserFunction.AddFunction("pow", new PowFunction());
            ParserFunction.AddFunction("sin", new SinFunction());
            ParserFunction.AddFunction("abs", new AbsFunction());
            ParserFunction.AddFunction("sqrt", new SqrtFunction());

            var value = MathParser.Process(expr);

            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns "True" or "False" from Boolean.ToString.
        /// </summary>
        public static string CalculateCondition(string expr)
        {
            return Convert.ToString(ProcessIf(expr));
        }

        /// <summary>
        /// Follows a dotted path: the first segment is read from the message, and each later
        /// segment indexes a list or dictionary. E.g. "items.0.name" reads items, then its element
        /// 0, then that element's "name". A null step or an empty or whitespace key yields null.
        /// </summary>
        public static object FindInTree(string key, IDataMessage message)
        {
            if (string.IsNullOrWhiteSpace(key))
                return null;

            var node = key.Split(new[] { "." }, StringSplitOptions.RemoveEmptyEntries);

            var current = message.GetMessage<object>(node[0]);

            for (int i = 1; i < node.Length; i++)
            {
                if (current == null)
                    return null;
                current = FindInTree(node[i], current);
            }

            return current;
        }

        /// <summary>
        /// A list needs a numeric segment, and non-numeric text gives null, though an out-of-range
        /// index throws. A Dictionary&lt;string, object&gt; is read with its indexer, so a missing
        /// key throws KeyNotFoundException. Any other type gives null.
        /// </summary>
        static object FindInTree(string key, object obj)
        {
            var list = obj as IList<object>;
            if (list != null)
            {
                int index;
                if (int.TryParse(key, out index))
                {
                    return list[index];
                }
                return null;
            }

            var message = obj as Dictionary<string, object>;
            if (message != null)
                return message[key];
            return null;
        }
    }
}
