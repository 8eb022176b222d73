/*
 * Wraps a Java class that exposes only binding plumbing here. Instances are received from Java,
 * for example as the elements of MediationInstructions.Placements.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telrania.Sdk.Mediation
{
	[Register ("com/telrania/sdk/mediation/MIPlacement", DoNotGenerateAcw = true)]
	public class MIPlacement : global::Java.Lang.Object, global::Com.Telrania.Sdk.Common.Proguard.IKeep {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/telrania/sdk/mediation/MIPlacement", typeof (MIPlacement));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// There is no public constructor, so managed code can only wrap a Java object it already
		/// holds a reference to.
		/// </summary>
		protected MIPlacement (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
