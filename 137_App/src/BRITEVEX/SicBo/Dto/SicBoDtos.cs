namespace BRITEVEX.SicBo.Dto
{
    /// <summary>The sic bo state ("client/config"): the bonus multiplier (the chips' value is the average bet times it).</summary>
    public class SicBoDto
    {
        public double multiplier;
    }

    /// <summary>The sic bo game's full configuration ("client/fullConfig[/type]"): the betting rules the table offers.</summary>
    public class SicBoFullConfigDto
    {
        public SicBoRuleDto[] rules;
    }

    /// <summary>One sic bo game ("client/game/instance"): its guid and game type.</summary>
    public class SicBoBonusInfoDto
    {
        public string gameGuid;
        public string gameType;
    }

    /// <summary>A play's result ("client/game/play"): the dice thrown and the total win of the bets.</summary>
    public class SicBoResultDto
    {
        public int[] dice;
        public double totalWin;
    }
}
