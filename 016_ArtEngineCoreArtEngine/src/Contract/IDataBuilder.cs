/*
 * A keyed write store exposed through an Updated message, plus entry points for bonus and minigame
 * responses.
 */
using ArtEngine.Core.ArtEngine.Implementation;

namespace ArtEngine.Core.ArtEngine.Contract
{
    public interface IDataBuilder
    {
        void Save(string key, object value);
        bool Delete(string key);

        Message Updated { get; }
        void UpdateBonusResponse(object response);
        void MinigameClickResponse(object response);
    }
}
