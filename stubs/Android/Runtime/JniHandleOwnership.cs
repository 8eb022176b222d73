// Stand-in for Xamarin.Android's Android.Runtime.JniHandleOwnership.
namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2
    }
}
