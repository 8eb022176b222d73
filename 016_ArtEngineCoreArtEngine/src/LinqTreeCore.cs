/*
 * Resolves dotted path expressions against data held in an IDataMessage, walking JSON tokens,
 * lists and dictionaries and applying LINQ-like operators such as where, select, count and
 * distinct. LinqParse splits the path, looks up its first segment as a message key, then hands the
 * remaining segments to TryFindInTree, which consumes one segment per loop pass. Each segment is
 * first tried against the operator patterns; only when none matches is it used as a key, index or
 * count for the current node's type. Lambda operators bind their parameter to each item in a
 * nested message and call LinqParse again on <path> placeholders in the body.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Implementation.Math;
using JsonParser.Contract;
using JsonParser.Enums;
using JsonParser.Implementation;
using SF.Common.Logging;
using XLog;

namespace ArtEngine.Core.ArtEngine
{
    using Linq.Extras;
    using Monosyne.Ext;

    using Object = System.Object;


    public class LinqTreeCore
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("LinqTreeCore", null);

        /// <summary>
        /// Shared operator signature: it gets the current node as a list of objects plus the
        /// segment's regex match, writes the new node to the out parameter, and returns false to
        /// stop operator handling.
        /// </summary>
        private delegate bool LinqOperatorDelegate(out Object obj, IEnumerable<object> collection, Match match, IDataMessage message);

        /// <summary>
        /// A segment can match several patterns, for example select(x =&gt; ...) also matches the
        /// bare lambda pattern, so the first hit in the dictionary's enumeration order decides. The
        /// bare (x =&gt; ...) form filters like where. A plain "count" segment without parentheses
        /// matches none and is handled by TryFindInTree.
        /// </summary>
        private static readonly Dictionary<Regex, LinqOperatorDelegate> Operators = new Dictionary<Regex, LinqOperatorDelegate>()
         {
             {new Regex(@"(?<=contains\()(.*)(?=\))", RegexOptions.IgnoreCase), ContainsOperator},
             {new Regex(@"(?<=select\()([^\=]*)\=\>(.*)(?=\))", RegexOptions.IgnoreCase), SelectOperator},
             {new Regex(@"(?<=selectMany\()([^\=]*)\=\>(.*)(?=\))", RegexOptions.IgnoreCase), SelectManyOperator},
             {new Regex(@"(?<=where\()([^\=]*)\=\>(.*)(?=\))", RegexOptions.IgnoreCase), WhereOperator},
             {new Regex(@"(?<=\()([^\=]*)\=\>(.*)(?=\))"), WhereOperator},
             {new Regex(@"count\( *?\)", RegexOptions.IgnoreCase),  CountOperator},
             {new Regex(@"distinct\(\)", RegexOptions.IgnoreCase),  DistinctOperator},
             {new Regex(@"firstOrDefault\(\)", RegexOptions.IgnoreCase),  FirstOrDefaultOperator},
             {new Regex(@"isNull\(\)", RegexOptions.IgnoreCase),  IsNull},
         };

        /// <summary>
        /// Splits on dots except those after an unclosed parenthesis or a backslash, drops blank
        /// parts, then turns escaped "\." into a dot. Example: "msg.items.where(x =&gt;
        /// &lt;x.id&gt; == 3).count()" gives "msg", "items", "where(x =&gt; &lt;x.id&gt; == 3)" and
        /// "count()".
        /// </summary>
        static string[] SplitPath(string path)
        {
            return  Regex.Split(path, @"(?<!\([^\)]+|\\)\.").Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x.Replace(@"\.", ".")).ToArray();
        }

        /// <summary>
        /// Returns the resolution result even when the found value is not a T, in which case value
        /// is default(T).
        /// </summary>
        public static bool LinqParse<T>(string path, out T value, IDataMessage source)
        {
            object obj;
            var result = LinqParse(path, out obj, source);
            value = obj is T ? (T)obj : default(T);

            return result;
        }

        /// <summary>
        /// Needs at least two segments: the first names a top-level message entry and the rest are
        /// followed from index 1. A walk that fails returns false but leaves value set to that
        /// top-level entry.
        /// </summary>
        static bool LinqParse(string path, out Object value, IDataMessage source)
        {
            value = null;
            if (string.IsNullOrWhiteSpace(path))
                return false;

            var lPath = SplitPath(path);
            if (lPath.Length < 2)
                return false;

            Object srcObj;
            if (source.TryGetMessage(lPath[0], out srcObj))
            {
                value = srcObj;

                Object v;
                if (TryFindInTree(srcObj, lPath, out v, 1, source))
                    value = v;
                else
                    return false;

                return true;
            }

            return false;
        }

        /// <summary>
        /// On the first matching pattern the current node is copied into a list and the operator's
        /// result replaces it. Returns true when an operator ran, false when none matched or the
        /// operator returned false.
        /// </summary>
        static bool UseOperators(ref object obj, string key, IDataMessage message)
        {
            foreach (var op in Operators)
            {
                var match = op.Key.Match(key);
                if (match.Success)
                {
                    // The message keeps {0} and {1} placeholders, which TryFindInTree fills with
                    // the segment and the path.
                    var collection = (obj as IEnumerable)?.Cast<object>().ToList();
                    if (collection == null)
                        throw new InvalidOperationException("Element '{0}' path: '{1}' try use LINQ operator but it is not a enumerable");

                        if(!op.Value(out obj, collection , match, message))
                        break;

                        // Select and Where return lazy queries that capture the message;
                        // materializing here runs them once, while scalar results such as counts
                        // pass through unchanged.
                        obj = (obj as IEnumerable<object>)?.ToList() ?? obj;

                    return true;
                }
            }

            return false;
        }

        static bool DistinctOperator(out Object result, IEnumerable<Object> collection, Match match, IDataMessage message)
        {
            result = collection.Distinct();
            return true;
        }

        static bool FirstOrDefaultOperator(out Object result, IEnumerable<Object> collection, Match match, IDataMessage message)
        {
            result = collection.FirstOrDefault();
            return true;
        }

        static bool IsNull(out Object result, IEnumerable<Object> collection, Match match, IDataMessage message)
        {
            result = collection.IsNullOrEmpty();
            return true;
        }

        static bool SelectOperator(out Object obj, IEnumerable<Object> collection, Match match, IDataMessage message)
        {
            obj = collection.Select(v => GetItemFromSelectQuery<object>(v, message, match));
            return true;
        }

        static bool SelectManyOperator(out Object obj, IEnumerable<Object> collection, Match match, IDataMessage message)
        {
            // The lambda body must resolve to something convertible to a sequence of objects;
            // those sequences are flattened into one.
            obj = collection.SelectMany(v => GetItemFromSelectQuery<IEnumerable<Object>>(v, message, match));
            return true;
        }

        /// <summary>
        /// Group 1 is the lambda parameter name and group 2 the body. The item is bound under that
        /// name in a message layered over the outer one, so a body path can start with the
        /// parameter or an outer key. Example: select(x =&gt; &lt;x.name&gt;) binds x to the item
        /// and resolves the path "x.name".
        /// </summary>
        static T GetItemFromSelectQuery<T>(Object value, IDataMessage message, Match match)
        {
            var key = match.Groups[1].Value.Trim();
            var selector = match.Groups[2].Value.Trim();

            var nestedMessage = new CompositeMessage(new List<IDataMessage>
            {
                new Message(new Dictionary<string, object>
                {
                        { key, value.ConvertObject() }
                }),
                message
            });

            // The greedy pattern spans from the first < to the last >, so the whole span is one
            // path; if it resolves, it is converted to T, otherwise default(T) is returned.
            foreach (var m in Regex.Matches(selector, @"\<(.*)\>"))
            {
                Object selectorValue;
                if (LinqParse(((Match)m).Groups[1].Value, out selectorValue, nestedMessage))
                    return selectorValue.ConvertObject().ToObject<T>();
            }

            return default(T);
        }

        static bool ContainsOperator(out Object result, IEnumerable<Object> collection, Match match, IDataMessage message)
        {
            // match.Value holds only the text between the parentheses because the regex uses
            // lookarounds. Example: contains(gold) is true when some item's string form is "gold".
            result = collection.Select(o => o.Str()).Contains(match.Value);
            return true;
        }

        /// <summary>
        /// Filters by rewriting the lambda body into a numeric expression for MathParser.ProcessIf;
        /// the filter is lazy and runs when UseOperators materializes it.
        /// </summary>
        static bool WhereOperator(out Object obj, IEnumerable<Object> collection, Match match, IDataMessage message)
        {
            var field = match.Groups[1].Value.Trim();
            var matchCondition = match.Groups[2].Value.Trim();

            obj = collection.Where(token =>
            {
                var condition = matchCondition;
                var nestedMessage = new CompositeMessage(new List<IDataMessage>
                {
                    new Message(new Dictionary<string, object>
                    {
                        { field, token }
                    }),
                    message
                });

                // First pass: each <path> placeholder that resolves against the nested message is
                // replaced by its value in single quotes; unresolved placeholders stay as written.
                foreach (var m in Regex.Matches(condition, @"\<(.*?)\>"))
                {
                    Object selectorValue;
                    if (LinqParse(((Match)m).Groups[1].Value, out selectorValue, nestedMessage))
                        condition = condition.Replace(((Match)m).Groups[0].Value, "'" + selectorValue.Str() + "'");
                }

                // This pass quotes every bare word or number not already quoted, and the next
                // removes quotes from pure numbers. Example: body <x.level> > 3 with level 5
                // becomes '5' > 3, then '5' > '3', then 5 > 3.
                foreach (var m in Regex.Matches(condition, @"(?<!\'[a-zA-Z0-9_\.\,]*)[a-zA-Z0-9_\.\,]+(?![a-zA-Z0-9_\.\,]*\')"))
                    condition = condition.Replace(((Match)m).Value, "'" + ((Match)m).Value + "'");

                foreach (var m in Regex.Matches(condition, @"\'(([0-9]+[\.\,])?[0-9]+)\'"))
                    condition = condition.Replace(((Match)m).Groups[0].Value, ((Match)m).Groups[1].Value);

                try
                {
                    var variables = new HashSet<string>();
                    var ordinal = 0;
                    // Each distinct quoted literal is replaced by its own number, one not already used
                    // as a number in the condition, so equal
                    // strings become equal numbers. Example: "'a' == 'a'" becomes "1 == 1" and
                    // "'a' == 'b'" becomes "1 == 2".
                    foreach (var m in Regex.Matches(condition, @"'.*?'"))
                    {
                        if (!variables.Contains(((Match) m).Value))
                        {
                            variables.Add(((Match) m).Value);
                            do
                                ordinal++;
                            while (Regex.IsMatch(condition, @"(?<![\w\.\,])" + ordinal + @"(?![\w\.\,])"));
                            condition = condition.Replace(((Match) m).Value, ordinal.ToString());
                        }
                    }

                    // Any exception from the rewriting or the evaluation makes the item fail the
                    // filter instead of stopping the query.
                    return MathParser.ProcessIf(condition);
                }
                catch
                {
                    return false;
                }
            });
            return true;
        }


        static bool CountOperator(out Object obj, IEnumerable<Object> collection, Match match, IDataMessage message)
        {
            obj = collection.Count();
            return true;
        }

        /// <summary>
        /// Find a value in an undetermined tree
        /// </summary>
        /// <param name="obj">The token to search into</param>
        /// <param name="path">The path to search for</param>
        /// <param name="result">The found value</param>
        /// <param name="index">Index of the path element to start from</param>
        /// <returns>Indicates if the value is found</returns>
        public static bool TryFindInTree(Object obj, string[] path, out Object result, int index = 0, IDataMessage message = null)
        {
            // Each pass consumes path[index] and moves obj to the child it names; the walk ends
            // when the path is used up, a count is read, or a node cannot take the segment.
            while (true)
            {
                result = null;
                // Past the last segment the current node is the answer; float JSON tokens come
                // back as double.
                if (path.Length <= index)
                {
                    // Least cost cast of a JToken
                    if (obj is JsonToken token && token.Type == JsonTokenType.Float)
                        result = token.ToObject<double>();
                    else
                        result = obj;
                    return true;
                }

                var key = path[index];
                // A null node ends the walk: it succeeds with a null result only if the next
                // segment is the "?" marker, and later segments are not followed.
                if (obj == null)
                    return key == "?";

                if (key == "?")
                {
                    index++;
                    continue;
                }

                try
                {
                    // Operators take precedence over key and index lookups for the same segment.
                    if (UseOperators(ref obj, key, message))
                    {
                        index++;
                        continue;
                    }
                }
                catch (InvalidOperationException alfa)
                {
                    throw new InvalidOperationException(string.Format(alfa.Message, key, path), alfa);
                }

                try
                {
                    if (obj is IJsonObject jobj)
                    {
                        // Simply read the next element 
                        obj = jobj[key];
                        index++;
                        continue;
                    }

                    if (obj is IJsonArray jarr)
                    {
                        // A "count" segment, in any letter case, returns the size at once and ends
                        // the walk, ignoring any later segments.
                        if (key.ToLower() == "count")
                        {
                            result = jarr.Count();
                            return true;
                        }

                        // Try to get an index
                        if (int.TryParse(key, out int i))
                        {
                            obj = jarr[i];
                            index++;
                            continue;
                        }
                        return false;
                    }

                    if (obj is IList iList)
                    {
                        if (key.ToLower() == "count")
                        {
                            result = iList.Count;
                            return true;
                        }

                        if (int.TryParse(key, out int i))
                        {
                            index++;
                            // On an empty list a numeric segment is skipped and the list stays the
                            // current node.
                            if (iList.Count == 0)
                                continue;
                            obj = iList[i];
                            continue;
                        }

                        return false;
                    }

                    if (obj is IDictionary iDict)
                    {
                        obj = iDict[key];
                        index++;
                        continue;
                    }

                    if (obj is IJsonToken)
                    {
                        var iJsonToken = obj as IJsonToken;
                        try
                        {
                            obj = iJsonToken[key];
                            index++;
                        }
                        catch (InvalidOperationException e)
                        {
                            // If the token has no children, the error is logged and the segment
                            // skipped, leaving the token as the current node.
                            index++;
                            Log.Error(LogCategory.Machine , "Cannot access child value on Newtonsoft.Json.Linq.JValue " + e, null);
                        }
                        continue;
                    }

                    // Other sequences, strings included, support only "count"; any other key
                    // fails.
                    if (obj is IEnumerable enumer)
                    {
                        if (key.ToLower() == "count")
                        {
                            result = enumer.Cast<object>().Count();
                            return true;
                        }

                        return false;
                    }
                }
                catch (Exception ex) when(ex is IndexOutOfRangeException || ex is ArgumentOutOfRangeException)
                {
                    throw new Exception(string.Format("path: '{1}' is array and request index {0}, but have " +
                                string.Format("'{0}'", ((IList) obj).Count), key, path) ,ex);
                }

                // Message is not found
                return false;
            }
        }
    }
}
