/*
 * Declares conversion of a dashes bank DTO into its model.
 */
using BRITEVEX.Dashes.Bank.Model;
using BRITEVEX.Dashes.Bank.Model.Dto;

namespace BRITEVEX.Dashes.Bank.Builder
{
    public interface IDashesBankModelBuilder
    {
        DashesBankModel Build(DashesBankDto dto);
    }
}
