using BRITEVEX.PlayerProfile.UiCommon.Model;

namespace BRITEVEX.PlayerProfile.Model
{
    /// <summary>The home page's item of the sub-feature; its view shows no data of it.</summary>
    public class ContactSupportModel : PlayerProfileFeatureShortModelBase
    {
    }
}
