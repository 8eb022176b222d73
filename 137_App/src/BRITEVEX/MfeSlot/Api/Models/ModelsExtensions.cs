// The game model of a machine the lobby does not list (065's MFE offer): built as the games repository builds its games.

namespace BRITEVEX.MfeSlot.Api.Models
{
    public static partial class ModelsExtensions
    {
        /// <summary>
        /// The game of the machine, in the list of the given type (065 gives "MFE"). The arena id and the login mode are
        /// the icon builder's for the arena's look of the game: a lone game model holds neither.
        /// </summary>
        public static global::BRITEVEX.Games.API.Model.GameModel BuildArenaModel(this global::BRITEVEX.Games.API.GameIcon.IGameIconViewModelBuilder self, global::BRITEVEX.Games.API.Model.MachineModel machineModel, global::BRITEVEX.Segmentation.API.IFeatureProvider featureProvider, int arenaId, global::BRITEVEX.Contracts.Session.LoginMode loginMode, string type) =>
            new global::BRITEVEX.Games.API.Model.GameModel(machineModel, type);
    }
}
