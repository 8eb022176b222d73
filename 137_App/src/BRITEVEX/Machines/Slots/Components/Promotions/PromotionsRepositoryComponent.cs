// Written from the program's callers: BRITEVEX.Machines.Slots.Components.Promotions.PromotionsRepositoryComponent is used here but not held by this program.
// The slot's promotion repositories: each kind made once when first asked for (most by the components' constructors) and
// set up from the machine's start response as the slot initializes, then handed each spin's response as the reels stop;
// a promotion is enabled when its repository says so.
using System;
using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Components.Promotions
{
    public class PromotionsRepositoryComponent : SlotComponentBase, IPromotionRepositoryProvider, IPromotionEnabledProvider
    {
        private readonly Dictionary<Type, IPromotionRepository> _repositories = new Dictionary<Type, IPromotionRepository>();

        public T GetRepository<T>() where T : IPromotionRepository
        {
            if (!_repositories.TryGetValue(typeof(T), out var repository))
            {
                repository = (IPromotionRepository)Activator.CreateInstance(typeof(T), true);
                if (IsInitialized)
                    repository.Initialize(StartGameResponse);
                _repositories[typeof(T)] = repository;
            }

            return (T)repository;
        }

        public bool IsPromotionEnabled<T>() where T : IPromotionRepository => GetRepository<T>().PromoEnabled;

        protected override void OnInitialize()
        {
            base.OnInitialize();
            foreach (var repository in _repositories.Values)
                repository.Initialize(StartGameResponse);
        }

        protected override void OnStart()
        {
            base.OnStart();
            StateMachine.Stop.ParamedEntered += OnSpinResponse;
        }

        protected override void OnStop()
        {
            StateMachine.Stop.ParamedEntered -= OnSpinResponse;
            base.OnStop();
        }

        private void OnSpinResponse(SpinResponseEx current, SpinResponseEx previous)
        {
            foreach (var repository in _repositories.Values)
                repository.SetResponse(current);
        }
    }
}
