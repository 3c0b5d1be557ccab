// Plain stand-in for the Facebook SDK, a sign-in service that cannot be had here: Init completes,
// Login signs a stand-in user in, Feed prints the post ("feed: ...") and answers with a post id,
// Canvas.Pay answers unpaid; the other calls answer through their callbacks. No network.
using System.Collections.Generic;
using System.Linq;
using Facebook;
using UnityEngine;

namespace Facebook
{
  public enum HttpMethod { GET, POST, DELETE }
  public delegate void InitDelegate();
  public delegate void HideUnityDelegate( bool isUnityShown );
}

public delegate void FacebookDelegate( FBResult result );

public class FBResult
{
  public FBResult( string text, string error = null ) { Text = text; Error = error; }
  public string Text { get; }
  public string Error { get; }
  public Texture2D Texture { get { return null; } }
}

public static class FbDebug
{
  public static void Log( string msg ) { Debug.Log( msg ); }
}

public static class FB
{
  static int posts;

  public static string AppId { get { return "0"; } }
  public static bool IsLoggedIn { get; private set; }

  public static void Init( InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null ) { onInitComplete(); }

  public static void Login( string scope = "", FacebookDelegate callback = null )
  {
    IsLoggedIn = true;
    callback?.Invoke( new FBResult( "{\"is_logged_in\":true,\"user_id\":\"1\"}" ) );
  }

  public static void GetAuthResponse( FacebookDelegate callback = null )
  {
    callback?.Invoke( new FBResult( "{\"is_logged_in\":" + ( IsLoggedIn ? "true" : "false" ) + "}" ) );
  }

  public static void Feed( string toId = "", string link = "", string linkName = "", string linkCaption = "",
    string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "",
    string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null, FacebookDelegate callback = null )
  {
    string props = properties == null ? "" : string.Join( "; ", properties.Select( p => p.Key.Trim() + " " + string.Join( " ", p.Value ) ) );
    Debug.Log( "feed: " + linkName + " | " + linkCaption + " | " + linkDescription + " | " + link + " | " + picture + " | " + props );
    callback?.Invoke( new FBResult( "{\"id\":\"1_" + ++posts + "\"}" ) );
  }

  public static void PublishInstall( FacebookDelegate callback = null ) { callback?.Invoke( new FBResult( "{}" ) ); }

  public static void AppRequest( string message, string[] to = null, string filters = "", string[] excludeIds = null,
    int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null )
  {
    callback?.Invoke( new FBResult( "{\"cancelled\":true}" ) );
  }

  public static void API( string query, HttpMethod method, FacebookDelegate callback = null )
  {
    callback?.Invoke( new FBResult( "{}", "no Facebook server here" ) );
  }

  public static class Canvas
  {
    public static void Pay( string product, int quantity = 1 ) { Debug.Log( "pay: " + product + " unpaid" ); }
  }
}
