namespace BRITEVEX.PetBook.API.Dto
{
    /// <summary>
    /// DTO for the Page complete counting record
    /// </summary>
    public class PageCompleteCountDto
    {
        /// <summary>
        /// One record per page, holding the number of times that page has been completed.
        /// </summary>
        public string PageId;
        public int Count;
    }
}
