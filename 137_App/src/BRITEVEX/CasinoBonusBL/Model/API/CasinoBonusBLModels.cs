using BRITEVEX.CasinoBonusBL.API.Model;
using BRITEVEX.Chips.Api.Model;

namespace BRITEVEX.CasinoBonusBL.Model.API
{
    /// <summary>The bonus' state for the view: its multiplier and the chips' value (the average bet times it).</summary>
    public class CasinoBonusBLInfoModel
    {
        public double Multiplier;
        public double ChipsValue;

        public CasinoBonusBLInfoModel Clone() => (CasinoBonusBLInfoModel)MemberwiseClone();
    }

    /// <summary>
    /// The bonus' state as shown (CasinoBonus) and with the updates not shown yet (NewCasinoBonus: a pushed multiplier),
    /// as the chips model keeps its chips; SyncData makes the new state the shown one.
    /// </summary>
    public class CasinoBonusBLModel
    {
        public CasinoBonusBLInfoModel CasinoBonus { get; private set; } = new CasinoBonusBLInfoModel();

        public CasinoBonusBLInfoModel NewCasinoBonus { get; private set; } = new CasinoBonusBLInfoModel();

        public void SetCasinoBonusData(CasinoBonusBLDtoModel dto)
        {
            CasinoBonus = new CasinoBonusBLInfoModel { Multiplier = dto.multiplier };
            NewCasinoBonus = CasinoBonus.Clone();
        }

        public void SetMultiplier(double multiplier) => NewCasinoBonus.Multiplier = multiplier;

        public void SyncData() => CasinoBonus = NewCasinoBonus.Clone();
    }

    /// <summary>The bonus game's configuration: its rules, as the server gives them.</summary>
    public class CasinoBonusBLConfigModel
    {
        public object Rules { get; private set; }

        public void SetCasinoBonusConfig(object rules) => Rules = rules;
    }

    /// <summary>One bonus game: its guid and game type.</summary>
    public class CasinoBonusBLBonusInfoModel
    {
        public string Guid { get; private set; }
        public string GameType { get; private set; }

        public void SetCasinoBonusInfo(CasinoBonusBLBonusInfoDtoModel dto)
        {
            Guid = dto.gameGuid;
            GameType = dto.gameType;
        }
    }

    /// <summary>A play's result: the total win of the bets.</summary>
    public class CasinoBonusBLResultModel
    {
        public double TotalWin { get; private set; }

        public void SetCasinoBonusData(CasinoBonusBLResultDtoModel dto) => TotalWin = dto.totalWin;
    }

    /// <summary>The loaded data of a machine's bonus: its chips, state and configuration (Empty when a load failed).</summary>
    public class CasinoBonusBLDataModel
    {
        public static readonly CasinoBonusBLDataModel Empty = new CasinoBonusBLDataModel(null, null, null);

        public readonly ChipsDtoModel _chipsDtoModel;
        public readonly CasinoBonusBLInfoModel _casinoBonusBlInfoModel;
        public readonly CasinoBonusBLConfigModel _casinoBonusBlConfigModel;

        public CasinoBonusBLDataModel(ChipsDtoModel chipsDtoModel, CasinoBonusBLInfoModel casinoBonusBlInfoModel,
            CasinoBonusBLConfigModel casinoBonusBlConfigModel)
        {
            _chipsDtoModel = chipsDtoModel;
            _casinoBonusBlInfoModel = casinoBonusBlInfoModel;
            _casinoBonusBlConfigModel = casinoBonusBlConfigModel;
        }
    }
}
