using System.Collections.Concurrent;

namespace ArtEngine.Core.ArtEngine.Implementation.Math
{
    /// <summary>
    /// One operand of a MathParser expression. The token read before it picks what evaluates it: an empty
    /// token before "(" is a bracketed group, a registered name ("sqrt" before "(", "pi") is that function,
    /// anything else is a literal number. Subclasses evaluate from the current position and move it past
    /// what they read.
    /// </summary>
    public class ParserFunction
    {
        private static readonly ConcurrentDictionary<string, ParserFunction> Functions =
            new ConcurrentDictionary<string, ParserFunction>();

        private readonly ParserFunction _impl;

        public ParserFunction()
        {
            _impl = this;
        }

        public ParserFunction(string data, ref int from, string item, string ch)
        {
            if (item.Length == 0 && ch == MathParser.START_ARG)
            {
                _impl = new IdentityFunction();
            }
            else if (!Functions.TryGetValue(item, out _impl))
            {
                _impl = new StrtodFunction { Item = item };
            }
        }

        public static void AddFunction(string name, ParserFunction function)
        {
            Functions[name] = function;
        }

        public double GetValue(string data, ref int from)
        {
            return _impl.Evaluate(data, ref from);
        }

        protected virtual double Evaluate(string data, ref int from)
        {
            return 0;
        }
    }
}
