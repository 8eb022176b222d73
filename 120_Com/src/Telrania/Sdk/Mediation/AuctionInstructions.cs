/*
 * Wraps a Java class that .NET code can create with the parameterless constructor or receive from
 * Java through the handle constructor. It adds no methods beyond those inherited from
 * Java.Lang.Object, and it implements IKeep.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Telrania.Sdk.Common.Proguard;

namespace Com.Telrania.Sdk.Mediation
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='AuctionInstructions']"
    [global::Android.Runtime.RegisterAttribute("com/telrania/sdk/mediation/AuctionInstructions", DoNotGenerateAcw=true)]
    public class AuctionInstructions : global::Java.Lang.Object, global::Com.Telrania.Sdk.Common.Proguard.IKeep
    {
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/telrania/sdk/mediation/AuctionInstructions", typeof (AuctionInstructions));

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

        /// <summary>
        /// The runtime calls this to wrap a Java instance that already exists.
        /// </summary>
        protected AuctionInstructions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.telrania.sdk.mediation']/class[@name='AuctionInstructions']/constructor[@name='AuctionInstructions' and count(parameter)=0]"
        [Register (".ctor", "()V", "")]
        public unsafe AuctionInstructions ()
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Skips creation when the Java object already exists, for example when Java created it
            // first.
            if (Handle != IntPtr.Zero)
                return;

            // Allocates an instance of the Java type for GetType(), so managed subclasses get
            // their own Java type.
            var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
            // The handle is set before FinishCreateInstance runs the Java constructor, so any
            // callback the constructor makes can find this peer.
            SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
        }

    }
}
