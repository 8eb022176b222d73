/*
 * Wraps the Java class com/zenteza/warren/tasks/ZentezaJobCreator, whose public constructor takes
 * the same dependency types as the other job constructors in this namespace, plus a Designer. It
 * fills an eight-slot JNI argument array in signature order and creates the Java object for the
 * runtime type. It then binds this peer to that object and finishes the Java constructor. All
 * eight managed arguments are kept alive until those calls complete.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenteza.Warren.Tasks {
	/// <java-name>com/zenteza/warren/tasks/ZentezaJobCreator</java-name>
	[global::Android.Runtime.Register ("com/zenteza/warren/tasks/ZentezaJobCreator", DoNotGenerateAcw=true)]
	public class ZentezaJobCreator : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenteza/warren/tasks/ZentezaJobCreator", typeof (ZentezaJobCreator));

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

		protected ZentezaJobCreator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenteza.warren.tasks']/class[@name='ZentezaJobCreator']/constructor[@name='ZentezaJobCreator' and count(parameter)=8 and parameter[1][@type='com.zenteza.warren.persistence.Repository'] and parameter[2][@type='com.zenteza.warren.persistence.Designer'] and parameter[3][@type='com.zenteza.warren.ZentezaApiClient'] and parameter[4][@type='com.zenteza.warren.analytics.AdAnalytics'] and parameter[5][@type='com.zenteza.warren.tasks.ReconfigJob.ReconfigCall'] and parameter[6][@type='com.zenteza.warren.AdLoader'] and parameter[7][@type='com.zenteza.warren.ZentezaStaticApi'] and parameter[8][@type='com.zenteza.warren.log.LogManager']]"
		[Register (".ctor", "(Lcom/zenteza/warren/persistence/Repository;Lcom/zenteza/warren/persistence/Designer;Lcom/zenteza/warren/ZentezaApiClient;Lcom/zenteza/warren/analytics/AdAnalytics;Lcom/zenteza/warren/tasks/ReconfigJob$ReconfigCall;Lcom/zenteza/warren/AdLoader;Lcom/zenteza/warren/ZentezaStaticApi;Lcom/zenteza/warren/log/LogManager;)V", "")]
		public unsafe ZentezaJobCreator (global::Com.Zenteza.Warren.Persistence.Repository repository, global::Com.Zenteza.Warren.Persistence.IDesigner designer, global::Com.Zenteza.Warren.ZentezaApiClient apiClient, global::Com.Zenteza.Warren.Analytics.IAdAnalytics adAnalytics, global::Com.Zenteza.Warren.Tasks.ReconfigJob.IReconfigCall reconfigCall, global::Com.Zenteza.Warren.AdLoader adLoader, global::Com.Zenteza.Warren.IZentezaStaticApi zentezaApi, global::Com.Zenteza.Warren.Log.LogManager logManager) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java peer already exists for this object, so the creation
			// steps are skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				// Slot index follows the JNI signature, so designer goes in slot 1 because
				// Designer is the second parameter type; swapping two slots would hand the Java
				// constructor objects of the wrong class. Arguments are cast to Java.Lang.Object
				// to read their handle, and null becomes a null Java reference.
				__args [0] = new JniArgumentValue ((repository == null) ? IntPtr.Zero : ((global::Java.Lang.Object) repository).Handle);
				__args [1] = new JniArgumentValue ((designer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) designer).Handle);
				__args [2] = new JniArgumentValue ((apiClient == null) ? IntPtr.Zero : ((global::Java.Lang.Object) apiClient).Handle);
				__args [3] = new JniArgumentValue ((adAnalytics == null) ? IntPtr.Zero : ((global::Java.Lang.Object) adAnalytics).Handle);
				__args [4] = new JniArgumentValue ((reconfigCall == null) ? IntPtr.Zero : ((global::Java.Lang.Object) reconfigCall).Handle);
				__args [5] = new JniArgumentValue ((adLoader == null) ? IntPtr.Zero : ((global::Java.Lang.Object) adLoader).Handle);
				__args [6] = new JniArgumentValue ((zentezaApi == null) ? IntPtr.Zero : ((global::Java.Lang.Object) zentezaApi).Handle);
				// logManager's handle is read without the Java.Lang.Object cast used for the other
				// seven arguments.
				__args [7] = new JniArgumentValue ((logManager == null) ? IntPtr.Zero : logManager.Handle);
				// The signature string is repeated in FinishCreateInstance and the Register
				// attribute, and all three copies must stay identical when parameters change.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/zenteza/warren/persistence/Repository;Lcom/zenteza/warren/persistence/Designer;Lcom/zenteza/warren/ZentezaApiClient;Lcom/zenteza/warren/analytics/AdAnalytics;Lcom/zenteza/warren/tasks/ReconfigJob$ReconfigCall;Lcom/zenteza/warren/AdLoader;Lcom/zenteza/warren/ZentezaStaticApi;Lcom/zenteza/warren/log/LogManager;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/zenteza/warren/persistence/Repository;Lcom/zenteza/warren/persistence/Designer;Lcom/zenteza/warren/ZentezaApiClient;Lcom/zenteza/warren/analytics/AdAnalytics;Lcom/zenteza/warren/tasks/ReconfigJob$ReconfigCall;Lcom/zenteza/warren/AdLoader;Lcom/zenteza/warren/ZentezaStaticApi;Lcom/zenteza/warren/log/LogManager;)V", this, __args);
			} finally {
				// Each wrapper is kept reachable until the JNI calls finish, since the argument
				// array holds only raw handles that a collected wrapper could release.
				global::System.GC.KeepAlive (repository);
				global::System.GC.KeepAlive (designer);
				global::System.GC.KeepAlive (apiClient);
				global::System.GC.KeepAlive (adAnalytics);
				global::System.GC.KeepAlive (reconfigCall);
				global::System.GC.KeepAlive (adLoader);
				global::System.GC.KeepAlive (zentezaApi);
				global::System.GC.KeepAlive (logManager);
			}
		}
	}
}
