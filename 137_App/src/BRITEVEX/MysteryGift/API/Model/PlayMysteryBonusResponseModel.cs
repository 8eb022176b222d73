namespace BRITEVEX.MysteryGift.API.Model
{
    /// <summary>A played mystery bonus: its id, the options it revealed and the kind of win.</summary>
    public class PlayMysteryBonusResponseModel
    {
        public PlayMysteryBonusResponseModel(string bonusId, MysteryGiftBonusOptionModel[] options, string winType)
        {
            BonusId = bonusId;
            Options = options;
            WinType = winType;
        }

        public string BonusId { get; }

        public MysteryGiftBonusOptionModel[] Options { get; }

        public string WinType { get; }
    }
}
