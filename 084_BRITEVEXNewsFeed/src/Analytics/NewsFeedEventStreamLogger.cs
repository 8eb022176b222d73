/*
 * Turns news feed happenings into analytics events: each public method builds an event with the
 * analytics event builder, tags it with the "news_feed" funnel and logs it. Only the successful
 * open calls StartFunnel; every other event built here calls ApplyFunnel with the same name.
 * NewsFeedEventStreamUtils turns enums into their integer strings and id or content type arrays
 * into comma-joined lists for the event fields. A video start also runs a performance command from
 * the command factory before its own event is logged.
 */
using System.Linq;
using System.Threading;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventProperties;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.InApp.API.Analytics;
using BRITEVEX.InApp.API.Interfaces;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.NewsFeed.Decorator;
using BRITEVEX.NewsFeed.Model;
using SF.Common.Utils;

namespace BRITEVEX.NewsFeed.Analytics
{
    // send NewsFeed messages event stream
    public class NewsFeedEventStreamLogger
    {
        /// <summary>
        /// Builds and logs every event in this class through its CreateEventBuilder and LogEvent
        /// pair.
        /// </summary>
        private readonly SlotomaniaAnalytics _analytics;
        /// <summary>
        /// Read only for the last connected network status, which goes into the load-fail event.
        /// </summary>
        private readonly IAppSettings _appSettings;
        /// <summary>
        /// Resolves the video performance command on each video start.
        /// </summary>
        private readonly ICommandFactory _commandFactory;

        public NewsFeedEventStreamLogger(
            SlotomaniaAnalytics analytics,
            IAppSettings appSettings,
            ICommandFactory commandFactory)
        {
            _analytics = analytics;
            _appSettings = appSettings;
            _commandFactory = commandFactory;
        }

        /// <summary>
        /// Only decorators of type NewsFeedInAppDecoratorBase count; any other decorator in the
        /// list is left out of both fields. The id and content type arrays follow the same order,
        /// so the two comma lists line up by position. Example: in-apps with ids 5 and 9 give
        /// "5,9". With no in-app decorators both fields are empty strings.
        /// </summary>
        public void LogOpenNewsFeed(NewsFeedOpenSource openSource, INewsFeedInputDataDecorator[] inputDataList)
        {
            // OfType returns a lazy query, so each ToArray below filters the input array again;
            // both passes see the same elements in the same order.
            var inAppInputDataList = inputDataList.OfType<NewsFeedInAppDecoratorBase>();
            var inAppIds = inAppInputDataList.Select(d => d.Id).ToArray();
            var inAppContentTypes = inAppInputDataList.Select(d => d.ContentType).ToArray();
            
            // This is the one place the "news_feed" funnel is started; the other events below only
            // apply it.
            _analytics.LogEvent(
                _analytics.CreateEventBuilder(
                    ES.NewsFeedImpressionSuccessEvent(
                        NewsFeedEventStreamUtils.GetOpenSourceString(openSource),
                        NewsFeedEventStreamUtils.GetInAppIdsString(inAppIds),
                        NewsFeedEventStreamUtils.GetInAppContentTypesString(inAppContentTypes)))
                    .StartFunnel("news_feed")
                    .Build());
        }
        
        /// <summary>
        /// The reason goes out as its integer string, e.g. AssetsFailed becomes "2".
        /// </summary>
        public void LogFailedOpenNewsFeed(NewsFeedFailReason reason)
        {
            _analytics.LogEvent(
                _analytics.CreateEventBuilder(
                    ES.NewsFeedImpressionFailedEvent(NewsFeedEventStreamUtils.GetFailedReasonString(reason)))
                    .ApplyFunnel("news_feed")
                    .Build());
        }
        
        public void LogCloseNewsFeed(NewsFeedCloseSource closeSource)
        {
            _analytics.LogEvent(
                _analytics.CreateEventBuilder(
                    ES.NewsFeedClosedEvent(
                        NewsFeedEventStreamUtils.GetCloseSourceString(closeSource)))
                    .ApplyFunnel("news_feed")
                    .Build());
        }
        
        public void LogShowNewsFeedMessage(UserMessageModel inApp)
        {
            _analytics.LogEvent(
                _analytics.CreateEventBuilder(
                    InAppEvents.InAppImpressionSuccessEvent(
                        inApp))
                    .ApplyFunnel("news_feed")
                    .Build());
        }
        
        /// <summary>
        /// The network type is read from the settings at the moment of logging, not when the load
        /// failed.
        /// </summary>
        public void LogLoadFailNewsFeedMessage(UserMessageModel inApp)
        {
            _analytics.LogEvent(
                _analytics.CreateEventBuilder(
                    InAppEvents.InAppImpressionFailEvent(
                        inApp,
                        _appSettings.LastConnectedNetworkStatus.Type))
                    .ApplyFunnel("news_feed")
                    .Build());
        }
        
        /// <summary>
        /// Read more is reported as UserActionType.Opted and show less as InformMeLater; both share
        /// LogNewsFeedCta.
        /// </summary>
        public void LogReadMoreAction(UserMessageModel inApp)
        {
            LogNewsFeedCta(inApp, UserActionType.Opted);
        }
        
        public void LogShowLessAction(UserMessageModel inApp)
        {
            LogNewsFeedCta(inApp, UserActionType.InformMeLater);
        }
        
        /// <summary>
        /// A bonus collect has no message model, so the first eight event fields are null and only
        /// the last carries the Collected action as an integer string.
        /// </summary>
        public void LogCollectNewsFeedBonusAction()
        {
            _analytics.LogEvent(
                _analytics.CreateEventBuilder(
                    ES.InAppUserActionEvent(null, null, null, null, null, null, null, null,
                        NewsFeedEventStreamUtils.GetUserActionString(UserActionType.Collected)))
                    .ApplyFunnel("news_feed")
                    .Build());
        }

        /// <summary>
        /// The performance command runs first and is the only part that uses the token; the started
        /// event is logged right after it.
        /// </summary>
        public void LogVideoStarted(UserMessageModel inApp, CancellationToken ct)
        {
            LogVideoPerformance(inApp, ct);

            _analytics.LogEvent(
                _analytics.CreateEventBuilder(
                    InAppEvents.VideoInappStartedEvent(inApp, (int) FunnelType.NewsFeed))
                    .ApplyFunnel("news_feed")
                    .Build());
        }

        public void LogVideoFinished(UserMessageModel inApp)
        {
            _analytics.LogEvent(
                _analytics.CreateEventBuilder(
                    InAppEvents.VideoInappFinishedEvent(inApp, (int)FunnelType.NewsFeed))
                    .ApplyFunnel("news_feed")
                    .Build());
        }

        /// <summary>
        /// videoCompleted is passed straight into the closed event to tell a full play from an
        /// early stop.
        /// </summary>
        public void LogVideoStopped(UserMessageModel inApp, bool videoCompleted)
        {
            _analytics.LogEvent(
                _analytics.CreateEventBuilder(
                    InAppEvents.VideoInappClosedEvent(inApp, videoCompleted, (int) FunnelType.NewsFeed))
                    .ApplyFunnel("news_feed")
                    .Build());
        }
        
        /// <summary>
        /// Fields come from the item's message model; Data.Type and Data.Action go out as integer
        /// strings, and the last field is the Rotation value.
        /// </summary>
        public void LogAutoScrollStarted(NewsFeedInAppItemModel newsItem)
        {
            _analytics.LogEvent(
                _analytics.CreateEventBuilder(
                    ES.NewsFeedAutoscrollStartEvent(
                        newsItem.InAppId.ToStringFast(),
                        newsItem.MessageModel.Url,
                        ((int)newsItem.MessageModel.Data.Type).ToStringFast(),
                        newsItem.MessageModel.Priority.ToStringFast(),
                        ((int)newsItem.MessageModel.Data.Action).ToStringFast(),
                        ActionDataConverter.Convert(newsItem.MessageModel),
                        newsItem.MessageModel.EventType.ToStringFast(),
                        ContentTypeConverter.Convert(newsItem.MessageModel),
                        newsItem.MessageModel.Rotation.ToStringFast()))
                    .ApplyFunnel("news_feed")
                    .Build());
        }
        
        /// <summary>
        /// Same fields as the start event except the last, which is the finish source as an integer
        /// instead of Rotation.
        /// </summary>
        public void LogAutoScrollFinished(NewsFeedInAppItemModel inApp, NewsFeedAutoScrollFinishSource finishSource)
        {
            _analytics.LogEvent(
                _analytics.CreateEventBuilder(
                    ES.NewsFeedAutoscrollFinishEvent(
                        inApp.InAppId.ToStringFast(),
                        inApp.MessageModel.Url,
                        ((int)inApp.MessageModel.Data.Type).ToStringFast(),
                        inApp.MessageModel.Priority.ToStringFast(),
                        ((int)inApp.MessageModel.Data.Action).ToStringFast(),
                        ActionDataConverter.Convert(inApp.MessageModel),
                        inApp.MessageModel.EventType.ToStringFast(),
                        ContentTypeConverter.Convert(inApp.MessageModel),
                        NewsFeedEventStreamUtils.GetAutoScrollFinishSourceString(finishSource)))
                    .ApplyFunnel("news_feed")
                    .Build());
        }

        /// <summary>
        /// Pause and resume send the same eight fields, taken straight from the message model
        /// instead of a news item.
        /// </summary>
        public void LogVideoPaused(UserMessageModel inApp)
        {
            _analytics.LogEvent(
                _analytics.CreateEventBuilder(
                    ES.NewsFeedVideoPauseEvent(
                        inApp.Id.ToStringFast(),
                        inApp.Url,
                        ((int)inApp.Data.Type).ToStringFast(),
                        inApp.Priority.ToStringFast(),
                        ((int)inApp.Data.Action).ToStringFast(),
                        ActionDataConverter.Convert(inApp),
                        inApp.EventType.ToStringFast(),
                        ContentTypeConverter.Convert(inApp)))
                    .ApplyFunnel("news_feed")
                    .Build());
        }
        
        public void LogVideoResumed(UserMessageModel inApp)
        {
            _analytics.LogEvent(
                _analytics.CreateEventBuilder(
                    ES.NewsFeedVideoResumeEvent(
                        inApp.Id.ToStringFast(),
                        inApp.Url,
                        ((int)inApp.Data.Type).ToStringFast(),
                        inApp.Priority.ToStringFast(),
                        ((int)inApp.Data.Action).ToStringFast(),
                        ActionDataConverter.Convert(inApp),
                        inApp.EventType.ToStringFast(),
                        ContentTypeConverter.Convert(inApp)))
                    .ApplyFunnel("news_feed")
                    .Build());
        }

        /// <summary>
        /// The command is fetched from the factory on every call rather than kept in a field.
        /// </summary>
        private void LogVideoPerformance(UserMessageModel inApp, CancellationToken ct)
        {
            _commandFactory.Get<IVideoInAppPerformanceEventStreamCommand>().Execute(inApp, (int)FunnelType.NewsFeed, ct);
        }

        /// <summary>
        /// Shared path for read more and show less, differing only in the action type.
        /// </summary>
        private void LogNewsFeedCta(UserMessageModel inApp, UserActionType userAction)
        {
            _analytics.LogEvent(
                _analytics.CreateEventBuilder(InAppEvents.InAppUserActionEvent(inApp, userAction))
                    .ApplyFunnel("news_feed")
                    .Build());
        }
    }

    /// <summary>
    /// Formats event field values: enums as integer strings, arrays as comma-separated lists.
    /// </summary>
    public static class NewsFeedEventStreamUtils
    {
        public static string GetOpenSourceString(NewsFeedOpenSource openSource)
        {
            // Sends the integer value, not the name, e.g. BottomPanelIcon becomes "1".
            return ((int)openSource).ToString();
        }
        
        public static string GetInAppIdsString(long[] ids)
        {
            // Joined with no spaces, e.g. {12, 40} gives "12,40"; an empty array gives "".
            return string.Join(",", ids);
        }
        
        public static string GetInAppContentTypesString(MessageContentType[] contentTypes)
        {
            // Unlike the other helpers, content types go out by enum name, e.g. RemoteImage stays
            // "RemoteImage".
            var converted = contentTypes.Select(ct => ct.ToString());
            return string.Join(",", converted);
        }
        
        public static string GetUserActionString(UserActionType userAction) {
            return ((int)userAction).ToString();
        }
        
        public static string GetFailedReasonString(NewsFeedFailReason reason)
        {
            return ((int)reason).ToString();
        }

        public static string GetCloseSourceString(NewsFeedCloseSource closeSource)
        {
            return ((int)closeSource).ToString();
        }
        
        public static string GetAutoScrollFinishSourceString(NewsFeedAutoScrollFinishSource finishSource)
        {
            return ((int) finishSource).ToString();
        }
    }
}
