/*
 * Exposes one string naming the kind of set completion key.
 */
namespace BRITEVEX.SlotoCardsV2.SetCompletion.Api.Context
{
    public interface ISetCompletionParametersKeyInfo
    {
        string SetCompletionKeyInfoName { get; }
    }
}
