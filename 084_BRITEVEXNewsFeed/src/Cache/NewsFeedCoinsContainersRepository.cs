/*
 * Holds a stack of coins container views created ahead of use. CreateOne builds one through the
 * in-app view factory and pushes it, TryConsume pops the newest, and DisposeLeftovers disposes
 * every one not taken. Callers must create at least as many as they consume, because taking from
 * an empty stack throws.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Components;
using BRITEVEX.InApp.API.Factory;
using BRITEVEX.InApp.API.View;

namespace BRITEVEX.NewsFeed.Cache
{
    public class NewsFeedCoinsContainersRepository
    {
        private readonly IInAppViewFactory _inAppViewFactory;
        
        private readonly Stack<IInAppCoinsContainerItem> _coinsContainersStack;

        public NewsFeedCoinsContainersRepository(IInAppViewFactory inAppViewFactory)
        {
            _inAppViewFactory = inAppViewFactory;

            _coinsContainersStack = new Stack<IInAppCoinsContainerItem>();
        }

        public async Task CreateOne()
        {
            var containerItemView = await _inAppViewFactory.CreateCoinsContainerItem();

            _coinsContainersStack.Push(containerItemView);
        }

        /// <summary>
        /// Throws InvalidOperationException on an empty stack instead of returning null; the most
        /// recently created container comes out first.
        /// </summary>
        public IInAppCoinsContainerItem TryConsume()
        {
            if (_coinsContainersStack.Count == 0)
            {
                throw new InvalidOperationException("There is no any coins container in stack.");
            }

            return _coinsContainersStack.Pop();
        }

        public void DisposeLeftovers()
        {
            // Each view is cast to GameComponent to dispose it, so a view of any other type would
            // throw InvalidCastException.
            while (_coinsContainersStack.Count > 0)
            {
                ((GameComponent)_coinsContainersStack.Pop().View).Dispose();
            }
        }
    }
}
