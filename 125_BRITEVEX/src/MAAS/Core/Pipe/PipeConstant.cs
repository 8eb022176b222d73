/*
 * Path strings naming pipe steps, plus the reply key "route" that NextPipeCaller reads as a
 * literal.
 */
namespace BRITEVEX.MAAS.Core.Pipe
{
    public class PipeConstant
    {
        public const string Route = "route";
        public const string Spin = "spin";
        public const string FreeSpin = "freeSpin";
        public const string BonusGame = "bonusGame";
        public const string Bonus = "bonus";
        public const string ExternalGameCheck = "external-game/check";
        public const string FreeSpinModePattern = "freeSpin/mode";
        public const string ReSpin = "reSpin";
    }
}
