/*
 * Concrete functions for MathParser; each overrides Evaluate(data, ref from) and advances the
 * shared index as it reads. StrtodFunction turns a token that has already been collected into a
 * number. Most of the others evaluate their arguments with MathParser.LoadAndCalculate, which
 * reads up to the closing parenthesis, or up to a comma for Pow's first argument, and moves from
 * past it. They then apply a System.Math function to the result.
 */
using System;
using System.Globalization;

namespace ArtEngine.Core.ArtEngine.Implementation.Math
{
    internal class StrtodFunction : ParserFunction
    {
        /// <summary>
        /// Set from outside before evaluation; only Evaluate reads it.
        /// </summary>
        public string Item { private get; set; }

        protected override double Evaluate(string data, ref int from)
        {
            var val = Item;
            // The literals null, true/True and false/False become 0, 1 and 0 before parsing, so a
            // true token evaluates to 1.
            switch (val)
            {
                case "null":
                    val = "0";
                    break;
                case "true":
                case "True":
                    val = "1";
                    break;
                case "false":
                case "False":
                    val = "0";
                    break;
            }

            // ReSharper disable once ToDouble
            double myNumber;
            // Parsing uses the invariant culture with exponents and thousands separators allowed:
            // "2e3" gives 2000 and "1,000" gives 1000. Any other unparsable text throws
            // ArgumentException.
            if (!double.TryParse(val,
                                 NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent |
                                 NumberStyles.AllowLeadingSign | NumberStyles.AllowLeadingWhite |
                                 NumberStyles.AllowThousands | NumberStyles.AllowTrailingWhite,
                                 CultureInfo.InvariantCulture,
                                 out myNumber))
            {
                throw new ArgumentException($"Could not parse token [{val}]");
            }
            return myNumber;
        }
    }

    internal class IdentityFunction : ParserFunction
    {
        protected override double Evaluate(string data, ref int from)
        {
            // Evaluates the text up to the closing parenthesis as one sub-expression and leaves
            // from just after it.
            return MathParser.LoadAndCalculate(data, ref from, MathParser.END_ARG);
        }
    }

    internal class PiFunction : ParserFunction
    {
        protected override double Evaluate(string data, ref int from)
        {
            // Reads no input and returns pi.
            return System.Math.PI;
        }
    }

    internal class ExpFunction : ParserFunction
    {
        protected override double Evaluate(string data, ref int from)
        {
            var b = MathParser.LoadAndCalculate(data, ref from, MathParser.END_ARG);
            // Returns e raised to the argument; an argument of 0 gives 1.
            return System.Math.Exp(b);
        }
    }

    internal class PowFunction : ParserFunction
    {
        protected override double Evaluate(string data, ref int from)
        {
            // Reads the base up to the comma, then the exponent up to the parenthesis: for "2,3)"
            // d is 2, p is 3 and the result is 8.
            var d = MathParser.LoadAndCalculate(data, ref from, ",");
            var p = MathParser.LoadAndCalculate(data, ref from, MathParser.END_ARG);
            return System.Math.Pow(d, p);
        }
    }

    internal class SinFunction : ParserFunction
    {
        protected override double Evaluate(string data, ref int from)
        {
            var b = MathParser.LoadAndCalculate(data, ref from, MathParser.END_ARG);
            // The argument is taken in radians.
            return System.Math.Sin(b);
        }
    }

    internal class SqrtFunction : ParserFunction
    {
        protected override double Evaluate(string data, ref int from)
        {
            var b = MathParser.LoadAndCalculate(data, ref from, MathParser.END_ARG);
            // A negative argument gives NaN rather than throwing.
            return System.Math.Sqrt(b);
        }
    }

    internal class AbsFunction : ParserFunction
    {
        protected override double Evaluate(string data, ref int from)
        {
            var b = MathParser.LoadAndCalculate(data, ref from, MathParser.END_ARG);
            return System.Math.Abs(b);
        }
    }
}
