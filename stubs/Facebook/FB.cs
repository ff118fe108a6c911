// Stands in for the Facebook SDK for Unity's FB.ShareLink, IShareResult and FacebookDelegate (plain stand-in:
// every share completes, not cancelled and with no error).
using System;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result);

    public interface IShareResult
    {
        bool Cancelled { get; }
        string Error { get; }
    }

    class ShareResult : IShareResult
    {
        public bool Cancelled { get { return false; } }
        public string Error { get { return null; } }
    }

    public static class FB
    {
        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IShareResult> callback)
        {
            Debug.Log("FB: share " + contentURL);
            if (callback != null) callback(new ShareResult());
        }
    }
}
