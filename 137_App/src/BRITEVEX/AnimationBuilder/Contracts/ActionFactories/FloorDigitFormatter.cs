namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories
{
    /// <summary>The prize formatter (BRITEVEX.TextValueFormatter.FloorDigitFormatter) under the name the action builders use.</summary>
    public static class FloorDigitFormatter
    {
        public static string Format(double winAmount) => BRITEVEX.TextValueFormatter.FloorDigitFormatter.Format(winAmount);
    }
}
