/*
 * Key info variant that carries an explicit array of SetCompletionKeyInfo entries. Its
 * SetCompletionKeyInfoName is produced by nameof, so the string follows any rename of the class.
 */
namespace BRITEVEX.SlotoCardsV2.SetCompletion.Api.Context
{
    public class SpecifiedSetCompletionKeyInfo : ISetCompletionParametersKeyInfo
    {
        //========================================

        public SpecifiedSetCompletionKeyInfo(SetCompletionKeyInfo[] setCompletionKeyInfo)
        {
            // The array reference is stored as passed, with no copy or null check, so later
            // changes the caller makes to its elements are visible through this property.
            SetCompletionKeyInfo = setCompletionKeyInfo;
        }

        //========================================

        #region ISetCompletionParametersKeyInfo

        public string SetCompletionKeyInfoName => nameof(SpecifiedSetCompletionKeyInfo);

        #endregion

        //========================================

        public SetCompletionKeyInfo[] SetCompletionKeyInfo { get; }

        //========================================
    }
}
