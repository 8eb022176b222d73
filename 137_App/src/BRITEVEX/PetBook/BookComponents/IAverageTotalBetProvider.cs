namespace BRITEVEX.PetBook.BookComponents
{
    /// <summary>An optional book component that supplies the average total bet the book shows.</summary>
    public interface IAverageTotalBetProvider : IOptionalBookComponent
    {
    }
}
