/*
 * Turns the repository's news feed messages into decorators used to build the feed. Bundles for
 * all messages are fetched first in one call, and if the token is cancelled by then an empty list
 * is returned. Messages are then handled in repository order: bonus messages with hidden payment
 * are skipped when the CheckHidePayment command returns true, bundle messages whose bundle was not
 * returned are logged and skipped, and the rest become decorators.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.InApp.API.Common;
using BRITEVEX.InApp.API.UserMessages;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.NewsFeed.Controller;
using BRITEVEX.NewsFeed.Decorator;
using XLog;

namespace BRITEVEX.NewsFeed.Command
{
    public class NewsFeedCollectInAppsCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("NewsFeedCollectInAppsCommand");

        private readonly IUserMessagesRepository _userMessagesRepository;
        private readonly NewsFeedBundlesProvider _bundlesProvider;
        private readonly GenericCommandProxy _commandProxy;

        public NewsFeedCollectInAppsCommand(
            IUserMessagesRepository userMessagesRepository,
            NewsFeedBundlesProvider bundlesProvider,
            GenericCommandProxy commandProxy)
        {
            _userMessagesRepository = userMessagesRepository;
            _bundlesProvider = bundlesProvider;
            _commandProxy = commandProxy;
        }

        public async Task<List<NewsFeedInAppDecoratorBase>> Execute(CancellationToken stopToken)
        {
            var messageModelsList = _userMessagesRepository.NewsFeed; 
            var inAppBundles = await _bundlesProvider.GetBundles(messageModelsList);
            // The token is checked only here, after the bundles arrive; once past this point the
            // loop runs to the end, awaited commands included.
            if (stopToken.IsCancellationRequested)
            {
                return new List<NewsFeedInAppDecoratorBase>();
            }

            var inAppsDataList = new List<NewsFeedInAppDecoratorBase>();
            foreach (var messageModel in messageModelsList)
            {
                if (messageModel.Data.Action == MessageAction.BonusWithHidePayment)
                {
                    // The command runs once for each such message with no caching, so three
                    // matching messages make three calls.
                    if (await _commandProxy.Execute<bool, Unit>("BRITEVEX.XHunt", "CheckHidePayment", Unit.Nothing))
                    {
                        continue;
                    }
                }

                NewsFeedInAppDecoratorBase decorator;
                if (messageModel.ContentType == MessageContentType.Bundle)
                {
                    BundleModel bundle;
                    // A missing bundle drops only this message; the rest of the feed is still
                    // built.
                    if (!inAppBundles.TryGetValue(messageModel.Data.BundleId, out bundle))
                    {
                        var str = $"Bundle service didn't return the bundle for bundleId: {messageModel.Data.BundleId}, inApp id: {messageModel.Id}";
                        Log.Error(str);
                        continue;
                    }

                    decorator = NewsFeedInputDataDecoratorsFactory.CreateDecorator(messageModel, bundle);
                }
                else
                {
                    // Non-bundle messages use the factory overload that takes only the message
                    // model.
                    decorator = NewsFeedInputDataDecoratorsFactory.CreateDecorator(messageModel);
                }

                inAppsDataList.Add(decorator);
            }

            return inAppsDataList;
        }
    }
}
