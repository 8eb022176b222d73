namespace BRITEVEX.MysteryGift.API
{
    /// <summary>How a mystery gift game ended: played to the end (Finish) or left (Cancel).</summary>
    public enum MysteryGiftControllerResult
    {
        Cancel,
        Finish
    }
}
