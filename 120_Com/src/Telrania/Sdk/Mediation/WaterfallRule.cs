/*
 * Wraps a Java WaterfallRule object and exposes its rule id, its condition strings, its serving
 * limits as a ServingParams, and a map from WaterfallSection constants to lists of strings. Each
 * object-returning getter calls the Java method through the shared _members table. It then wraps
 * the returned local reference in a JavaList, JavaDictionary or ServingParams wrapper, which takes
 * ownership of it. The only public constructor takes no arguments, so an instance created from C#
 * holds whatever the Java default constructor sets. The n_ methods carry the reverse path, turning
 * managed property values into JNI handles for Java callers.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace Com.Telrania.Sdk.Mediation
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='WaterfallRule']"
	[global::Android.Runtime.Register ("com/telrania/sdk/mediation/WaterfallRule", DoNotGenerateAcw=true)]
	public class WaterfallRule : global::Java.Lang.Object, global::Com.Telrania.Sdk.Common.Proguard.IKeep {
		/// <summary>
		/// A null list from the Java getter yields null rather than an empty list.
		/// </summary>
		[global::Android.Runtime.Register ("getConditions", "()Ljava/util/List;", "GetGetConditionsHandler")]
		public virtual unsafe global::System.Collections.Generic.IList<string> Conditions {
			get {
				const string __id = "getConditions.()Ljava/util/List;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// The getter returns a primitive int, so unlike the other getters it cannot be null and
		/// needs no reference handling.
		/// </summary>
		[global::Android.Runtime.Register ("getRuleId", "()I", "GetGetRuleIdHandler")]
		public virtual unsafe int RuleId {
			get {
				const string __id = "getRuleId.()I";

				try {
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		/// <summary>
		/// Gives the same wrapper type that ServingParams.cs defines, or null when the Java getter
		/// returns null.
		/// </summary>
		[global::Android.Runtime.Register ("getServingParams", "()Lcom/telrania/sdk/mediation/ServingParams;", "GetGetServingParamsHandler")]
		public virtual unsafe global::Com.Telrania.Sdk.Mediation.ServingParams ServingParams {
			get {
				const string __id = "getServingParams.()Lcom/telrania/sdk/mediation/ServingParams;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.ServingParams> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Keys are WaterfallSection constants such as Auto, ManualH or ManualL, and each key maps
		/// to a list of strings.
		/// </summary>
		[global::Android.Runtime.Register ("getWaterfall", "()Ljava/util/Map;", "GetGetWaterfallHandler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<global::Com.Telrania.Sdk.Mediation.WaterfallSection, global::System.Collections.Generic.IList<string>> Waterfall {
			get {
				const string __id = "getWaterfall.()Ljava/util/Map;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Both the key and value types must be known to JavaDictionary so that Java
					// map entries convert to WaterfallSection wrappers and string lists.
					return global::Android.Runtime.JavaDictionary<global::Com.Telrania.Sdk.Mediation.WaterfallSection, global::System.Collections.Generic.IList<string>>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		static Delegate cb_getConditions;
		static Delegate cb_getRuleId;
		static Delegate cb_getServingParams;
		static Delegate cb_getWaterfall;
		/// <summary>
		/// Shared lookup table for the Java class and its member IDs, used by every getter and the
		/// constructor.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/telrania/sdk/mediation/WaterfallRule", typeof (WaterfallRule));

		protected WaterfallRule (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe WaterfallRule () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means the Java object already exists for this instance, so no
			// second object is created.
			if (Handle != IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The handle must be bound before FinishCreateInstance so that construction completes
			// on this wrapper.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		private static Delegate GetGetConditionsHandler ()
		{
			if (cb_getConditions == null)
				cb_getConditions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetConditions);
			return cb_getConditions;
		}

		/// <summary>
		/// Turns the managed list back into a Java list handle, so an override that returns any
		/// IList&lt;string&gt; still reaches Java as a java.util.List.
		/// </summary>
		static IntPtr n_GetConditions (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telrania.Sdk.Mediation.WaterfallRule __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.WaterfallRule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__this.Conditions);
		}

		private static Delegate GetGetRuleIdHandler ()
		{
			if (cb_getRuleId == null)
				cb_getRuleId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetRuleId);
			return cb_getRuleId;
		}

		/// <summary>
		/// Returns the int directly, since a primitive needs no handle conversion.
		/// </summary>
		static int n_GetRuleId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telrania.Sdk.Mediation.WaterfallRule __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.WaterfallRule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RuleId;
		}

		private static Delegate GetGetServingParamsHandler ()
		{
			if (cb_getServingParams == null)
				cb_getServingParams = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetServingParams);
			return cb_getServingParams;
		}

		static IntPtr n_GetServingParams (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telrania.Sdk.Mediation.WaterfallRule __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.WaterfallRule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns zero to Java when ServingParams is null.
			return JNIEnv.ToLocalJniHandle (__this.ServingParams);
		}

		private static Delegate GetGetWaterfallHandler ()
		{
			if (cb_getWaterfall == null)
				cb_getWaterfall = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetWaterfall);
			return cb_getWaterfall;
		}

		static IntPtr n_GetWaterfall (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telrania.Sdk.Mediation.WaterfallRule __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.WaterfallRule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Turns the managed dictionary, including its WaterfallSection keys and list values,
			// into a Java map handle for the caller.
			return global::Android.Runtime.JavaDictionary<global::Com.Telrania.Sdk.Mediation.WaterfallSection, global::System.Collections.Generic.IList<string>>.ToLocalJniHandle (__this.Waterfall);
		}

	}
}
