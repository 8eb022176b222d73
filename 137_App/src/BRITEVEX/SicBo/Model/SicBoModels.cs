using System.Linq;
using BRITEVEX.SicBo.Dto;

namespace BRITEVEX.SicBo.Model
{
    /// <summary>The bonus' state for the view: its multiplier and the chips' value (the average bet times it).</summary>
    public class SicBoInfoModel
    {
        public double Multiplier;
        public double ChipsValue;

        public SicBoInfoModel Clone() => (SicBoInfoModel)MemberwiseClone();
    }

    /// <summary>
    /// The bonus' state as shown (SicBo) and with the updates not shown yet (NewSicBo: a pushed multiplier), as the chips
    /// model keeps its chips; SyncData makes the new state the shown one.
    /// </summary>
    public class SicBoModel
    {
        public SicBoInfoModel SicBo { get; private set; } = new SicBoInfoModel();

        public SicBoInfoModel NewSicBo { get; private set; } = new SicBoInfoModel();

        public void SetSicBoData(SicBoDto dto)
        {
            SicBo = new SicBoInfoModel { Multiplier = dto.multiplier };
            NewSicBo = SicBo.Clone();
        }

        public void SetMultiplier(double multiplier) => NewSicBo.Multiplier = multiplier;

        public void SyncData() => SicBo = NewSicBo.Clone();
    }

    /// <summary>The sic bo game's configuration: the ids of the betting rules the table offers.</summary>
    public class SicBoConfigModel
    {
        public string[] Rules { get; private set; } = new string[0];

        public void SetSicBoConfig(SicBoRuleDto[] rules) => Rules = rules?.Select(r => r.id).ToArray() ?? new string[0];
    }

    /// <summary>One sic bo game: its guid and game type.</summary>
    public class SicBoBonusInfoModel
    {
        public string Guid { get; private set; }
        public string GameType { get; private set; }

        public void SetSicBoInfo(SicBoBonusInfoDto dto)
        {
            Guid = dto.gameGuid;
            GameType = dto.gameType;
        }
    }

    /// <summary>A play's result: the dice thrown and the total win of the bets.</summary>
    public class SicBoResultModel
    {
        public int[] Dice { get; private set; } = new int[0];
        public double TotalWin { get; private set; }

        public void SetSicBoData(SicBoResultDto dto)
        {
            Dice = dto.dice ?? new int[0];
            TotalWin = dto.totalWin;
        }
    }
}
