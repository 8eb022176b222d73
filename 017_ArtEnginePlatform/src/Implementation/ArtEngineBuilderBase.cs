/*
 * Matches builders by an exact key and, once Build has stored the math evaluator, turns evaluated
 * expressions into integers.
 */
using ArtEngine.Core.ArtEngine.Contract;

namespace ArtEngine.Platform.Implementation
{
    /// <summary>
    /// Builder base for use with expression resolution
    /// </summary>
    public class ArtEngineBuilderBase : IArtEngineBuilder
    {
        private readonly string _key;
        private IArtEngineMath _artEngineMath;

        public ArtEngineBuilderBase(string key)
        {
            _key = key;
        }

        public bool IsValid(string keyBuilder)
        {
            return _key.Equals(keyBuilder);
        }

        public virtual void Build(IDataBuilder builder, IDataMessage resp, IArtEngineMath math)
        {
            _artEngineMath = math;
        }

        /// <summary>
        /// Build must have run first so that _artEngineMath is set. The evaluated value is turned
        /// into text and parsed, so 12 or "12" both give 12, and non-numeric text throws.
        /// </summary>
        public int GetIntValue(string text, IDataMessage msg)
        {
            return System.Convert.ToInt32(_artEngineMath.GetValue(text, msg).ToString());
        }
    }
}
