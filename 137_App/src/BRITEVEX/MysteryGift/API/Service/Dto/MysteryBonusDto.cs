namespace BRITEVEX.MysteryGift.API.Service.Dto
{
    /// <summary>A mystery gift bonus as the mystery bonus service sends it.</summary>
    public class MysteryBonusDto
    {
        public string token;
    }
}
