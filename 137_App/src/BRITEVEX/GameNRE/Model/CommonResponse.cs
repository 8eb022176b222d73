// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.CommonResponse is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class CommonResponse
    {
        public virtual global::BRITEVEX.GameNRE.Model.NreFeaturesTrigger[] FeatureMessages { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.NreFeatureState[] FeatureStates { get; set; }
        public virtual dynamic GetIconIndexes(global::BRITEVEX.Machines.MiniGames.Infra.BonusState gameState) => default;
        public virtual dynamic GetIdBlinkList() => default;
        public virtual bool IsOld { get; set; }
        public virtual dynamic addInfo { get; set; }
        public virtual dynamic additionalIcons { get; set; }
        public virtual global::System.Collections.Generic.Dictionary<string, object> additionalValues { get; set; }
        public virtual dynamic amount { get; set; }
        public virtual int bonusFinishType { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.BonusItemsInfo bonusItemInfo { get; set; }
        public virtual int bonusLevel { get; set; }
        public virtual int bonusMaxLevel { get; set; }
        public virtual dynamic bonusPrizes { get; set; }
        public virtual int bonusRound { get; set; }
        public virtual string bonusState { get; set; }
        public virtual int bonusStateInt { get; set; }
        public virtual string bonusType { get; set; }
        public virtual int bonusUniqueId { get; set; }
        public virtual long bonusWinSum { get; set; }
        public virtual int bonusWinType { get; set; }
        public virtual dynamic bonus_step_history { get; set; }
        public virtual dynamic failsCount { get; set; }
        public virtual dynamic icons { get; set; }
        public virtual dynamic jackpot { get; set; }
        public virtual dynamic levelAmount { get; set; }
        public virtual int multiplayer { get; set; }
        public virtual dynamic replayBonusAvailable { get; set; }
        public virtual long[][] savedDataByLevels { get; set; }
        public virtual dynamic sharedTokens { get; set; }
        public virtual dynamic totalWin { get; set; }
        public virtual dynamic totalbet { get; set; }
        public virtual int[] userChoices { get; set; }
        public virtual int userSelection { get; set; }
        public virtual dynamic values { get; set; }
        public virtual dynamic wilds { get; set; }
        public virtual dynamic winType { get; set; }
        public virtual dynamic winTypes { get; set; }
        public virtual dynamic winningSet { get; set; }
        public virtual dynamic zIcons { get; set; }
    }
}
