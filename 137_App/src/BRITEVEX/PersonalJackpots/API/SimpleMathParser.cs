using ArtEngine.Core.ArtEngine.Implementation.Math;

namespace BRITEVEX.PersonalJackpots.API
{
    /// <summary>
    /// Evaluates an arithmetic expression of numbers (a jackpot's prize-pool formula with its operands filled in), with
    /// the expression parser the art engine (016) uses.
    /// </summary>
    public class SimpleMathParser
    {
        public double Calculate(string expression)
        {
            return MathParser.Process(expression);
        }
    }
}
