using BRITEVEX.CasinoBonusBL.Model.API;
using BRITEVEX.Chips.Api.Model;
using BRITEVEX.EventBusExtensions.Params;

namespace BRITEVEX.CasinoBonusBL.API.Model
{
    /// <summary>The casino bonus state ("client/config"): the bonus multiplier and the chips' scale.</summary>
    public class CasinoBonusBLDtoModel
    {
        public double multiplier;
        public ChipsScaleDtoModel chipsScale;
    }

    /// <summary>The chips' scale of the casino bonus state (its values are read by no caller).</summary>
    public class ChipsScaleDtoModel
    {
    }

    /// <summary>The casino bonus' full configuration ("client/fullConfig[/type]"): its game's rules, as the server gives them.</summary>
    public class CasinoBonusBLFullConfigDtoModel
    {
        public object rules;
    }

    /// <summary>One bonus game ("client/game/instance"): its guid and game type.</summary>
    public class CasinoBonusBLBonusInfoDtoModel
    {
        public string gameGuid;
        public string gameType;
    }

    /// <summary>A play's result ("client/game/play"): the total win of the bets.</summary>
    public class CasinoBonusBLResultDtoModel
    {
        public double totalWin;
    }

    /// <summary>What the bonus view is initialised or shown with: the machine's bonus and its loaded data.</summary>
    public class CasinoBonusBLViewDtoModel
    {
        public CasinoBonusGameParams identifier;
        public CasinoBonusBLDataModel casinoBonusData;
    }

    /// <summary>What the bonus view opens a bonus game by guid with.</summary>
    public class CasinoBonusBLOpenByGuidDtoModel
    {
        public int resourceId;
        public string gameGuid;
        public bool showAppearing;
        public ChipsDtoModel chipsDtoModel;
        public CasinoBonusBLBonusInfoModel casinoBonusBLBonusInfoModel;
        public CasinoBonusBLConfigModel casinoBonusBLConfigModel;
    }
}
