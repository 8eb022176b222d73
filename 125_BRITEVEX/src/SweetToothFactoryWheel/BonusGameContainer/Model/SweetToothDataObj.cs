/*
 * Three plain data holders with public fields and no behaviour; SweetToothFactoryRewardDataDto
 * wraps one SweetToothDataObj in its data field.
 */
namespace BRITEVEX.SweetToothFactoryWheel.BonusGameContainer.Model
{
    public class SweetToothDataObj
    {
        public int missionId;

        public int goalLimit;

        public bool gems;
    }

    public class SweetToothFactoryInfoItemDataDto
    {
        public int feature;

        public int groupId;
    }

    public class SweetToothFactoryRewardDataDto
    {
        public SweetToothDataObj data;
    }
}
