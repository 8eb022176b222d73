/*
 * Two layers: a read-only repository with lookups by user id, an own-character lookup, the full
 * list and an argument-free Added event, and a writable one that adds Add, Remove, Clear and
 * disposal; code that only reads can depend on the read-only interface.
 */
using BRITEVEX.SocialLift.Character.Presenter;
using System;

namespace BRITEVEX.SocialLift.Character.Repository
{
    public interface ICharacterPresenterReadOnlyRepository
    {
        event Action Added;

        ICharacterPresenter Get(string userId);
        bool TryGet(string userId, out ICharacterPresenter presenter);
        bool TryGetOwn(out ICharacterPresenter presenter);
        ICharacterPresenter[] All { get; }

        bool IsExist(string userId);
    }

    public interface ICharacterPresenterRepository : ICharacterPresenterReadOnlyRepository, IDisposable
    {
        void Add(string userId, ICharacterPresenter characterPresenter);

        void Remove(string userId);

        void Clear();
    }
}
