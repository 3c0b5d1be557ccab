// Stand-in for the Unity engine's camera and physics types: Camera (perspective ScreenPointToRay),
// Physics.Raycast against box colliders, Collider, BoxCollider, CapsuleCollider, Collision and
// Rigidbody. There is no simulation: bodies keep their state, and the host reports contacts.
using System;
using System.Linq;

namespace UnityEngine
{
  public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

  public class Camera : Behaviour
  {
    public float fieldOfView = 60;
    public bool orthographic;
    public float orthographicSize = 5;

    public static Camera mainCamera
    {
      get
      {
        return Engine.objects.Where( g => g.activeInHierarchy && g.CompareTag( "MainCamera" ) )
          .Select( g => g.GetComponent<Camera>() ).FirstOrDefault( c => c != null && c.enabled );
      }
    }

    /// <summary>
    /// The ray is always perspective in this stub, and orthographic and orthographicSize are
    /// ignored. Unity casts parallel rays for an orthographic camera.
    /// </summary>
    public Ray ScreenPointToRay( Vector3 position )
    {
      float t = (float)Math.Tan( fieldOfView * Math.PI / 360 );
      float aspect = (float)Screen.width / Screen.height;
      Vector3 local = new Vector3( ( 2 * position.x / Screen.width - 1 ) * t * aspect, ( 2 * position.y / Screen.height - 1 ) * t, 1 );
      return new Ray( transform.position, transform.rotation * local );
    }
  }

  public static class Physics
  {
    /// <summary>
    /// Only a BoxCollider is tested, so CapsuleCollider and other shapes are never hit. Unity's
    /// Raycast tests every collider type.
    /// </summary>
    public static bool Raycast( Ray ray, out RaycastHit hitInfo, float distance, int layerMask )
    {
      hitInfo = new RaycastHit { distance = float.MaxValue };
      foreach ( GameObject go in Engine.objects )
      {
        BoxCollider box = go.GetComponent<BoxCollider>();
        if ( box == null || !box.enabled || !go.activeInHierarchy || ( layerMask & ( 1 << go.layer ) ) == 0 ) continue;
        float d = box.Hit( ray );
        if ( d >= 0 && d <= distance && d < hitInfo.distance )
          hitInfo = new RaycastHit { distance = d, point = ray.origin + ray.direction * d, collider = box };
      }
      return hitInfo.collider != null;
    }
  }

  public class Collider : Component
  {
    public bool enabled = true;
    public bool isTrigger;
  }

  public class BoxCollider : Collider
  {
    public Vector3 center = Vector3.zero;
    public Vector3 size = Vector3.one;

    // Distance along the ray to this oriented box, or -1: a slab test in the box's own space.
    internal float Hit( Ray ray )
    {
      Quaternion inverse = Quaternion.Inverse( transform.rotation );
      Vector3 scale = transform.lossyScale;
      Vector3 o = inverse * ( ray.origin - transform.position ) - Vector3.Scale( center, scale );
      Vector3 d = inverse * ray.direction;
      Vector3 half = Vector3.Scale( size, scale ) / 2;
      float near = 0, far = float.MaxValue;
      float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { Math.Abs( half.x ), Math.Abs( half.y ), Math.Abs( half.z ) };
      for ( int i = 0; i < 3; i++ )
      {
        if ( Math.Abs( ds[i] ) < 1e-8f )
        {
          if ( Math.Abs( os[i] ) > hs[i] ) return -1;
          continue;
        }
        float a = ( -hs[i] - os[i] ) / ds[i], b = ( hs[i] - os[i] ) / ds[i];
        near = Math.Max( near, Math.Min( a, b ) );
        far = Math.Min( far, Math.Max( a, b ) );
        if ( near > far ) return -1;
      }
      return near;
    }
  }

  public class CapsuleCollider : Collider
  {
    public Vector3 center;
    public float height = 2;
  }

  public class Collision
  {
    internal Collision( Collider collider ) { this.collider = collider; }
    public Collider collider { get; }
    public GameObject gameObject { get { return collider.gameObject; } }
  }

  public class Rigidbody : Component
  {
    public Vector3 velocity, angularVelocity;
    public float drag, angularDrag = 0.05f, mass = 1;
    public bool useGravity = true, isKinematic;
    public RigidbodyConstraints constraints;

    public void WakeUp() { }
    public void AddForce( Vector3 force ) { velocity += force * Time.fixedDeltaTime / mass; }
  }
}
