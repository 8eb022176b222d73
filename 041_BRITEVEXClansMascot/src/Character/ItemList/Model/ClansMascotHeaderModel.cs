/*
 * Header entry at the top of the item scroll view, with its headline, subtitle and image URL
 * copied from a ClansMascotItemListHeaderTexts. The header state is kept privately, and no public
 * member returns it.
 */
namespace BRITEVEX.ClansMascot.Character.ItemList.Model
{
    public class ClansMascotHeaderModel : ClansMascotScrollModelBase
    {
        #region Properties

        private readonly ClansMascotItemScrollHeaderState _headerState;
        public string Headline { get; }

        public string Subtitle { get; }

        public string ImageUrl { get; }

        #endregion

        #region Constructors

        /// <summary>
        /// headerTexts is dereferenced, so it must not be null.
        /// </summary>
        public ClansMascotHeaderModel(ClansMascotItemScrollHeaderState headerState, ClansMascotItemListHeaderTexts headerTexts)
        {
            _headerState = headerState;
            Headline = headerTexts.Headline;
            Subtitle = headerTexts.Subtitle;
            ImageUrl = headerTexts.ImageUrl;
        }

        #endregion
    }

    /// <summary>
    /// Immutable text and image values for one header state; the builder looks them up per state in
    /// a dictionary.
    /// </summary>
    public class ClansMascotItemListHeaderTexts
    {
        #region Properties

        public string Headline { get; }

        public string Subtitle { get; }

        public string ImageUrl { get; }

        #endregion

        public ClansMascotItemListHeaderTexts(string headline, string subtitle, string imageUrl)
        {
            Headline = headline;
            Subtitle = subtitle;
            ImageUrl = imageUrl;
        }
    }
}
