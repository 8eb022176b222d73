/*
 * Wraps a Java ServingParams object so managed code can read three nullable Integer limits from
 * it: maximum impressions per day, maximum impressions per hour, and minimum minutes between ads.
 * Each property getter calls the matching Java getter through the shared static _members table and
 * wraps the returned local reference as a Java.Lang.Integer. The n_ methods carry calls the other
 * way. When Java calls a getter on an object backed by a managed subclass, the runtime takes a
 * delegate from the handler method named in the Register attribute, finds the managed instance and
 * returns its property value as a new local JNI handle. Each constructor first creates the Java
 * object and then attaches its handle to this instance.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace Com.Telrania.Sdk.Mediation
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='ServingParams']"
	[global::Android.Runtime.Register ("com/telrania/sdk/mediation/ServingParams", DoNotGenerateAcw=true)]
	public class ServingParams : global::Java.Lang.Object, global::Com.Telrania.Sdk.Common.Proguard.IKeep {
		/// <summary>
		/// The Java signature returns a boxed Integer rather than a primitive int, so a null from
		/// the Java getter comes back as null here; callers must check before reading the value.
		/// </summary>
		[global::Android.Runtime.Register ("getMaximumImpressionsPerDay", "()Ljava/lang/Integer;", "GetGetMaximumImpressionsPerDayHandler")]
		public virtual unsafe global::Java.Lang.Integer MaximumImpressionsPerDay {
			get {
				const string __id = "getMaximumImpressionsPerDay.()Ljava/lang/Integer;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef hands the local reference to the wrapper, which then owns
					// its release, so each call does not leave a local reference behind.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		[global::Android.Runtime.Register ("getMaximumImpressionsPerHour", "()Ljava/lang/Integer;", "GetGetMaximumImpressionsPerHourHandler")]
		public virtual unsafe global::Java.Lang.Integer MaximumImpressionsPerHour {
			get {
				const string __id = "getMaximumImpressionsPerHour.()Ljava/lang/Integer;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		[global::Android.Runtime.Register ("getMinimumMinutesBetweenAds", "()Ljava/lang/Integer;", "GetGetMinimumMinutesBetweenAdsHandler")]
		public virtual unsafe global::Java.Lang.Integer MinimumMinutesBetweenAds {
			get {
				const string __id = "getMinimumMinutesBetweenAds.()Ljava/lang/Integer;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Handle of the Java class held by _members, exposed to other types in this assembly.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the Java.Lang.Object base this class's Java class
		/// and managed type, which it compares with an instance's runtime type when dispatching
		/// calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Callback delegates are built on the first request from the handler methods below and
		/// then reused.
		/// </summary>
		static Delegate cb_getMaximumImpressionsPerDay;
		static Delegate cb_getMaximumImpressionsPerHour;
		static Delegate cb_getMinimumMinutesBetweenAds;
		/// <summary>
		/// One table per type, holding the Java class and its member IDs; every getter,
		/// constructor, class_ref and threshold property goes through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/telrania/sdk/mediation/ServingParams", typeof (ServingParams));

		/// <summary>
		/// Used when an existing Java object is wrapped, for example by GetObject; transfer says
		/// whether this wrapper takes ownership of javaReference.
		/// </summary>
		protected ServingParams (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe ServingParams () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object already exists for this instance, so a second
			// one must not be created.
			if (Handle != IntPtr.Zero)
				return;

			// The Java object is created for the runtime type, SetHandle binds it and takes over
			// the local reference, and FinishCreateInstance completes construction, so the handle
			// is in place before that last step.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[Register (".ctor", "(Ljava/lang/Integer;Ljava/lang/Integer;Ljava/lang/Integer;)V", "")]
		public unsafe ServingParams (global::Java.Lang.Integer p0, global::Java.Lang.Integer p1, global::Java.Lang.Integer p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A null argument is passed as a zero handle, which Java receives as null, so any
				// of the three limits can be left unset.
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Integer;Ljava/lang/Integer;Ljava/lang/Integer;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Integer;Ljava/lang/Integer;Ljava/lang/Integer;)V", this, __args);
			} finally {
				// Keeps the argument wrappers, and so the Java references behind them, from being
				// collected until the Java constructor has returned and no longer needs the raw
				// handles.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
				global::System.GC.KeepAlive (p2);
			}
		}

		/// <summary>
		/// Named in the Register attribute of MaximumImpressionsPerDay; the runtime requests it
		/// when it registers native methods, and the delegate is built only once.
		/// </summary>
		private static Delegate GetGetMaximumImpressionsPerDayHandler ()
		{
			if (cb_getMaximumImpressionsPerDay == null)
				cb_getMaximumImpressionsPerDay = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMaximumImpressionsPerDay);
			return cb_getMaximumImpressionsPerDay;
		}

		/// <summary>
		/// Called from Java: finds the managed object for native__this without taking ownership of
		/// that reference, reads the property, which a subclass may override, and returns a new
		/// local reference, or zero for null.
		/// </summary>
		static IntPtr n_GetMaximumImpressionsPerDay (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telrania.Sdk.Mediation.ServingParams __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.ServingParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MaximumImpressionsPerDay);
		}

		/// <summary>
		/// Same pattern as the daily handler, for the hourly limit.
		/// </summary>
		private static Delegate GetGetMaximumImpressionsPerHourHandler ()
		{
			if (cb_getMaximumImpressionsPerHour == null)
				cb_getMaximumImpressionsPerHour = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMaximumImpressionsPerHour);
			return cb_getMaximumImpressionsPerHour;
		}

		/// <summary>
		/// Returns the possibly overridden hourly limit to Java as a local reference, or as zero
		/// when the value is null.
		/// </summary>
		static IntPtr n_GetMaximumImpressionsPerHour (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telrania.Sdk.Mediation.ServingParams __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.ServingParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MaximumImpressionsPerHour);
		}

		/// <summary>
		/// Same pattern, for the minimum gap between ads.
		/// </summary>
		private static Delegate GetGetMinimumMinutesBetweenAdsHandler ()
		{
			if (cb_getMinimumMinutesBetweenAds == null)
				cb_getMinimumMinutesBetweenAds = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMinimumMinutesBetweenAds);
			return cb_getMinimumMinutesBetweenAds;
		}

		/// <summary>
		/// Returns the possibly overridden minimum-minutes value to Java as a local reference, or
		/// as zero when the value is null.
		/// </summary>
		static IntPtr n_GetMinimumMinutesBetweenAds (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telrania.Sdk.Mediation.ServingParams __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Sdk.Mediation.ServingParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MinimumMinutesBetweenAds);
		}

	}
}
