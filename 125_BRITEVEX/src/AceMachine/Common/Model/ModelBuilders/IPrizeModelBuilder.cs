using BRITEVEX.AceMachine.Common.Model.Models;
using BRITEVEX.AceMachine.Common.Service.Dto;

namespace BRITEVEX.AceMachine.Common.Model.ModelBuilders
{
    internal interface IPrizeModelBuilder
    {
        /// <summary>
        /// Maps one prize dto to a prize model.
        /// </summary>
        PrizeModel Build(PrizeDto prizeDto);
    }
}
