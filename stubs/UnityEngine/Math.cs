// Stand-in for the Unity engine's value types (Vector2, Vector3, Quaternion, Mathf, Color, Rect,
// RectOffset, LayerMask, Ray, RaycastHit, Random): the members the scripts call, with real math.
using System;

namespace UnityEngine
{
  /// <summary>
  /// Value types with only the members the scripts use. Quaternions multiply by the Hamilton
  /// product, rotate vectors with the cross-product form and are built from angle and axis using
  /// half the angle.
  /// </summary>
  public struct Vector2
  {
    public float x, y;
    public Vector2( float x, float y ) { this.x = x; this.y = y; }
    public static Vector2 zero { get { return new Vector2( 0, 0 ); } }
    public override string ToString() { return string.Format( "({0:F1}, {1:F1})", x, y ); }
  }

  public struct Vector3
  {
    public float x, y, z;
    public Vector3( float x, float y, float z ) { this.x = x; this.y = y; this.z = z; }

    public static Vector3 zero { get { return new Vector3( 0, 0, 0 ); } }
    public static Vector3 one { get { return new Vector3( 1, 1, 1 ); } }
    public static Vector3 up { get { return new Vector3( 0, 1, 0 ); } }
    public static Vector3 left { get { return new Vector3( -1, 0, 0 ); } }
    public static Vector3 right { get { return new Vector3( 1, 0, 0 ); } }
    public static Vector3 forward { get { return new Vector3( 0, 0, 1 ); } }

    public float sqrMagnitude { get { return x * x + y * y + z * z; } }
    public float magnitude { get { return (float)Math.Sqrt( sqrMagnitude ); } }
    public Vector3 normalized
    {
      get { float m = magnitude; return m > 1e-5f ? this / m : zero; }
    }
    public void Normalize() { this = normalized; }

    public static Vector3 operator +( Vector3 a, Vector3 b ) { return new Vector3( a.x + b.x, a.y + b.y, a.z + b.z ); }
    public static Vector3 operator -( Vector3 a, Vector3 b ) { return new Vector3( a.x - b.x, a.y - b.y, a.z - b.z ); }
    public static Vector3 operator -( Vector3 a ) { return new Vector3( -a.x, -a.y, -a.z ); }
    public static Vector3 operator *( Vector3 a, float d ) { return new Vector3( a.x * d, a.y * d, a.z * d ); }
    public static Vector3 operator *( float d, Vector3 a ) { return a * d; }
    public static Vector3 operator /( Vector3 a, float d ) { return new Vector3( a.x / d, a.y / d, a.z / d ); }

    public static float Dot( Vector3 a, Vector3 b ) { return a.x * b.x + a.y * b.y + a.z * b.z; }
    public static Vector3 Cross( Vector3 a, Vector3 b )
    {
      return new Vector3( a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x );
    }
    public static Vector3 Scale( Vector3 a, Vector3 b ) { return new Vector3( a.x * b.x, a.y * b.y, a.z * b.z ); }
    public static float Distance( Vector3 a, Vector3 b ) { return ( a - b ).magnitude; }
    public static Vector3 Lerp( Vector3 a, Vector3 b, float t ) { return a + ( b - a ) * Mathf.Clamp( t, 0, 1 ); }
    public static float Angle( Vector3 from, Vector3 to )
    {
      float d = Mathf.Clamp( Dot( from.normalized, to.normalized ), -1, 1 );
      return (float)( Math.Acos( d ) * 180 / Math.PI );
    }
    public override string ToString() { return string.Format( "({0:F1}, {1:F1}, {2:F1})", x, y, z ); }
  }

  public struct Quaternion
  {
    public float x, y, z, w;
    public Quaternion( float x, float y, float z, float w ) { this.x = x; this.y = y; this.z = z; this.w = w; }

    public static Quaternion identity { get { return new Quaternion( 0, 0, 0, 1 ); } }

    public static Quaternion operator *( Quaternion a, Quaternion b )
    {
      return new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
        a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z );
    }

    public static Vector3 operator *( Quaternion q, Vector3 v )
    {
      Vector3 u = new Vector3( q.x, q.y, q.z );
      Vector3 t = 2 * Vector3.Cross( u, v );
      return v + q.w * t + Vector3.Cross( u, t );
    }

    public static Quaternion Inverse( Quaternion q )
    {
      float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
      if ( n < 1e-12f ) return identity;
      return new Quaternion( -q.x / n, -q.y / n, -q.z / n, q.w / n );
    }

    public static Quaternion AngleAxis( float angle, Vector3 axis )
    {
      Vector3 a = axis.normalized;
      double h = angle * Math.PI / 360;
      float s = (float)Math.Sin( h );
      return new Quaternion( a.x * s, a.y * s, a.z * s, (float)Math.Cos( h ) );
    }

    // Unity's order: z first, then x, then y, about the world axes.
    public static Quaternion Euler( float x, float y, float z )
    {
      return AngleAxis( y, Vector3.up ) * AngleAxis( x, Vector3.right ) * AngleAxis( z, Vector3.forward );
    }
    public static Quaternion Euler( Vector3 e ) { return Euler( e.x, e.y, e.z ); }

    public static Quaternion LookRotation( Vector3 forward, Vector3 up )
    {
      Vector3 f = forward.normalized;
      if ( f.sqrMagnitude < 1e-10f ) return identity;
      Vector3 r = Vector3.Cross( up, f ).normalized;
      if ( r.sqrMagnitude < 1e-10f ) r = Vector3.Cross( Vector3.forward, f ).normalized;
      if ( r.sqrMagnitude < 1e-10f ) r = Vector3.right;
      Vector3 u = Vector3.Cross( f, r );
      // rotation matrix with columns r, u, f
      float m00 = r.x, m01 = u.x, m02 = f.x, m10 = r.y, m11 = u.y, m12 = f.y, m20 = r.z, m21 = u.z, m22 = f.z;
      float tr = m00 + m11 + m22;
      Quaternion q;
      if ( tr > 0 )
      {
        float s = (float)Math.Sqrt( tr + 1 ) * 2;
        q = new Quaternion( ( m21 - m12 ) / s, ( m02 - m20 ) / s, ( m10 - m01 ) / s, 0.25f * s );
      }
      else if ( m00 > m11 && m00 > m22 )
      {
        float s = (float)Math.Sqrt( 1 + m00 - m11 - m22 ) * 2;
        q = new Quaternion( 0.25f * s, ( m01 + m10 ) / s, ( m02 + m20 ) / s, ( m21 - m12 ) / s );
      }
      else if ( m11 > m22 )
      {
        float s = (float)Math.Sqrt( 1 + m11 - m00 - m22 ) * 2;
        q = new Quaternion( ( m01 + m10 ) / s, 0.25f * s, ( m12 + m21 ) / s, ( m02 - m20 ) / s );
      }
      else
      {
        float s = (float)Math.Sqrt( 1 + m22 - m00 - m11 ) * 2;
        q = new Quaternion( ( m02 + m20 ) / s, ( m12 + m21 ) / s, 0.25f * s, ( m10 - m01 ) / s );
      }
      return q;
    }

    public Vector3 eulerAngles
    {
      get
      {
        double sx = Math.Clamp( 2.0 * ( w * x - y * z ), -1, 1 );
        double ex = Math.Asin( sx ), ey, ez;
        if ( Math.Abs( sx ) < 0.99999 )
        {
          ey = Math.Atan2( 2.0 * ( x * z + w * y ), 1 - 2.0 * ( x * x + y * y ) );
          ez = Math.Atan2( 2.0 * ( x * y + w * z ), 1 - 2.0 * ( x * x + z * z ) );
        }
        else
        {
          ey = Math.Atan2( 2.0 * ( w * y - x * z ), 1 - 2.0 * ( y * y + z * z ) );
          ez = 0;
        }
        return new Vector3( Deg( ex ), Deg( ey ), Deg( ez ) );
      }
    }

    static float Deg( double rad )
    {
      double d = rad * 180 / Math.PI % 360;
      if ( d < 0 ) d += 360;
      if ( d >= 359.9999 ) d = 0;
      return (float)d;
    }
  }

  public static class Mathf
  {
    public static float Clamp( float value, float min, float max ) { return value < min ? min : value > max ? max : value; }
  }

  public struct Color
  {
    public float r, g, b, a;
    public Color( float r, float g, float b ) : this( r, g, b, 1 ) { }
    public Color( float r, float g, float b, float a ) { this.r = r; this.g = g; this.b = b; this.a = a; }
    public static Color white { get { return new Color( 1, 1, 1 ); } }
    public static Color black { get { return new Color( 0, 0, 0 ); } }
  }

  public struct Rect
  {
    public float x, y, width, height;
    public Rect( float x, float y, float width, float height ) { this.x = x; this.y = y; this.width = width; this.height = height; }
  }

  public class RectOffset
  {
    public int left, right, top, bottom;
    public RectOffset( int left, int right, int top, int bottom ) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
  }

  public struct LayerMask
  {
    public int value;
    public static implicit operator LayerMask( int v ) { return new LayerMask { value = v }; }
    public static implicit operator int( LayerMask m ) { return m.value; }
  }

  public struct Ray
  {
    public Vector3 origin, direction;
    public Ray( Vector3 origin, Vector3 direction ) { this.origin = origin; this.direction = direction.normalized; }
  }

  public struct RaycastHit
  {
    public Vector3 point;
    public float distance;
    public Collider collider;
  }

  public static class Random
  {
    /// <summary>
    /// The seed is 0 here, and Host.Reset sets it back to 0, so every run draws the same numbers;
    /// Unity seeds its generator differently at each start.
    /// </summary>
    internal static System.Random rng = new System.Random( 0 );
    public static int Range( int min, int max ) { return max <= min ? min : rng.Next( min, max ); }
    public static float Range( float min, float max ) { return min + (float)rng.NextDouble() * ( max - min ); }
    public static Vector3 insideUnitSphere
    {
      get
      {
        Vector3 v;
        do v = new Vector3( Range( -1f, 1f ), Range( -1f, 1f ), Range( -1f, 1f ) ); while ( v.sqrMagnitude > 1 );
        return v;
      }
    }
  }
}
