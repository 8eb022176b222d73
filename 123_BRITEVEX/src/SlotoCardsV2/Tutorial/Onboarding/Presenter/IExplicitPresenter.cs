/*
 * Lets steps add a child presenter of type T built from data T1. T must be a PresenterBase of
 * bool, and T1 must be a reference type.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Presenter
{
    internal interface IExplicitPresenter
    {
        T AddChild<T, T1>(T1 data) where T : PresenterBase<bool>
                                         where T1 : class;
    }
}
