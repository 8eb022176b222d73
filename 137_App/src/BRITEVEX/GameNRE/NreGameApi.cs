// Stand-in written from the program's callers: BRITEVEX.GameNRE.NreGameApi is used here but not held by this program.

namespace BRITEVEX.GameNRE
{
    public partial class NreGameApi
    {
        public virtual dynamic BonusChoose(int gameSubTypeId, int userChoice, long bonusId, global::SF.Common.Model.Game.BonusCheat cheatType, string cheatValue, string addInfo) => default;
        public virtual dynamic GetSpinMiniGameWin(int gameSubTypeId, global::SF.Common.Model.Game.SpinCheat cheat, int choose) => default;
        public virtual global::System.Threading.Tasks.Task<global::BRITEVEX.GameNRE.Model.NreBonusGameResponse> IgnoreBonus(int gameSubTypeId) => default;
        public virtual void SetGameProtocolVersion(string arg0) { }
        public virtual void SetMachineSessionGuid(dynamic serviceInfo) { }
        public virtual void SetOriginId(string arg0) { }
        public virtual dynamic Spin(int gameSubTypeId, int linesCount, double totalBet, global::SF.Common.Model.Game.SpinCheat cheat, int[][] cheatLinesConfig, string specialConfig) => default;
        public virtual dynamic StartBonusGame(int gameSubTypeId, int userChoice) => default;
        public virtual dynamic StartGame(int gameTypeId) => default;
        public virtual global::System.Threading.Tasks.Task<global::BRITEVEX.GameNRE.Model.NreTotalBets> UpdateTotalBets(int gameSubTypeId, double totalBetMultiplier) => default;
    }
}
