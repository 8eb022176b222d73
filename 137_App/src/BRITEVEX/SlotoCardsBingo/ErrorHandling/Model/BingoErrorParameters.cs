namespace BRITEVEX.SlotoCardsBingo.ErrorHandling.Model
{
    /// <summary>
    /// The texts of a bingo error screen (its title, two lines and its button).
    /// </summary>
    public class BingoErrorParameters
    {
        public string Title { get; set; }
        public string Line1 { get; set; }
        public string Line2 { get; set; }
        public string ButtonText { get; set; }
    }
}
