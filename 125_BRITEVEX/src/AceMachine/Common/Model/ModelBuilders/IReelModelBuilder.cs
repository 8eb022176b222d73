using BRITEVEX.AceMachine.Common.Model.Models;
using BRITEVEX.AceMachine.Common.Service.Dto;

namespace BRITEVEX.AceMachine.Common.Model.ModelBuilders
{
    internal interface IReelModelBuilder
    {
        /// <summary>
        /// Maps one reel state dto to a reel model.
        /// </summary>
        ReelModel Build(ReelStateDto userDto);
    }
}
