/*
 * Empty model type whose one shared instance is exposed through the public static Instance field.
 */
namespace BRITEVEX.Dashes.Bar.Model
{
    public class DashesBarScrollFakeBankModel
    {
        public static DashesBarScrollFakeBankModel Instance = new DashesBarScrollFakeBankModel();
    }
}
