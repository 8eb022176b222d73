// Stand-in for the ad SDK binding's annotation interface AnalyticsJob.IAction (Java com.zenteza.warren.tasks.AnalyticsJob$Action),
// which 022's AnalyticsJob.IActionInvoker implements but the part does not declare.
using Android.Runtime;

namespace Com.Zenteza.Warren.Tasks
{
    public partial class AnalyticsJob
    {
        [Register("com/zenteza/warren/tasks/AnalyticsJob$Action", "", "Com.Zenteza.Warren.Tasks.AnalyticsJob/IActionInvoker")]
        public partial interface IAction : global::Java.Lang.Annotation.IAnnotation
        {
        }
    }
}
