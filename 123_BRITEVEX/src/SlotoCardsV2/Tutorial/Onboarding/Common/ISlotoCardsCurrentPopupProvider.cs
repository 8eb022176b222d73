/*
 * Reports which SlotoCards popup is current and returns that popup's extra data.
 */
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common.Model;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Model;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Common
{
    internal interface ISlotoCardsCurrentPopupProvider
    {
        SlotoCardsPopupType CurrentPopupType { get; }

        /// <summary>
        /// The caller picks T, which must be a class implementing ISlotoCardsPopupAdditionalData,
        /// so the data comes back already typed.
        /// </summary>
        T GetPopupAdditionalData<T>() where T : class, ISlotoCardsPopupAdditionalData;
    }
}
