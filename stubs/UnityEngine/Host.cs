// The host's part, not Unity's: what the program that loads the scripts (the example, the tests)
// uses to register scenes and prefabs, boot a scene, run frames, set input, platform, language and
// the prefs file, report contacts, and clear all engine state. Nothing in src/ calls it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
  public partial class AudioClip
  {
    public AudioClip( string name, float length ) { this.name = name; this.length = length; }
  }

  public partial class AnimationClip
  {
    public AnimationClip( string name, float length ) { this.name = name; this.length = length; }
  }

  public static class Host
  {
    internal static bool quit;
    public static List<string> Log { get; } = new List<string>();
    public static bool Quitting { get { return quit; } }

    // Clears the engine, and sets the statics of the given assemblies back to what they were at the
    // first reset, before any of their code ran: as a fresh process has them.
    public static void Reset( string prefsFile, params Assembly[] fresh )
    {
      foreach ( GameObject go in Engine.objects.ToList() ) Engine.DestroyNow( go );
      Engine.Reset();
      Time.Reset();
      Input.axes.Clear();
      Input.pressed.Clear(); Input.down.Clear(); Input.up.Clear();
      Input.mouse = Input.mouseWas = false;
      PlayerPrefs.Reset( prefsFile );
      Application.platform = RuntimePlatform.Android;
      Application.systemLanguage = SystemLanguage.English;
      Application.loadedLevelName = null;
      Random.rng = new System.Random( 0 );
      quit = false;
      Log.Clear();
      foreach ( Type t in fresh.SelectMany( a => a.GetTypes() ).Where( t => !t.ContainsGenericParameters ) )
      {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( t.TypeHandle );
        foreach ( FieldInfo f in t.GetFields( BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
          if ( f.IsLiteral || f.IsInitOnly ) continue;
          else if ( initial.TryGetValue( f, out object value ) ) f.SetValue( null, value );
          else initial[f] = f.GetValue( null );
      }
    }

    static readonly Dictionary<FieldInfo, object> initial = new Dictionary<FieldInfo, object>();

    public static Action<string> Output { set { Engine.output = line => { Log.Add( line ); value?.Invoke( line ); }; } }
    public static RuntimePlatform Platform { set { Application.platform = value; } }
    public static SystemLanguage Language { set { Application.systemLanguage = value; } }

    public static void Scene( string name, Action build ) { Engine.scenes[name] = build; }
    public static void Resource( string name, Object asset ) { Engine.resources[name] = asset; }

    // Objects made by build are assets (prefabs): outside every scene until instantiated.
    public static GameObject Asset( Func<GameObject> build )
    {
      Engine.makingAsset = true;
      try { return build(); }
      finally { Engine.makingAsset = false; }
    }

    // Loads the first scene, as the player does at start: no OnLevelWasLoaded for it.
    public static void Boot( string scene )
    {
      Application.LoadLevel( scene );
      Engine.LoadScenes( true );
    }

    public static void Frames( int count )
    {
      for ( int i = 0; i < count && !quit; i++ ) Engine.Frame();
    }

    public static void Wait( float seconds ) { Frames( (int)Math.Round( seconds * 60 ) ); }

    public static void Quit()
    {
      quit = true;
      PlayerPrefs.Save();
    }

    // Any scene object of that name, active ones first.
    public static GameObject Find( string name )
    {
      return Engine.objects.Where( g => g.name == name ).OrderBy( g => !g.activeInHierarchy ).FirstOrDefault();
    }

    public static GameObject[] Children( GameObject go ) { return go.transform.children.Select( t => t.gameObject ).ToArray(); }

    public static void Key( KeyCode key ) { Input.pressed.Add( key ); }
    public static void Axis( string name, float value ) { Input.axes[name] = value; }
    public static void Finger( bool down ) { Input.mouse = down; }
    public static void FingerAt( Vector3 screen ) { Input.mousePosition = screen; }

    public static Vector3 WorldToScreen( Vector3 world )
    {
      Camera cam = Camera.mainCamera;
      Vector3 p = Quaternion.Inverse( cam.transform.rotation ) * ( world - cam.transform.position );
      float t = (float)Math.Tan( cam.fieldOfView * Math.PI / 360 ), aspect = (float)Screen.width / Screen.height;
      return new Vector3( ( p.x / ( p.z * t * aspect ) + 1 ) / 2 * Screen.width, ( p.y / ( p.z * t ) + 1 ) / 2 * Screen.height, p.z );
    }

    // A contact between mover's collider and other's: both get OnTrigger* (when either collider is a
    // trigger) or OnCollision*, with the other side's collider, as the engine's physics would send.
    public static void Contact( string phase, GameObject other, GameObject mover )
    {
      Collider theirs = other.GetComponent<Collider>(), mine = mover.GetComponent<Collider>();
      bool trigger = theirs.isTrigger || mine.isTrigger;
      string name = ( trigger ? "OnTrigger" : "OnCollision" ) + phase;
      Engine.SendMessage( other, name, trigger ? mine : (object)new Collision( mine ), true, SendMessageOptions.DontRequireReceiver );
      Engine.SendMessage( mover, name, trigger ? theirs : (object)new Collision( theirs ), true, SendMessageOptions.DontRequireReceiver );
    }
  }
}
