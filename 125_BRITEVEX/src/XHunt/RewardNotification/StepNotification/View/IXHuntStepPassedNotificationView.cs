/*
 * Step-passed notification view: it raises Clicked, accepts its view data through SetData, and
 * ShowFlow runs a cancellable flow that completes with Unit.
 */
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.XHunt.RewardNotification.StepNotification.View.Data;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.RewardNotification.StepNotification.View
{
public interface IXHuntStepPassedNotificationView : IContentViewWithResult<Unit, AbstractNode>
{
event Action Clicked;

void SetData(XHuntNotificationViewData data);

Task<Unit> ShowFlow(CancellationToken token);
}
}
