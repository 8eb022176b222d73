/*
 * Describes a machine icon as either a dynamic URL or a static game model, chosen by the
 * constructor used.
 */
using BRITEVEX.Games.API.Model;

namespace BRITEVEX.Trophies.Common.Model
{
    public class TrophiesMachineIconModel
    {
        public bool IsDynamic { get; }

        public string Url { get; }

        public GameModel GameModel { get; }

        /// <summary>
        /// URL constructor: IsDynamic is true and GameModel stays null.
        /// </summary>
        public TrophiesMachineIconModel(string url)
        {
            IsDynamic = true;
            Url = url;
        }

        /// <summary>
        /// Game-model constructor: IsDynamic is false and Url stays null.
        /// </summary>
        public TrophiesMachineIconModel(GameModel gameModel)
        {
            IsDynamic = false;
            GameModel = gameModel;
        }
    }
}
