/*
 * Evaluates expressions in a small template language. Text is tokenized by a Lexer and parsed into
 * a KTreeNode tree, and EvalNode walks that tree recursively, dispatching to evaluators for
 * leaves, identifier chains and rules. Names resolve against a stack of scope tables; the built-in
 * global table stays last, and tables pushed by callers or lambdas go in front so their entries
 * shadow it. Identifier chains pass a receiver value through member lookups (done by LinqTreeCore)
 * and function calls, where WHERE, COUNT, COUNTIF, Select, SelectMany and Round are handled before
 * any scope lookup. Each EvalExpr, EvalString or EvalValue call replaces the parser and stored
 * tree and refills the shared lexer, so GetTokens and GetAST reflect only the latest call.
 */
using JsonParser.Contract;
using JsonParser.Implementation;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Json = Newtonsoft.Json.JsonConvert;
using JsonArray = JsonParser.Implementation.JsonArray;

namespace ArtEngine.Core.ArtEngine.Parser
{
    /// <summary>
    /// Keeps the lexer, parser, last tree and scope stack as instance state that persists between
    /// calls, so overlapping evaluations on one instance would share them.
    /// </summary>
    public class Interpretator
    {

        /// <summary>
        /// Created once in the constructor and reused; each Read call refills the tokens that
        /// GetTokens returns.
        /// </summary>
        protected Lexer _lexer;
        protected Parser _parser;
        /// <summary>
        /// Tree from the most recent Eval call, returned by GetAST.
        /// </summary>
        protected KTreeNode _ast;
        /// <summary>
        /// Each entry takes (callee, x): callee is the receiver of a call and x is usually the
        /// argument array built by EvalFunctionCall, [receiver, args...].
        /// </summary>
        protected Dictionary<string, Func<object, object, object>> _scopeGlobe;
        /// <summary>
        /// Searched front to back by ResolveStringId; index 0 is the innermost scope, and the
        /// global table stays at the end because pushes insert at 0.
        /// </summary>
        private List<Dictionary<string, Func<object, object, object>>> _scopeStack;
        private ParserDebugger _debugger;

        /// <summary>
        /// Counts a value's elements: null gives 0, JsonArray and IList use their own counts, and
        /// any other IEnumerable is enumerated in full, so the string "abc" counts as 3; anything
        /// else throws.
        /// </summary>
        static int TryFindInTree(object obj)
        {
            if (obj == null)
                return 0;

            var array = obj as JsonArray;
            if (array != null)
                return array.Count();

            var oo = obj as IList;
            if (oo != null)
                return oo.Count;

            var enumarable = obj as IEnumerable;
            if (enumarable != null)
            {
                return enumarable.Cast<object>().Count();
            }

            throw new Exception("object don't has method 'count'.");
        }

        /// <summary>
        /// Sets up the lexer and the global table, which is the only scope until something is
        /// pushed.
        /// </summary>
        public Interpretator() {
            _lexer = new Lexer();
            _debugger = new ParserDebugger();
            // Math entries read their number through ToFloatArg, so they work at float precision;
            // each "$Fn[" entry wraps its argument as "n-arg-n", so "$F3[" with 7 gives "3-7-3"
            // and with null gives "3--3".
            _scopeGlobe = new Dictionary<string, Func<object, object, object>>() {
                { "pi", (callee, x) => Math.PI },
                { "exp", (callee, x) => Math.Exp(ToFloatArg(x))},
                { "sin", (callee, x) => Math.Sin(ToFloatArg(x))},
                { "sqrt", (callee, x) => Math.Sqrt(ToFloatArg(x))},
                { "abs", (callee, x) => Math.Abs(ToFloatArg(x))},
                { "$F1[", (callee, x) => $"1-{x?.ToString()}-1"},
                { "$F2[", (callee, x) => $"2-{x?.ToString()}-2"},
                { "$F3[", (callee, x) => $"3-{x?.ToString()}-3"},
                { "$F4[", (callee, x) => $"4-{x?.ToString()}-4"},
                { "$F5[", (callee, x) => $"5-{x?.ToString()}-5"},
                { "$F6[", (callee, x) => $"6-{x?.ToString()}-6"},
                { "$F7[", (callee, x) => $"7-{x?.ToString()}-7"},
                { "$F8[", (callee, x) => $"8-{x?.ToString()}-8"},
                { "$F9[", (callee, x) => $"9-{x?.ToString()}-9"},
                { "COUNT", (callee, x) => TryFindInTree(x)},
                { "contains", ContainsFunc }
            };
            _scopeStack = new List<Dictionary<string, Func<object, object, object>>> { _scopeGlobe };
        }

        /// <summary>
        /// callee must be IEnumerable&lt;object&gt;, otherwise the result is false; items and the
        /// sought value are compared by their Str() forms.
        /// </summary>
        private static object ContainsFunc(object callee, object x)
        {
            var enumerble = callee as IEnumerable<object>;
            if (enumerble == null) return false;

            // x is the argument array from EvalFunctionCall, where index 0 repeats the receiver,
            // so data[1] is the first explicit argument.
            var data = x as object[];

            return enumerble.Select(o => o.Str()).Contains(data[1].Str());
        }

        /// <summary>
        /// Reduces a call argument to a float for the Math built-ins.
        /// </summary>
        private static float ToFloatArg(object x)
        {
            var a = x as object[];
            // For a non-empty array the last element is taken: sin(2) arrives as [null, 2], so 2
            // is converted; a non-array x is converted directly.
            var value = a != null && a.Length > 0 ? a[a.Length - 1] : x;
            // en-US parsing means a text argument "1.5" is read with a dot as the decimal point.
            return Convert.ToSingle(value, CultureUS);
        }

        /// <summary>
        /// Returns null only when no lexer exists; otherwise the tokens of the most recent Read
        /// call.
        /// </summary>
        public List<Token> GetTokens()
        {
            if (_lexer == null) return null;
            return _lexer.GetTokens();
        }

        public KTreeNode GetAST()
        {
            return _ast;
        }

        /// <summary>
        /// Used for numeric conversions in this class so a dot is the decimal separator whatever
        /// the thread culture.
        /// </summary>
        public static IFormatProvider CultureUS = new CultureInfo("en-US");

        /// <summary>
        /// The optional scope is pushed for the root EvalNode call; nested evaluations see it
        /// because it stays on the stack for the whole recursion and is removed when the root
        /// returns.
        /// </summary>
        public object EvalExpr( string input, Dictionary<string, Func<object, object, object>> scope = null)
        {
            // The shared lexer is refilled, and a new parser is built over an array copy of its
            // tokens.
            _lexer.ReadExpr(input);

            _parser = new Parser(GetTokens().ToArray());
            _ast = _parser.ParseExpr();

            return EvalNode(_ast, scope);
        }

        /// <summary>
        /// Lexes in string mode and parses with ParseString; the cast needs the root to evaluate to
        /// a string, as an R_LINE node does through EvalStringLine.
        /// </summary>
        public string EvalString(string input, Dictionary<string, Func<object, object, object>> scope = null)
        {
            _lexer.ReadString(input);

            _parser = new Parser(GetTokens().ToArray());
            _ast = _parser.ParseString();

            return (string)EvalNode(_ast, scope);
        }

        /// <summary>
        /// Like EvalExpr but parses with ParseValue, takes no scope, and dumps the tree with the
        /// input before evaluating.
        /// </summary>
        public object EvalValue(string input)
        {
            _lexer.ReadExpr(input);

            _parser = new Parser(GetTokens().ToArray());
            _ast = _parser.ParseValue();
            ParserDebugger.DumpAST(GetAST(), input);
            return EvalNode(_ast, null);
        }

        /// <summary>
        /// Null is ignored, so callers can pass an optional scope unconditionally; inserting at 0
        /// makes it shadow every earlier scope.
        /// </summary>
        public void PushScope(Dictionary<string, Func<object, object, object>> scope = null)
        {
            if (scope != null)
                _scopeStack.Insert(0, scope);
        }

        /// <summary>
        /// Removes the front table only when the argument is non-null; the argument serves only as
        /// that condition and is not used to pick what to remove, so calls must pair with a
        /// non-null PushScope.
        /// </summary>
        public void PopScope(Dictionary<string, object> scope = null)
        {
            if (scope != null)
                _scopeStack.RemoveAt(0);
        }

        /// <summary>
        /// Pushes the given scope for this subtree, then dispatches on node type, identifier nodes
        /// being checked first; any other node is treated as a wrapper and its first child is
        /// evaluated.
        /// </summary>
        protected object EvalNode(KTreeNode node, Dictionary<string, Func<object, object, object>> scope = null)
        {
            PushScope(scope);
            var result = default(object);
            if (node is KIdentefierNode)
                result = EvalIdentefier((KIdentefierNode)node);
            else if (node is KLeaf)
                result = EvalLeaf((KLeaf)node);
            else if (node is RuleNode)
                result = EvalRule((RuleNode)node);
            else
                result = EvalNode(node.First());

            // Pops with the same null test as the push at the top, so the scope lives exactly as
            // long as this node's evaluation.
            if (scope != null)
                _scopeStack.RemoveAt(0);

            return result;
        }

        /// <summary>
        /// Concatenates the text of every child in order; doubles use the "#0.#" pattern, so 2.0
        /// becomes "2" and 3.14159 becomes "3.1", while floats use their default invariant form.
        /// </summary>
        private string EvalStringLine(RuleNode node)
        {
            var result = string.Empty;
            foreach (var token in node.children)
            {
                var r = EvalNode(token);
                var sr = r.ToString();
                if (r is double)
                {
                    sr = ((double)r).ToString("#0.#", CultureInfo.InvariantCulture);
                }
                else if (r is float)
                {
                    sr = ((float)r).ToString(string.Empty, CultureInfo.InvariantCulture);
                }

                result += sr;
            }
            return result;
        }

        /// <summary>
        /// Walks the chain left to right, threading the current value: a leaf resolves a name, a
        /// member access reads from the current value, and a call uses it as receiver, so in
        /// items.COUNT() the leaf yields the data and COUNT counts it.
        /// </summary>
        private object EvalIdentefier(KIdentefierNode node)
        {
            var thisEx = default(object);
            foreach (var token in node.children)
            {
                if (token is RuleNode)
                {
                    RuleNode un = (RuleNode)token;
                    if (un.ruleId.indexToken == RuleType.R_SAFE_MEMBER_ACCESS.indexToken)
                    {
                        thisEx = EvalSafeMemberAccess(thisEx, un);
                    }
                    else if (un.ruleId.indexToken == RuleType.R_MEMBER_ACCESS.indexToken)
                    {
                        thisEx = EvalMemberAccess(thisEx, un);
                    }
                }
                else if (token is KFunctionCall)
                {
                    thisEx = EvalFunctionCall(thisEx, (KFunctionCall)token);
                }
                else if (token is KLeaf)
                {
                    // Scope entries are always functions, so variables are stored as functions
                    // returning their value, as EvalLambda binds them.
                    thisEx = ResolveId((KLeaf)token);
                    var operation = thisEx as Func<object, object, object>;
                    if (operation != null)
                    {
                        // Invoking with nulls yields the stored value; for "pi" this gives
                        // Math.PI.
                        thisEx = operation.Invoke(null, null);
                    }
                }
            }
            return thisEx;
        }

        /// <summary>
        /// The first child must be a leaf naming a formatter in scope, the second its argument
        /// expression.
        /// </summary>
        private object EvalFormatExpression(RuleNode node)
        {
            var formatterFunctionName = ResolveId((KLeaf)node.children[0]);
            var formatterArg = EvalNode(node.children[1]);

            // The formatter takes its argument as both the callee and x, so "$F1[" applied to 5
            // gives "1-5-1".
            return ((Func<object, object, object>)formatterFunctionName).Invoke(formatterArg, formatterArg);
        }

        /// <summary>
        /// The member name is evaluated (a name leaf yields its text), turned into a one-element
        /// path and looked up in the receiver.
        /// </summary>
        private object EvalMemberAccess(object thisEx, RuleNode node)
        {
            var child = node.First();
            var functionName = EvalNode(child);

            // The boolean result of the lookup is ignored; whatever the out value holds is
            // returned.
            LinqTreeCore.TryFindInTree(thisEx, new[] { Convert.ToString(functionName) }, out object result, 0, null);
            return result;
        }

        /// <summary>
        /// Null propagates, so a safe access on a null receiver gives null without any lookup.
        /// </summary>
        private object EvalSafeMemberAccess(object thisEx, RuleNode node)
        {
            if (thisEx == null) return null;
            return EvalMemberAccess(thisEx, node);
        }

        /// <summary>
        /// Special names are tried first; otherwise arguments are evaluated, a runtime field of the
        /// receiver with the same name wins, and failing that the name is resolved in scope and
        /// invoked.
        /// </summary>
        private object EvalFunctionCall(object thisEx, KFunctionCall node)
        {
            KTreeNode fNameNode = node.First();
            KTreeNode arguments = node.children[1];

            var funcName = EvalNode(fNameNode);
            // The name node must evaluate to a string, because of the cast.
            var result = EvalSpecialFunctionsCall(thisEx, (string)funcName, arguments);

            // Special handlers return null for names they don't know, which sends control to the
            // general path below.
            if (result != null)
            {
                return result;
            }

            var args = new List<object>();
            if (arguments != null && arguments.Len() > 0)
            {
                foreach (var e in arguments.children)
                {
                    var r = EvalNode(e);
                    args.Add(r);
                }
            }

            // GetRuntimeFields includes non-public fields; when one matches, its value is returned
            // and the evaluated arguments go unused.
            var field = thisEx == null ? null : thisEx.GetType().GetRuntimeFields().FirstOrDefault(x => x.Name.Equals(funcName));
            if (thisEx == null || field == null)
            {
                var func = ResolveStringId((string)funcName);
                // Putting the receiver at index 0 fixes argument positions: sin(2) with no
                // receiver passes [null, 2], and the first explicit argument is always at index 1.
                args.Insert(0, thisEx);
                return ((Func<object, object, object>)func).Invoke(thisEx, args.ToArray());
            }

            return field.GetValue(thisEx);
        }

        /// <summary>
        /// Each list handler takes the first argument node as a lambda rule node applied to the
        /// receiver's elements.
        /// </summary>
        private object EvalSpecialFunctionsCall(object thisEx, string funcName, KTreeNode args)
        {
            switch (funcName)
            {
                case "WHERE":
                    return FilterArray(thisEx, (RuleNode)args.First());
                case "COUNT":
                    // Counts the receiver and ignores any arguments.
                    return TryFindInTree(thisEx);
                case "COUNTIF":
                    // The receiver must be enumerable, such as a JsonArray or a WHERE result.
                    return FilterArray(thisEx, (RuleNode)args.First()).Length;
                // Select and SelectMany share one flattening implementation.
                case "Select":
                case "SelectMany":
                    return SelectFromArray(thisEx, (RuleNode)args.First());
                case "Round":
                    // Math.Round uses banker's rounding by default, so 2.5 gives 2 and 3.5 gives
                    // 4.
                    return Math.Round(Convert.ToSingle(EvalNode(args.First())));
            }
            return null;
        }

        /// <summary>
        /// The first child evaluates to the parameter names, and each name is bound to a function
        /// returning the matching argument; the body then runs with that scope in front, so
        /// parameters shadow outer names.
        /// </summary>
        private object EvalLambda(RuleNode node, object[] args)
        {
            var callAgs = (object[])EvalNode(node.First());
            if (callAgs.Length != args.Length)
                throw new Exception("Arguments mismatch");
            var scope = new Dictionary<string, Func<object, object, object>>();
            for (var i = 0; i < callAgs.Length; i++)
            {
                // A per-iteration copy, so each closure returns its own argument instead of all
                // sharing the loop's final index.
                var index = i;
                scope.Add(callAgs[i].ToString(), (a, b) => args[index]);
            }
            // Child 1 is the body; the temporary scope is dropped once it returns.
            return EvalNode(node.ChildAt(1), scope);
        }

        /// <summary>
        /// The predicate result must be a bool and the source must be enumerable, or the casts
        /// throw.
        /// </summary>
        private object[] FilterArray(object arr, RuleNode lambda)
        {
            var result = new List<object>();
            // Each element goes to the lambda as its only argument; with x => x > 2, the list [1,
            // 3, 5] gives [3, 5].
            foreach (var token in ((IEnumerable)arr))
            {
                if ((bool)EvalLambda(lambda, new[] { token }))
                    result.Add(token);
            }

            return result.ToArray();
        }

        /// <summary>
        /// Nested JSON arrays are recursed into rather than passed to the lambda; array results are
        /// spliced in flat and null results dropped, so nested [[1, 2], [3]] with x =&gt; x * 2
        /// yields values 2, 4, 6, and a non-enumerable source gives an empty array.
        /// </summary>
        private object[] SelectFromArray(object data, RuleNode lambda)
        {
            var result = new List<object>();
            var enumerable = data as IEnumerable;
            if (enumerable != null)
            {
                foreach (var o in enumerable)
                {
                    var r = o is IJsonArray ? SelectFromArray(o, lambda) : EvalLambda(lambda, new[] { o });
                    if (r != null)
                    {
                        var arr = r as IJsonArray;
                        if (arr != null)
                            result.AddRange(arr);
                        else if (r is object[])
                            result.AddRange((object[])r);
                        else
                            result.Add(r);
                    }
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Rules are matched by their indexToken; operator chains go to EvalSequence, wrapper rules
        /// evaluate their first child, and any unmatched rule throws.
        /// </summary>
        private object EvalRule(RuleNode node)
        {
            int ruleIndex = node.ruleId.indexToken;
            if (ruleIndex == RuleType.R_SUM.indexToken || ruleIndex == RuleType.R_MUL.indexToken || ruleIndex == RuleType.R_EXP.indexToken || ruleIndex == RuleType.R_COMPARE.indexToken || ruleIndex == RuleType.R_EQ.indexToken || ruleIndex == RuleType.R_LOGIC.indexToken)
                return this.EvalSequence(node);
            if (ruleIndex == RuleType.R_MATH_VALUE.indexToken)
                return this.EvalNode(node.First());
            if (ruleIndex == RuleType.R_INVERT.indexToken)
                return !(bool)this.EvalNode(node.First());
            if (ruleIndex == RuleType.R_NEGATIVE.indexToken)
            {
                object operand = this.EvalNode(node.First());
                // An int stays int, so -(5) gives -5; anything else becomes a double, so text
                // "2.5" gives -2.5.
                if (operand is int)
                    return -1 * (int)operand;
                else
                    return -1d * Convert.ToDouble(operand, Interpretator.CultureUS);
            }
            if (ruleIndex == RuleType.R_CHOISE.indexToken)
                return this.EvalChoise(node);
            if (ruleIndex == RuleType.R_SPEC_TEMPLATE.indexToken || ruleIndex == RuleType.R_SPEC_CHOISE.indexToken || ruleIndex == RuleType.R_SPEC_MATH.indexToken || ruleIndex == RuleType.R_LAMBDA_PARAM.indexToken)
                return this.EvalNode(node.First());
            if (ruleIndex == RuleType.R_CONDITION.indexToken || ruleIndex == RuleType.R_SPEC_COND.indexToken)
                return this.EvalNode(node.First());
            if (ruleIndex == RuleType.R_MEMBER_ACCESS.indexToken || ruleIndex == RuleType.R_SAFE_MEMBER_ACCESS.indexToken)
                return this.EvalNode(node.First());
            else if (ruleIndex == RuleType.R_SPEC_FORMAT.indexToken)
                return this.EvalFormatExpression(node);
            else if (ruleIndex == RuleType.R_LINE.indexToken)
                return this.EvalStringLine(node);
            else if (ruleIndex == RuleType.R_EXPR.indexToken)
                return EvalNode(node.First());
            else if (ruleIndex == RuleType.R_LAMBDA_AGUMENTS.indexToken)
                return this.EvalList(node);

            throw new Exception("Wrong rule: " + node.ruleId);
        }

        /// <summary>
        /// Evaluates every child in order into an array; lambda parameter lists come through here.
        /// </summary>
        private object[] EvalList(KTreeNode node)
        {
            var list = new List<object>();
            foreach (var n in node.children)
            {
                list.Add(EvalNode(n));
            }

            return list.ToArray();
        }

        /// <summary>
        /// The condition must be a bool; only the chosen branch is evaluated, so calls and lookups
        /// in the other branch never run.
        /// </summary>
        private object EvalChoise(KTreeNode node)
        {
            var child = (bool)EvalNode(node.First()) ? node.children[1] : node.children[2];
            return EvalNode(child);
        }

        /// <summary>
        /// Folds left to right, so 10 - 3 - 2 computes (10 - 3) - 2 = 5; there must be an operator
        /// leaf at every odd index.
        /// </summary>
        private object EvalSequence(KTreeNode node)
        {
            // all children have the format: [term, op, term, op, term, ...]
            object ret = EvalNode(node.children[0]);
            for (int i = 1, L = node.Len(); i < L; i += 2)
            {
                var op = node.children[i] as KLeaf;
                if (op == null)
                    throw new Exception("Invalid operation. " + node.children[i] + " Must be operation.");

                var val = EvalNode(node.children[i + 1]);

                // JSON tokens are turned into text so the conversions below parse them with en-US
                // and equality compares their text.
                if (ret is JToken || ret is JsonToken) ret = ret.ToString();
                if (val is JToken || val is JsonToken) val = val.ToString();

                if (op.Kind.IndexToken == TokenType.T_ADD.IndexToken)
                {
                    if (ret is int && val is int)
                    {
                        try
                        {
                            // On overflow the sum is redone in doubles, so int.MaxValue + 1 gives
                            // 2147483648.0 instead of wrapping; multiplication below does the
                            // same.
                            ret = checked((int)ret + (int)val);
                        }
                        catch (OverflowException)
                        {
                            ret = Convert.ToDouble(ret, Interpretator.CultureUS) + Convert.ToDouble(val, Interpretator.CultureUS);
                        }
                    }
                    else
                    {
                        ret = Convert.ToDouble(ret, Interpretator.CultureUS) + Convert.ToDouble(val, Interpretator.CultureUS);
                    }
                }
                else if (op.Kind.IndexToken == TokenType.T_SUB.IndexToken)
                {
                    if (ret is int && val is int)
                    {
                        ret = (int)ret - (int)val;
                    }
                    else
                    {
                        ret = Convert.ToDouble(ret, Interpretator.CultureUS) - Convert.ToDouble(val, Interpretator.CultureUS);
                    }
                }
                else if (op.Kind.IndexToken == TokenType.T_MUL.IndexToken)
                {
                    if (ret is int && val is int)
                    {
                        try
                        {
                            ret = checked((int)ret * (int)val);
                        }
                        catch (OverflowException)
                        {
                            ret = Convert.ToDouble(ret, Interpretator.CultureUS) * Convert.ToDouble(val, Interpretator.CultureUS);
                        }
                    }
                    else
                    {
                        ret = Convert.ToDouble(ret, Interpretator.CultureUS) * Convert.ToDouble(val, Interpretator.CultureUS);
                    }
                }
                else if (op.Kind.IndexToken == TokenType.T_DIV.IndexToken)
                {
                    // Division is always done in doubles, so 7 / 2 gives 3.5.
                    ret = Convert.ToDouble(ret, Interpretator.CultureUS) / Convert.ToDouble(val, Interpretator.CultureUS);
                }
                else if (op.Kind.IndexToken == TokenType.T_POW.IndexToken)
                {
                    ret = Math.Pow(Convert.ToDouble(ret, Interpretator.CultureUS), Convert.ToDouble(val, Interpretator.CultureUS));
                }
                else if (op.Kind.IndexToken == TokenType.T_REMAINDER.IndexToken)
                {
                    ret = Convert.ToDouble(ret) % Convert.ToDouble(val);
                }
                else if (op.Kind.IndexToken == TokenType.T_LT.IndexToken)
                {
                    ret = Convert.ToDouble(ret, Interpretator.CultureUS) < Convert.ToDouble(val, Interpretator.CultureUS);
                }
                else if (op.Kind.IndexToken == TokenType.T_GT.IndexToken)
                {
                    ret = Convert.ToDouble(ret, Interpretator.CultureUS) > Convert.ToDouble(val, Interpretator.CultureUS);
                }
                else if (op.Kind.IndexToken == TokenType.T_EQ.IndexToken)
                {
                    // An int compared with a non-int uses a 0.00001 tolerance, so 3 == 3.000001 is
                    // true; a non-int left side compares string forms, so a double 3.0 equals the
                    // int 3 because both print as "3".
                    if (ret is int)
                    {
                        var r = (int)ret;
                        if (val is int)
                        {
                            var v = (int)val;
                            ret = r == v;
                        }
                        else
                        {
                            ret = Math.Abs(r - Convert.ToDouble(val, Interpretator.CultureUS)) <= 0.00001;
                        }
                    }
                    else
                    {
                        ret = ret.ToString().Equals(val.ToString());
                    }
                }
                else if (op.Kind.IndexToken == TokenType.T_EQLT.IndexToken)
                {
                    ret = Convert.ToDouble(ret, Interpretator.CultureUS) <= Convert.ToDouble(val, Interpretator.CultureUS);
                }
                else if (op.Kind.IndexToken == TokenType.T_EQGT.IndexToken)
                {
                    ret = Convert.ToDouble(ret, Interpretator.CultureUS) >= Convert.ToDouble(val, Interpretator.CultureUS);
                }
                else if (op.Kind.IndexToken == TokenType.T_NEQ.IndexToken)
                {

                    if (ret is int)
                    {
                        var r = (int)ret;
                        if (val is int)
                        {
                            var v = (int)val;
                            ret = (r != v);
                        }
                        else
                        {
                            ret = Math.Abs(r - Convert.ToDouble(val, Interpretator.CultureUS)) > 0.00001;
                        }
                    }
                    else
                    {
                        ret = !ret.ToString().Equals(val.ToString());
                    }
                }
                else if (op.Kind.IndexToken == TokenType.T_AND.IndexToken)
                {
                    // Both operands are already evaluated, so there is no short-circuit, and each
                    // must be a bool.
                    ret = (bool)ret && (bool)val;
                }
                else if (op.Kind.IndexToken == TokenType.T_OR.IndexToken)
                {
                    ret = (bool)ret || (bool)val;
                }
                else throw new Exception("Not supported operation " + op.Kind);
            }

            return ret;
        }

        private object EvalLeaf(KLeaf node)
        {
            // Name leaves return their raw text, which member access and calls use as names;
            // numbers become doubles.
            if (node.Kind.IndexToken == TokenType.T_NAME.IndexToken) return node.Value;
            if (node.Kind.IndexToken == TokenType.T_NUM.IndexToken) return Convert.ToDouble(node.Value, Interpretator.CultureUS);
            // Integer literals too large for int fall back to double, so "3000000000" gives
            // 3000000000.0.
            if (node.Kind.IndexToken == TokenType.T_INT.IndexToken)
            {
                try
                {
                    return Convert.ToInt32(node.Value, Interpretator.CultureUS);
                }
                catch (OverflowException)
                {
                    return Convert.ToDouble(node.Value, Interpretator.CultureUS);
                }
            }
            if (node.Kind.IndexToken == TokenType.T_TEXT.IndexToken) return node.Value;
            // Only "true" and "True" give true; any other text gives false.
            if (node.Kind.IndexToken == TokenType.T_BOOL.IndexToken) return (node.Value == "true" || node.Value == "True");
            throw new Exception("Invalid terminal node: " + node);
        }

        private object ResolveId(KLeaf node)
        {
            return ResolveStringId(node.Value);
        }

        /// <summary>
        /// The first match from the front wins, so pushed scopes shadow the globals; the stored
        /// function itself is returned, not its result.
        /// </summary>
        protected virtual object ResolveStringId(string name)
        {
            foreach (var scope in _scopeStack)
            {
                if (scope.ContainsKey(name))
                {
                    return scope[name];
                }
            }

            throw new Exception($"Cant resolve id '{name}' ");
        }

    }
}
