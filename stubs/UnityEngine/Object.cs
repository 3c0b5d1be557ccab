// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with the members the scripts call. Destroyed objects compare equal
// to null, as in the engine; messages and the lifecycle are run by Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
  public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
  public enum Space { World, Self }

  public class Object
  {
    static int nextId;
    internal int id = NextId();
    internal bool destroyed;
    string _name = string.Empty;

    internal static int NextId() { return ++nextId; }
    public virtual string name { get { return _name; } set { _name = value; } }
    public int GetInstanceID() { return id; }

    static bool Dead( Object o ) { return ReferenceEquals( o, null ) || o.destroyed; }
    public static implicit operator bool( Object o ) { return !Dead( o ); }
    public static bool operator ==( Object a, Object b ) { return Dead( a ) ? Dead( b ) : ReferenceEquals( a, b ); }
    public static bool operator !=( Object a, Object b ) { return !( a == b ); }
    public override bool Equals( object o ) { return o is Object x ? this == x : o == null && Dead( this ); }
    public override int GetHashCode() { return id; }
    public override string ToString() { return name + " (" + GetType().Name + ")"; }

    public static void Destroy( Object obj ) { Engine.Destroy( obj ); }
    public static void DontDestroyOnLoad( Object target )
    {
      GameObject go = target as GameObject ?? ( target as Component )?.gameObject;
      if ( go != null ) go.transform.root.gameObject.keep = true;
    }
    public static Object FindObjectOfType( Type type )
    {
      foreach ( GameObject go in Engine.objects.ToList() )
        if ( go.activeInHierarchy )
          foreach ( Component c in go.components )
            if ( type.IsInstanceOfType( c ) && !c.destroyed ) return c;
      return null;
    }
    /// <summary>
    /// Both Instantiate overloads cast to GameObject, so passing a component throws
    /// InvalidCastException. Unity clones a component's whole object and returns the copied
    /// component.
    /// </summary>
    public static Object Instantiate( Object original ) { return Engine.Clone( (GameObject)original ); }
    public static Object Instantiate( Object original, Vector3 position, Quaternion rotation )
    {
      GameObject go = Engine.Clone( (GameObject)original, position, rotation );
      return go;
    }
  }

  public sealed class GameObject : Object
  {
    internal readonly List<Component> components = new List<Component>();
    internal bool self = true, keep, asset;
    public string tag = "Untagged";
    public int layer;
    public bool isStatic;

    public GameObject() : this( "New Game Object" ) { }
    public GameObject( string name )
    {
      this.name = name;
      Attach( new Transform() );
      Engine.Register( this );
    }

    public static GameObject Find( string name )
    {
      // Find compares the whole name only, so a path such as "a/b" matches nothing. Unity's Find
      // also accepts hierarchy paths.
      return Engine.objects.FirstOrDefault( g => g.name == name && g.activeInHierarchy );
    }

    public Transform transform { get { return (Transform)components[0]; } }
    public GameObject gameObject { get { return this; } }
    public bool activeSelf { get { return self; } }
    public bool activeInHierarchy
    {
      get { return self && !destroyed && ( transform.parent == null || transform.parent.gameObject.activeInHierarchy ); }
    }

    public void SetActive( bool value )
    {
      if ( self == value ) return;
      bool was = activeInHierarchy;
      self = value;
      if ( was && !value ) Engine.Deactivated( this );
      if ( !was && activeInHierarchy ) Engine.Activated( this );
    }

    internal void Attach( Component c ) { c.go = this; components.Add( c ); }

    public T AddComponent<T>() where T : Component { return (T)AddComponent( typeof( T ) ); }
    public Component AddComponent( string className )
    {
      Type t = AppDomain.CurrentDomain.GetAssemblies().Select( a => a.GetType( className ) ).FirstOrDefault( x => x != null );
      return AddComponent( t );
    }
    public Component AddComponent( Type componentType )
    {
      Component c = (Component)Activator.CreateInstance( componentType, true );
      Attach( c );
      if ( !asset && !Engine.building && activeInHierarchy ) Engine.Awake( c );
      return c;
    }

    public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault( c => !( c as Object ).destroyed ); }
    public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
    public T[] GetComponentsInChildren<T>()
    {
      List<T> found = new List<T>();
      Collect( this, found );
      return found.ToArray();
    }
    static void Collect<T>( GameObject go, List<T> found )
    {
      if ( !go.activeInHierarchy ) return;
      found.AddRange( go.components.OfType<T>().Where( c => !( c as Object ).destroyed ) );
      foreach ( Transform child in go.transform.children.ToList() ) Collect( child.gameObject, found );
    }

    /// <summary>
    /// Any string is simply compared. Unity reports an error when asked to compare against an
    /// undefined tag.
    /// </summary>
    public bool CompareTag( string tag ) { return this.tag == tag; }

    public void SendMessage( string methodName, SendMessageOptions options ) { Engine.SendMessage( this, methodName, null, false, options ); }
    public void SendMessage( string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver )
    {
      Engine.SendMessage( this, methodName, value, true, options );
    }
    public void BroadcastMessage( string methodName, SendMessageOptions options ) { Engine.Broadcast( this, methodName, null, false, options ); }
    public void BroadcastMessage( string methodName, object parameter, SendMessageOptions options = SendMessageOptions.RequireReceiver )
    {
      Engine.Broadcast( this, methodName, parameter, true, options );
    }

    public Renderer renderer { get { return GetComponent<Renderer>(); } }
    public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
    public Animation animation { get { return GetComponent<Animation>(); } }
    public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
    public Collider collider { get { return GetComponent<Collider>(); } }
  }

  public class Component : Object
  {
    internal GameObject go;
    internal bool awoken, started;

    public GameObject gameObject { get { return go; } }
    public Transform transform { get { return go.transform; } }
    public override string name { get { return go.name; } set { go.name = value; } }

    public T GetComponent<T>() { return go.GetComponent<T>(); }
    public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
    public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
    public bool CompareTag( string tag ) { return go.CompareTag( tag ); }
    public void BroadcastMessage( string methodName, SendMessageOptions options ) { go.BroadcastMessage( methodName, options ); }
    public void BroadcastMessage( string methodName, object parameter ) { go.BroadcastMessage( methodName, parameter ); }

    public Renderer renderer { get { return go.renderer; } }
    public Animation animation { get { return go.animation; } }
    public Collider collider { get { return go.collider; } }

    internal virtual void Cloned() { }
  }

  public class Behaviour : Component
  {
    /// <summary>
    /// Setting enabled only changes this field. In Unity, enabling or disabling a behaviour also
    /// calls its OnEnable or OnDisable.
    /// </summary>
    public bool enabled = true;
  }

  public class MonoBehaviour : Behaviour
  {
    public Coroutine StartCoroutine( IEnumerator routine ) { return Engine.StartCoroutine( this, routine ); }
    public void StopAllCoroutines() { Engine.StopCoroutines( this ); }
    public void Invoke( string methodName, float time ) { Engine.invokes.Add( new Engine.Invocation { owner = this, method = methodName, time = Time.time + time } ); }
    public void CancelInvoke() { Engine.invokes.RemoveAll( i => ReferenceEquals( i.owner, this ) ); }
  }

  public class Transform : Component
  {
    Vector3 lp, ls = Vector3.one;
    Quaternion lr = Quaternion.identity;
    Transform dad;
    internal readonly List<Transform> children = new List<Transform>();

    public Transform parent
    {
      get { return dad; }
      set
      {
        Vector3 p = position, s = lossyScale;
        Quaternion r = rotation;
        dad?.children.Remove( this );
        dad = value;
        dad?.children.Add( this );
        position = p;
        rotation = r;
        localScale = dad == null ? s : Div( s, dad.lossyScale );
      }
    }
    public Transform root { get { return dad == null ? this : dad.root; } }

    public Vector3 localPosition { get { return lp; } set { lp = value; } }
    public Quaternion localRotation { get { return lr; } set { lr = value; } }
    public Vector3 localScale { get { return ls; } set { ls = value; } }
    public Vector3 lossyScale { get { return dad == null ? ls : Vector3.Scale( dad.lossyScale, ls ); } }

    public Vector3 position
    {
      get { return dad == null ? lp : dad.position + dad.rotation * Vector3.Scale( dad.lossyScale, lp ); }
      set { lp = dad == null ? value : Div( Quaternion.Inverse( dad.rotation ) * ( value - dad.position ), dad.lossyScale ); }
    }
    public Quaternion rotation
    {
      get { return dad == null ? lr : dad.rotation * lr; }
      set { lr = dad == null ? value : Quaternion.Inverse( dad.rotation ) * value; }
    }
    public Vector3 eulerAngles
    {
      get { return rotation.eulerAngles; }
      set { rotation = Quaternion.Euler( value ); }
    }

    public Vector3 forward { get { return rotation * Vector3.forward; } }
    public Vector3 up { get { return rotation * Vector3.up; } }
    public Vector3 right { get { return rotation * Vector3.right; } }

    public void LookAt( Vector3 worldPosition ) { LookAt( worldPosition, Vector3.up ); }
    public void LookAt( Vector3 worldPosition, Vector3 worldUp )
    {
      Vector3 d = worldPosition - position;
      if ( d.sqrMagnitude > 1e-12f ) rotation = Quaternion.LookRotation( d, worldUp );
    }
    public void LookAt( Transform target, Vector3 worldUp ) { LookAt( target.position, worldUp ); }

    public void Rotate( Vector3 eulerAngles, Space relativeTo = Space.Self )
    {
      Quaternion q = Quaternion.Euler( eulerAngles );
      if ( relativeTo == Space.Self ) lr = lr * q;
      else rotation = q * rotation;
    }
    public void Rotate( float x, float y, float z, Space relativeTo = Space.Self ) { Rotate( new Vector3( x, y, z ), relativeTo ); }

    public void Translate( Vector3 translation, Space relativeTo = Space.Self )
    {
      position += relativeTo == Space.Self ? rotation * translation : translation;
    }
    public void Translate( float x, float y, float z ) { Translate( new Vector3( x, y, z ) ); }

    public Transform FindChild( string name ) { return children.FirstOrDefault( c => c.name == name ); }

    static Vector3 Div( Vector3 a, Vector3 b )
    {
      return new Vector3( b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z );
    }
  }

  public sealed class HideInInspector : Attribute { }
  public sealed class SerializeField : Attribute { }
  public sealed class ExecuteInEditMode : Attribute { }
  public sealed class NotRenamed : Attribute { }
  public sealed class NotConverted : Attribute { }
  public sealed class AddComponentMenu : Attribute { public AddComponentMenu( string menuName ) { } }
}
