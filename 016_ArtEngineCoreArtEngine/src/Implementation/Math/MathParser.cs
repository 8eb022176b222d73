using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ArtEngine.Core.ArtEngine.Implementation.Math
{
    /// <summary>
    /// One parsed operand together with the operator that follows it. The last cell of a group
    /// carries the terminator or ")".
    /// </summary>
    class Cell
    {
        internal double Value { get; set; }
        internal string Action { get; set; }

        internal Cell(double value, string action)
        {
            Value = value;
            Action = action;
        }
    }

    public static class MathParser
    {
        /// <summary>
        /// Order matters: StartsWith returns the first match, so "&lt;=" and "&gt;=" must come
        /// before "&lt;" and "&gt;", or "a&lt;=b" would split at "&lt;".
        /// </summary>
        public static readonly string[] ACTIONS = { "&&", "||", "==", "!=", "<=", ">=", "<", ">", "%", "*", "/", "+", "-", "^" };

        public const string START_ARG = "(";
        public const string END_ARG = ")";

        public const string END_LINE = "\n";


        /// <summary>
        /// Evaluates the whole string, up to the END_LINE terminator.
        /// </summary>
        public static double Process(string data)
        {
            //make sure the expression is not empty and its parenthesis are balanced
            data = Preprocess(data);

            //since there are not parenthesis at the beginning, we must provide a startnig point for the parser
            var index = 0;
            //call the real processing function
            return LoadAndCalculate(data, ref index, END_LINE);
        }

        /// <summary>
        /// Evaluates up to ")". Any nonzero result is true, so "2&gt;1" gives 1, which is true.
        /// </summary>
        public static bool ProcessIf(string data)
        {
            //make sure the expression is not empty and its parenthesis are balanced
            data = Preprocess(data);

            //since there are not parenthesis at the beginning, we must provide a startnig point for the parser
            var index = 0;
            //call the real processing function
            return Convert.ToBoolean(LoadAndCalculate(data, ref index, END_ARG));
        }

        /// <summary>
        /// Validates that the expression is not empty and that its parenthesis are balanced, and
        /// returns it without whitespace.
        /// </summary>
        private static string Preprocess(string data)
        {
            //making sure it is valid data to work with
            if (string.IsNullOrEmpty(data))
            {
                // Null or empty input is rejected before any parsing.
                throw new ArgumentException("Loaded empty data");
            }

            // Only the final balance is checked, not the order of the brackets.
            var numberOfParenthesis = 0;

            //this loop will remove any whitespace and count the occurrences of paretheses
            //we now have the count at the end
            var s = new StringBuilder(data.Length);
            for (var i = 0; i < data.Length; i++)
            {
                var ch = data[i].ToString();
                switch (ch)
                {
                    case " ":
                    case "\t":
                    case "\n":
                        break;
                    case END_ARG:
                        numberOfParenthesis -= 1;
                        s.Append(ch);
                        break;
                    case START_ARG:
                        numberOfParenthesis += 1;
                        s.Append(ch);
                        break;
                    default:
                        s.Append(ch);
                        break;
                }
            }

            //this means we have an arithmetic expression without the Parentheses being
            //evenly split between opened and closed, so the whole expression is invalid
            if (numberOfParenthesis != 0)
            {
                throw new ArgumentException("Uneven parenthesis");
            }
            return s.ToString();
        }

        /// <summary>
        /// Root of the arithmetic expression parser at runtime.
        ///
        /// Example "10*4+1" this method will break it down in pieces to run the calculations:
        /// "10*4" that evaluates to 40
        /// "1" takes the value 1
        /// "40+1" that in turn evaluates to 41 and is returned
        /// 
        /// There are also two character operators such as "==" or "<=" that this method
        /// knows to process.
        /// This function is called recursivelly and is able to parse infix parenthesis expressions.
        /// </summary>
        public static double LoadAndCalculate(string data, ref int from, string to = END_LINE)
        {
            // An empty group such as "()" fails here, because the group starts at its terminator.
            if ((from >= data.Length) || (data[from].ToString() == to))
            {
                //error if calling this method without more stuff to process further
                throw new ArgumentException($"Loaded invalid data: {data}");
            }

            //we will put the data inside the list in order to reduce the amount of back calls
            var list = new List<Cell>(16);
            var sb = new StringBuilder();

            //this is the loop that will parse all characters in the given expression
            do
            {
                string action = null;
                // From already points past ch, which is why the checks below look at from - 1.
                var ch = data[from++].ToString();

                //_____________________________COLLECT STRINGS LOGIC __________________________
                var valid = StillCollecting(sb.ToString(), data, ch, to, from, ref action);
                if (valid)
                {
                    sb.Append(ch); //actually appending character to local sb object
                    // The token goes on until StillCollecting stops it or the next character is
                    // the terminator.
                    if ((from < data.Length) && (data[from].ToString() != to))
                    {
                        continue; //keep collecting characters of the current token
                    }
                }
                //end if valid

                //skip the remaining characters of a multi character operator
                if (action != null && action.Length > 1)
                {
                    // For "a<=b", after "<" from points at "=". This moves it onto "b".
                    from += action.Length - 1;
                }

                //__________________ END COLLECT STRINGS LOGIC __________________________)

                //we go found some character that is not a numberOfParenthesis, not a valid action, so 
                //we call this method with fresh data to load everthing in between into the parser function
                //for processing
                var nextFunction = new ParserFunction(data, ref from, sb.ToString(), ch);
                var value = nextFunction.GetValue(data, ref from);

                // Action is still null when the token ended at the terminator rather than at an
                // operator.
                if (null == action)
                {
                    action = UpdateAction(data, ref from, ch, to);
                }

                //value holds the result from the loaded function
                //action is the current arithmetic operator
                list.Add(new Cell(value, action));
                sb.Clear();

                //_________________END CHECK FOR WHILE LOOP BREAK IN THE GRAMMAR_______________
                if ((from >= data.Length) || (data[from].ToString() == to))
                {
                    break;
                }
                //keep parsing the infix method until we reach the ending limit
            } while (data[from].ToString() != to);

            // Consumes the closing ")" or terminator, so the caller resumes after this group.
            from = from < data.Length && (data[from].ToString() == ")" || data[from].ToString() == to) ? from + 1 : from;
            var index = 1;
            // Merging starts from the first cell with the second one next.
            return Merge(list[0], ref index, list);
        }

        /// <summary>
        /// StillCollecting checks if we need to exit the loop in the parser algorithm.
        /// eg: given string "abc+def" we will break the loop as soon as detect the "+" operator meaning
        /// that we finished grabbing "left" side of the current arithmetic operator
        /// </summary>
        private static bool StillCollecting(string item, string data, string ch, string to, int from, ref string action)
        {
            // At the start of a token, "-" is kept as a sign, so "2*-3" yields the token "-3".
            if ((item.Length == 0) && ((ch == "-") || (ch == ")")))
            {
                return true;
            }

            // For both ")" and END_LINE terminators, ")" ends a token. Other terminators, such as
            // ",", end it on themselves.
            var endPar = to == END_ARG || to == END_LINE ? END_ARG : to;
            // The assignment records the operator for the caller. A "(" ends a function name such
            // as "sqrt(".
            if (((action = ValidAction(data, from - 1)) != null) || (ch == START_ARG) || (ch == endPar))
            {
                return false;
            }
            return true;
        }

        public static string ValidAction(string data, int from)
        {
            // Out-of-range positions yield no operator.
            if ((from < 0) || (from >= data.Length))
            {
                return null;
            }
            return StartsWith(data.Substring(from), ACTIONS);
        }

        /// <summary>
        /// Returns the first item in array order that prefixes data, or null.
        /// </summary>
        public static string StartsWith(string data, string[] items)
        {
            foreach (var item in items)
            {
                if (data.StartsWith(item))
                {
                    return item;
                }
            }
            return null;
        }

        private static string UpdateAction(string item, ref int from, string ch, string to)
        {
            if ((from >= item.Length) || (item[from].ToString() == ")") || (item[from].ToString() == to))
            {
                return ")";
            }
            int i = from;
            var c = ch;
            for (; ((ValidAction(item, i)) == null) && (i < item.Length) && (item[i].ToString() != ")"); c = item[i++].ToString()) { }
            c = ValidAction(item, i) ?? c;
            from = (ValidAction(item, i)) == null ? i : i + c.Length;
            return c;
        }

        /// <summary>
        /// Precedence merge. A cell takes its right neighbour only when its priority is not lower.
        /// Otherwise the neighbour first absorbs its own right side. For "2+3*4", the cells are
        /// (2,+), (3,*), (4,")"). First 3*4 becomes 12, then 2+12 gives 14.
        /// </summary>
        private static double Merge(Cell current, ref int index, List<Cell> listToMerge, bool mergeOneOnly = false)
        {
            while (index < listToMerge.Count)
            {
                var nextCell = listToMerge[index++];
                while (!CanMergeCells(current, nextCell))
                {
                    // Merges just one neighbour, then returns so the priority is checked again.
                    Merge(nextCell, ref index, listToMerge, true);
                }

                MergeCells(current, nextCell);
                if (mergeOneOnly)
                {
                    return current.Value;
                }
            }
            return current.Value;
        }

        private static void MergeCells(Cell leftCell, Cell rightCell)
        {
            // Actions not listed here, such as ")", leave the value unchanged.
            switch (leftCell.Action)
            {
                case "^":
                    leftCell.Value = System.Math.Pow(leftCell.Value, rightCell.Value);
                    break;
                case "*":
                    leftCell.Value = leftCell.Value * rightCell.Value;
                    break;
                case "/":
                    // Only an exact zero, or negative zero, is rejected. It throws instead of
                    // producing infinity.
                    if (System.Math.Abs(rightCell.Value) <= 0d)
                    {
                        throw new ArtEngineException("Division by zero");
                    }
                    leftCell.Value = leftCell.Value / rightCell.Value;
                    break;
                case "%":
                    // Modulo is not checked for zero: x % 0 yields NaN.
                    leftCell.Value = leftCell.Value % rightCell.Value;
                    break;
                case "+":
                    leftCell.Value = leftCell.Value + rightCell.Value;
                    break;
                case "-":
                    leftCell.Value = leftCell.Value - rightCell.Value;
                    break;
                case ">":
                    // Comparisons yield 1 or 0, so their results can feed "&&", "||" and
                    // ProcessIf.
                    leftCell.Value = Convert.ToDouble(leftCell.Value > rightCell.Value, CultureInfo.InvariantCulture);
                    break;
                case "<":
                    leftCell.Value = Convert.ToDouble(leftCell.Value < rightCell.Value, CultureInfo.InvariantCulture);
                    break;
                case "<=":
                    leftCell.Value = Convert.ToDouble(leftCell.Value <= rightCell.Value, CultureInfo.InvariantCulture);
                    break;
                case ">=":
                    leftCell.Value = Convert.ToDouble(leftCell.Value >= rightCell.Value, CultureInfo.InvariantCulture);
                    break;
                case "==":
                    // Equality uses a tolerance of about 1e-5, so 0.1+0.2==0.3 gives 1.
                    leftCell.Value = Convert.ToDouble(System.Math.Abs(leftCell.Value - rightCell.Value) < 1e-5f,
                                                      CultureInfo.InvariantCulture);
                    break;
                case "!=":
                    leftCell.Value = Convert.ToDouble(System.Math.Abs(leftCell.Value - rightCell.Value) > 1e-5f,
                                                      CultureInfo.InvariantCulture);
                    break;
                case "||":
                    // Any nonzero value counts as true. Both operands were already evaluated
                    // before the merge.
                    leftCell.Value = Convert.ToDouble(Convert.ToBoolean(leftCell.Value) || Convert.ToBoolean(rightCell.Value),
                                                      CultureInfo.InvariantCulture);
                    break;
                case "&&":
                    leftCell.Value = Convert.ToDouble(Convert.ToBoolean(leftCell.Value) && Convert.ToBoolean(rightCell.Value),
                                                      CultureInfo.InvariantCulture);
                    break;
            }
            // The merged cell takes over the right cell's operator, so the chain continues from
            // it.
            leftCell.Action = rightCell.Action;
        }

        private static bool CanMergeCells(Cell leftCell, Cell rightCell)
        {
            // Equal priority merges left first, so "8-3-2" is 3, and "2^3^2" is 8^2 = 64.
            return GetPriority(leftCell.Action) >= GetPriority(rightCell.Action);
        }

        /// <summary>
        /// A higher value binds tighter. ")" and unknown actions get 0, so they never force a merge
        /// to their right.
        /// </summary>
        private static int GetPriority(string action)
        {
            switch (action)
            {
                case "++":
                case "--":
                    return 10;

                case "^":
                    return 9;

                case "%":
                case "*":
                case "/":
                    return 8;

                case "+":
                case "-":
                    return 7;

                case "<":
                case ">":
                case ">=":
                case "<=":
                    return 6;

                case "==":
                case "!=":
                    return 5;

                case "&&":
                    return 4;

                case "||":
                    return 3;

                case "+=":
                case "=":
                    return 2;

                default:
                    return 0;
            }
        }
    }
}
