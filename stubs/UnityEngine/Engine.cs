// Stand-in for the Unity engine's player loop: scene loading, the lifecycle messages (Awake, Start,
// FixedUpdate, Update, LateUpdate), SendMessage/BroadcastMessage by reflection, coroutines,
// Invoke, deferred Destroy and Instantiate. Frames are run by the host (Host.cs), never by a clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
  /// <summary>
  /// Runs the player loop when the host calls Frame. Each frame advances input and time, starts new
  /// behaviours, and runs the fixed steps, Update, coroutines, Invoke calls and LateUpdate. It then
  /// removes destroyed objects and loads queued scenes. Messages reach methods found by reflection,
  /// cached by type, name and argument type. Built scenes and prefab copies are awoken afterwards,
  /// and Clone repoints copied fields at the copies.
  /// </summary>
  public sealed class Coroutine
  {
    internal MonoBehaviour owner;
    internal IEnumerator routine;
    internal object wait;
    internal float until;
    internal int frame;
    internal bool done;
  }

  public class YieldInstruction { }

  public sealed class WaitForSeconds : YieldInstruction
  {
    internal float seconds;
    public WaitForSeconds( float seconds ) { this.seconds = seconds; }
  }

  public sealed class AsyncOperation : YieldInstruction
  {
    public bool isDone { get; internal set; }
  }

  internal static class Engine
  {
    internal sealed class Invocation
    {
      internal MonoBehaviour owner;
      internal string method;
      internal float time;
    }

    internal sealed class Load
    {
      internal string scene;
      internal bool additive;
      internal AsyncOperation operation = new AsyncOperation();
    }

    internal static List<GameObject> objects = new List<GameObject>();
    internal static List<Coroutine> coroutines = new List<Coroutine>();
    internal static List<Invocation> invokes = new List<Invocation>();
    internal static List<Object> doomed = new List<Object>();
    internal static List<Load> loads = new List<Load>();
    internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
    internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
    internal static List<GameObject> built;
    internal static bool building, makingAsset;
    internal static int frame;
    internal static Action<string> output = Console.WriteLine;

    static readonly Dictionary<(Type, string, Type, bool), MethodInfo> methods = new Dictionary<(Type, string, Type, bool), MethodInfo>();

    internal static void Reset()
    {
      objects = new List<GameObject>();
      coroutines = new List<Coroutine>();
      invokes = new List<Invocation>();
      doomed = new List<Object>();
      loads = new List<Load>();
      scenes = new Dictionary<string, Action>();
      resources = new Dictionary<string, Object>();
      building = makingAsset = false;
      frame = 0;
    }

    internal static void Print( string line ) { output( line ); }

    internal static void Register( GameObject go )
    {
      if ( makingAsset ) { go.asset = true; return; }
      objects.Add( go );
      built?.Add( go );
    }

    // ---- lifecycle ----

    internal static void Awake( Component c )
    {
      if ( c.awoken || !( c is MonoBehaviour ) ) return;
      c.awoken = true;
      Call( c, "Awake" );
    }

    static void AwakeTree( GameObject go )
    {
      if ( !go.activeInHierarchy ) return;
      foreach ( Component c in go.components.ToList() ) Awake( c );
      foreach ( Transform t in go.transform.children.ToList() ) AwakeTree( t.gameObject );
    }

    internal static void Activated( GameObject go )
    {
      // Only Awake is sent here; Unity also sends OnEnable when an object becomes active, and this
      // stub does not.
      if ( !go.asset && !building ) AwakeTree( go );
    }

    internal static void Deactivated( GameObject go )
    {
      // Deactivation only stops coroutines here; Unity also sends OnDisable, and this stub does
      // not.
      foreach ( MonoBehaviour b in Tree( go ).SelectMany( g => g.components.OfType<MonoBehaviour>() ) ) StopCoroutines( b );
    }

    static IEnumerable<GameObject> Tree( GameObject go )
    {
      yield return go;
      foreach ( Transform t in go.transform.children.ToList() )
        foreach ( GameObject g in Tree( t.gameObject ) ) yield return g;
    }

    static List<MonoBehaviour> Behaviours()
    {
      return objects.SelectMany( g => g.components.OfType<MonoBehaviour>() ).ToList();
    }

    static bool Live( MonoBehaviour b ) { return !b.destroyed && b.enabled && b.go.activeInHierarchy; }

    internal static void Frame()
    {
      frame++;
      Input.NextFrame();
      Time.Advance();
      foreach ( MonoBehaviour b in Behaviours() )
        if ( !b.started && Live( b ) ) { b.started = true; Call( b, "Start" ); }
      while ( Time.TakeFixedStep() )
      {
        foreach ( MonoBehaviour b in Behaviours() ) if ( b.started && Live( b ) ) Call( b, "FixedUpdate" );
      }
      Time.inFixedStep = false;
      foreach ( MonoBehaviour b in Behaviours() ) if ( b.started && Live( b ) ) Call( b, "Update" );
      RunCoroutines();
      RunInvokes();
      foreach ( MonoBehaviour b in Behaviours() ) if ( b.started && Live( b ) ) Call( b, "LateUpdate" );
      FlushDestroyed();
      LoadScenes();
    }

    // ---- messages ----

    static MethodInfo Find( Type type, string name, object arg, bool hasArg )
    {
      var key = ( type, name, arg?.GetType(), hasArg );
      if ( methods.TryGetValue( key, out MethodInfo found ) ) return found;
      for ( Type t = type; found == null && t != null && t.Assembly != typeof( Engine ).Assembly; t = t.BaseType )
      {
        MethodInfo[] candidates = t.GetMethods( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly )
          .Where( m => m.Name == name ).ToArray();
        if ( hasArg )
          found = candidates.FirstOrDefault( m => m.GetParameters().Length == 1 &&
            ( arg == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType( arg ) ) );
        found = found ?? candidates.FirstOrDefault( m => m.GetParameters().Length == 0 );
      }
      return methods[key] = found;
    }

    internal static bool Call( Component c, string name, object arg = null, bool hasArg = false )
    {
      MethodInfo m = Find( c.GetType(), name, arg, hasArg );
      if ( m == null ) return false;
      try
      {
        m.Invoke( c, m.GetParameters().Length == 0 ? null : new[] { arg } );
      }
      catch ( TargetInvocationException e )
      {
        LogException( e.InnerException );
      }
      return true;
    }

    internal static void LogException( Exception e )
    {
      string at = e.StackTrace?.Split( '\n' ).FirstOrDefault()?.Trim();
      Debug.LogError( e.GetType().Name + ": " + e.Message + " " + at );
    }

    internal static void SendMessage( GameObject go, string name, object arg, bool hasArg, SendMessageOptions options )
    {
      bool received = false;
      foreach ( MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList() )
        if ( !b.destroyed ) received |= Call( b, name, arg, hasArg );
      if ( !received && options == SendMessageOptions.RequireReceiver )
        Debug.LogError( "SendMessage " + name + " has no receiver!" );
    }

    internal static void Broadcast( GameObject go, string name, object arg, bool hasArg, SendMessageOptions options )
    {
      bool received = false;
      foreach ( GameObject g in Tree( go ).ToList() )
        if ( g.activeInHierarchy )
          foreach ( MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList() )
            if ( !b.destroyed ) received |= Call( b, name, arg, hasArg );
      if ( !received && options == SendMessageOptions.RequireReceiver )
        Debug.LogError( "BroadcastMessage " + name + " has no receiver!" );
    }

    // ---- coroutines and invokes ----

    internal static Coroutine StartCoroutine( MonoBehaviour owner, IEnumerator routine )
    {
      Coroutine c = new Coroutine { owner = owner, routine = routine };
      coroutines.Add( c );
      Step( c );
      return c;
    }

    static void Step( Coroutine c )
    {
      try
      {
        if ( !c.routine.MoveNext() ) { c.done = true; return; }
      }
      catch ( Exception e )
      {
        c.done = true;
        LogException( e );
        return;
      }
      c.wait = c.routine.Current;
      c.frame = frame;
      if ( c.wait is WaitForSeconds w ) c.until = Time.time + w.seconds;
    }

    static bool Ready( Coroutine c )
    {
      if ( frame <= c.frame ) return false;
      switch ( c.wait )
      {
        case WaitForSeconds _: return Time.time >= c.until;
        case AsyncOperation op: return op.isDone;
        default: return frame > c.frame;
      }
    }

    internal static void StopCoroutines( MonoBehaviour owner )
    {
      foreach ( Coroutine c in coroutines ) if ( ReferenceEquals( c.owner, owner ) ) c.done = true;
    }

    static void RunCoroutines()
    {
      foreach ( Coroutine c in coroutines.ToList() )
        if ( !c.done && !c.owner.destroyed && Ready( c ) ) Step( c );
      coroutines.RemoveAll( c => c.done || c.owner.destroyed );
    }

    static void RunInvokes()
    {
      foreach ( Invocation i in invokes.ToList() )
      {
        if ( !invokes.Contains( i ) || Time.time < i.time ) continue;
        invokes.Remove( i );
        if ( !i.owner.destroyed ) Call( i.owner, i.method );
      }
    }

    // ---- destroy and instantiate ----

    internal static void Destroy( Object obj )
    {
      // Destroying a Transform is silently ignored here; Unity refuses it and logs an error.
      if ( obj is GameObject || obj is Component && !( obj is Transform ) ) doomed.Add( obj );
    }

    static void FlushDestroyed()
    {
      List<Object> now = doomed;
      doomed = new List<Object>();
      foreach ( Object o in now )
      {
        if ( o is GameObject go ) DestroyNow( go );
        else if ( o is Component c )
        {
          c.destroyed = true;
          c.go.components.Remove( c );
          if ( c is MonoBehaviour b ) StopCoroutines( b );
        }
      }
    }

    internal static void DestroyNow( GameObject go )
    {
      if ( go.destroyed ) return;
      foreach ( GameObject g in Tree( go ).Reverse().ToList() )
      {
        foreach ( Component c in g.components )
        {
          c.destroyed = true;
          if ( c is MonoBehaviour b ) StopCoroutines( b );
        }
        g.destroyed = true;
        objects.Remove( g );
      }
      go.transform.parent?.children.Remove( go.transform );
    }

    internal static GameObject Clone( GameObject original, Vector3? position = null, Quaternion? rotation = null )
    {
      Dictionary<Object, Object> map = new Dictionary<Object, Object>( ReferenceEqualityComparer.Instance );
      GameObject copy = Copy( original, null, map );
      copy.name = original.name + "(Clone)";
      if ( position.HasValue ) copy.transform.position = position.Value;
      if ( rotation.HasValue ) copy.transform.rotation = rotation.Value;
      foreach ( Component c in map.Values.OfType<Component>() )
        for ( Type t = c.GetType(); t != null; t = t.BaseType )
          foreach ( FieldInfo f in t.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
            if ( typeof( Object ).IsAssignableFrom( f.FieldType ) && f.GetValue( c ) is Object o && map.TryGetValue( o, out Object mapped ) )
              f.SetValue( c, mapped );
      if ( !building ) AwakeTree( copy );
      return copy;
    }

    static GameObject Copy( GameObject source, Transform parent, Dictionary<Object, Object> map )
    {
      GameObject go = new GameObject( source.name ) { tag = source.tag, layer = source.layer, isStatic = source.isStatic };
      go.self = source.self;
      map[source] = go;
      map[source.transform] = go.transform;
      Transform t = go.transform;
      t.parent = parent;
      t.localPosition = source.transform.localPosition;
      t.localRotation = source.transform.localRotation;
      t.localScale = source.transform.localScale;
      foreach ( Component c in source.components.Skip( 1 ) )
      {
        Component clone = (Component)typeof( object ).GetMethod( "MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( c, null );
        clone.id = Object.NextId();
        clone.awoken = clone.started = false;
        clone.Cloned();
        go.Attach( clone );
        map[c] = clone;
      }
      foreach ( Transform child in source.transform.children ) Copy( child.gameObject, t, map );
      return go;
    }

    // ---- scenes ----

    internal static AsyncOperation Queue( string scene, bool additive )
    {
      Load load = new Load { scene = scene, additive = additive };
      loads.Add( load );
      return load.operation;
    }

    internal static void LoadScenes( bool boot = false )
    {
      List<Load> now = loads;
      loads = new List<Load>();
      foreach ( Load load in now )
      {
        if ( !scenes.TryGetValue( load.scene, out Action build ) )
        {
          Debug.LogError( "Level '" + load.scene + "' couldn't be loaded because it has not been added to the build settings." );
          load.operation.isDone = true;
          continue;
        }
        if ( !load.additive )
          foreach ( GameObject go in objects.Where( g => g.transform.parent == null && !g.keep ).ToList() ) DestroyNow( go );
        built = new List<GameObject>();
        building = true;
        try { build(); }
        finally { building = false; }
        List<GameObject> created = built;
        built = null;
        if ( !load.additive ) Application.loadedLevelName = load.scene;
        foreach ( GameObject go in created )
          if ( go.activeInHierarchy ) foreach ( Component c in go.components.ToList() ) Awake( c );
        load.operation.isDone = true;
        if ( !load.additive && !boot )
        {
          int index = scenes.Keys.ToList().IndexOf( load.scene );
          foreach ( MonoBehaviour b in Behaviours() ) if ( Live( b ) ) Call( b, "OnLevelWasLoaded", index, true );
        }
      }
    }
  }
}
