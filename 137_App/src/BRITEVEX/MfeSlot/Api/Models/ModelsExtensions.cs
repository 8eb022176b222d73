// Stand-in written from the program's callers: BRITEVEX.MfeSlot.Api.Models.ModelsExtensions is used here but not held by this program.

namespace BRITEVEX.MfeSlot.Api.Models
{
    public static partial class ModelsExtensions
    {
        public static global::BRITEVEX.Games.API.Model.GameModel BuildArenaModel(this global::BRITEVEX.Games.API.GameIcon.IGameIconViewModelBuilder self, global::BRITEVEX.Games.API.Model.MachineModel machineModel, global::BRITEVEX.Segmentation.API.IFeatureProvider arg1, int arg2, global::BRITEVEX.Contracts.Session.LoginMode loginMode, string arg4) => default;
    }
}
