// Stand-in for the Facebook SDK, a sign-in service that is not rebuilt. FB.Init adds the game's
// own IOSFacebookLoader, whose Start hands its IOSFacebook to FB. IOSFacebook signs in the user
// and answers friend requests with the friends that the start's settings name.
using UnityEngine;

public delegate void InitDelegate();

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
    public string Text;
    public string Error;
}

public static class FB
{
    static Facebook.IFacebook facebook;
    static InitDelegate onInitComplete;

    public static bool IsLoggedIn
    {
        get { return facebook != null && facebook.IsLoggedIn; }
    }

    public static string UserId
    {
        get { return facebook == null ? "" : facebook.UserId; }
    }

    public static void Init(InitDelegate onInitComplete)
    {
        facebook = null;
        FB.onInitComplete = onInitComplete;
        Facebook.FBComponentFactory.GetComponent<Facebook.IOSFacebookLoader>(Facebook.IfNotExist.AddNew);
    }

    internal static void Loaded(Facebook.IFacebook loaded)
    {
        facebook = loaded;
        onInitComplete?.Invoke();
    }

    public static void Login(string scope, FacebookDelegate callback) { facebook.Login(scope, callback); }
    public static void Logout() { facebook.Logout(); }

    /// <summary>The player picks the recipients in the friend selector.</summary>
    public static void AppRequest(string message, string title, FacebookDelegate callback)
    {
        facebook.AppRequest(message, title, callback);
    }
}

namespace Facebook
{
    public interface IFacebook
    {
        bool IsLoggedIn { get; }
        string UserId { get; }
        void Login(string scope, FacebookDelegate callback);
        void Logout();
        void AppRequest(string message, string title, FacebookDelegate callback);
    }

    public abstract class CompiledFacebookLoader : MonoBehaviour
    {
        protected abstract IFacebook fb { get; }

        void Start()
        {
            FB.Loaded(fb);
        }
    }

    public enum IfNotExist
    {
        AddNew,
        ReturnNull
    }

    /// <summary>The SDK's components all live on one shared object.</summary>
    public static class FBComponentFactory
    {
        public static T GetComponent<T>(IfNotExist ifNotExist) where T : MonoBehaviour, new()
        {
            GameObject shared = GameObject.Find("FacebookObject") ?? new GameObject("FacebookObject");
            T component = shared.GetComponent<T>();
            if (component == null && ifNotExist == IfNotExist.AddNew)
            {
                component = shared.AddComponent<T>();
            }
            return component;
        }
    }

    /// <summary>The device's Facebook account: signedInUser, whose friends are friendIds.</summary>
    public class IOSFacebook : MonoBehaviour, IFacebook
    {
        internal static string signedInUser = "";
        internal static string[] friendIds = new string[0];
        static int requests;
        string userId = "";

        public bool IsLoggedIn
        {
            get { return userId != ""; }
        }

        public string UserId
        {
            get { return userId; }
        }

        public void Login(string scope, FacebookDelegate callback)
        {
            if (signedInUser == "")
            {
                callback(new FBResult { Error = "No Facebook account on this device" });
                return;
            }
            userId = signedInUser;
            callback(new FBResult { Text = "{\"user_id\":\"" + userId + "\"}" });
        }

        public void Logout()
        {
            userId = "";
        }

        /// <summary>The friend selector picks all of the user's friends.</summary>
        public void AppRequest(string message, string title, FacebookDelegate callback)
        {
            requests++;
            callback(new FBResult { Text = "{\"request\":\"" + requests + "\",\"to\":[" + (friendIds.Length == 0 ? "" : "\"" + string.Join("\",\"", friendIds) + "\"") + "]}" });
        }
    }
}

namespace Facebook.Unity
{
}
