/*
 * Makes temporary channel ids by formatting a counter that starts at 0 and increases by one on
 * each call.
 */
namespace BRITEVEX.AnimationPlayer.Implementations
{
    public class TemporaryChannelIdGenerator
    {
        private readonly string _idPattern;
        private uint _counter;

        public TemporaryChannelIdGenerator(string idPattern)
        {
            _idPattern = idPattern;
        }

        public string GetNext()
        {
            return string.Format(_idPattern, _counter++);
        }
    }
}
