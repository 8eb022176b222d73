/*
 * Plain claim data; MyDailyTreatModelsBuilder copies active into a MyDailyTreatClaimModel.
 */
namespace BRITEVEX.MyDailyTreat.Dto
{
    public class MyDailyTreatClaimDto
    {
        public bool active;
    }
}
