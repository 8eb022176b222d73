/*
 * Declares a factory contract that returns an IDataViewBinding and takes two callbacks, each given
 * an IClansTournamentsScrollViewBase item view.
 */
using System;
using Monosyne.MVC;
namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.View.Scroll
{
    public interface IClansTournamentsArenaDataViewBindingFactory
    {
        IDataViewBinding CreateBinding(Action<IClansTournamentsScrollViewBase> onItemViewCreated,
                                        Action<IClansTournamentsScrollViewBase> onItemViewDestroying);
    }
}
