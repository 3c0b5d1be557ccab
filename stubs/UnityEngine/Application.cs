// Stand-in for the Unity engine's player services: Application (scenes, platform, language, URLs),
// Time (simulated by the host's frames), Input (state the host sets), Screen, PlayerPrefs (a plain
// file), Debug, Resources and WWW.EscapeURL. No device, browser or clock behind them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
  /// <summary>
  /// Player services held in statics: scene loads are queued on the engine, time advances by a
  /// sixtieth of a second per host frame, fixed steps are 0.02 seconds, and input and prefs come
  /// from host-set state and a tab-separated file.
  /// </summary>
  public enum RuntimePlatform { Android, FlashPlayer, WindowsWebPlayer }
  public enum SystemLanguage { English, French, Russian }
  public enum ScreenOrientation { Portrait }
  public enum KeyCode { Escape, Menu, LeftShift, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9 }

  public static class Application
  {
    public static RuntimePlatform platform { get; internal set; }
    public static SystemLanguage systemLanguage { get; internal set; }
    public static string loadedLevelName { get; internal set; }
    public static int targetFrameRate { get; set; }
    public static bool isWebPlayer { get { return platform == RuntimePlatform.WindowsWebPlayer; } }
    public static string absoluteURL { get { return string.Empty; } }

    public static void LoadLevel( string name ) { Engine.Queue( name, false ); }
    public static void LoadLevelAdditive( string name ) { Engine.Queue( name, true ); }
    public static AsyncOperation LoadLevelAdditiveAsync( string levelName ) { return Engine.Queue( levelName, true ); }

    /// <summary>
    /// This only prints the URL; Unity would open it.
    /// </summary>
    public static void OpenURL( string url ) { Engine.Print( "url: " + url ); }
    public static void ExternalEval( string script ) { Engine.Print( "eval: " + script ); }
    public static void Quit() { Host.quit = true; }
  }

  public static class Time
  {
    const float frameTime = 1f / 60;
    static double fixedTime;
    internal static bool inFixedStep;
    static float frameDelta;

    public static float timeScale { get; set; } = 1;
    public static float time { get; private set; }
    public static float realtimeSinceStartup { get; private set; }
    /// <summary>
    /// This is read-only and fixed at 0.02 here, while Unity lets scripts set it.
    /// </summary>
    public static float fixedDeltaTime { get { return 0.02f; } }
    public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } }

    internal static void Reset()
    {
      timeScale = 1;
      time = realtimeSinceStartup = frameDelta = 0;
      fixedTime = 0;
    }

    internal static void Advance()
    {
      realtimeSinceStartup += frameTime;
      frameDelta = frameTime * timeScale;
      time += frameDelta;
    }

    internal static bool TakeFixedStep()
    {
      if ( fixedTime + fixedDeltaTime > time ) return false;
      fixedTime += fixedDeltaTime;
      inFixedStep = true;
      return true;
    }
  }

  public struct Touch { }

  public static class Input
  {
    internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
    internal static Dictionary<string, float> axes = new Dictionary<string, float>();
    internal static bool mouse, mouseWas;
    static bool mouseDown;

    public static Vector3 mousePosition { get; internal set; }
    public static bool anyKeyDown { get { return down.Count > 0 || mouseDown; } }

    /// <summary>
    /// GetKey reads the same set as GetKeyDown, so it is true only on the frame a key went down;
    /// Unity's GetKey stays true while the key is held.
    /// </summary>
    public static bool GetKey( KeyCode key ) { return down.Contains( key ); }
    public static bool GetKeyDown( KeyCode key ) { return down.Contains( key ); }
    public static bool GetKeyUp( KeyCode key ) { return up.Contains( key ); }
    public static bool GetMouseButton( int button ) { return button == 0 && mouse; }
    public static float GetAxis( string axisName ) { return axes.TryGetValue( axisName, out float v ) ? v : 0; }

    // A key the host pressed is down for one frame and comes up in the next.
    internal static void NextFrame()
    {
      up = down;
      down = pressed;
      pressed = new HashSet<KeyCode>();
      mouseDown = mouse && !mouseWas;
      mouseWas = mouse;
    }
  }

  public static class Screen
  {
    /// <summary>
    /// The size is fixed at 480 by 800 here; Unity reports the real screen size.
    /// </summary>
    public static int width { get { return 480; } }
    public static int height { get { return 800; } }
    public static ScreenOrientation orientation { get; set; }
  }

  public static class PlayerPrefs
  {
    static Dictionary<string, string> values;
    internal static string path;

    static Dictionary<string, string> Values
    {
      get
      {
        if ( values == null )
        {
          values = new Dictionary<string, string>();
          if ( path != null && File.Exists( path ) )
            foreach ( string line in File.ReadAllLines( path ) )
            {
              int tab = line.IndexOf( '\t' );
              if ( tab > 0 ) values[line.Substring( 0, tab )] = line.Substring( tab + 1 );
            }
        }
        return values;
      }
    }

    internal static void Reset( string file ) { path = file; values = null; }

    public static bool HasKey( string key ) { return Values.ContainsKey( key ); }
    public static void DeleteKey( string key ) { Values.Remove( key ); }
    public static int GetInt( string key ) { return Values.TryGetValue( key, out string v ) && int.TryParse( v, out int i ) ? i : 0; }
    public static void SetInt( string key, int value ) { Values[key] = value.ToString(); }
    public static string GetString( string key ) { return Values.TryGetValue( key, out string v ) ? v : string.Empty; }
    public static void SetString( string key, string value ) { Values[key] = value; }
    public static void Save()
    {
      if ( path != null ) File.WriteAllLines( path, Values.Select( kv => kv.Key + "\t" + kv.Value ) );
    }
  }

  public static class Debug
  {
    public static void Log( object message ) { Engine.Print( message?.ToString() ); }
    internal static void LogError( object message ) { Engine.Print( "error: " + message ); }
  }

  public static class Resources
  {
    public static Object Load( string path ) { return Engine.resources.TryGetValue( path, out Object o ) ? o : null; }
  }

  public sealed class WWW
  {
    public static string EscapeURL( string s ) { return System.Net.WebUtility.UrlEncode( s ); }
  }
}
