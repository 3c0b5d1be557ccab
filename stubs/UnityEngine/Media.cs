// Stand-in for the Unity engine's animation, particle, rendering, audio and GUI types: they keep the
// state set on them and do nothing else, except AudioSource.Play, which prints "sound: CLIP" when the
// source's volume is above zero, and a clip that stops playing once its length has passed.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
  public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
  public enum TextAnchor { UpperLeft }

  public partial class AnimationClip : Object
  {
    public float length { get; internal set; }
  }

  public class AnimationState
  {
    public string name;
    public AnimationClip clip;
    public float time, speed = 1;
    public float length { get { return clip.length; } }
  }

  public class Animation : Behaviour, IEnumerable
  {
    List<AnimationState> states = new List<AnimationState>();
    public AnimationClip clip;
    public WrapMode wrapMode;
    public bool animatePhysics;
    string playing;
    public bool isPlaying { get { return playing != null; } }

    public AnimationState this[string name] { get { return states.FirstOrDefault( s => s.name == name ); } }
    public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }

    public void AddClip( AnimationClip clip, string newName )
    {
      RemoveClip( newName );
      states.Add( new AnimationState { name = newName, clip = clip } );
    }
    public void RemoveClip( string clipName ) { states.RemoveAll( s => s.name == clipName ); }
    /// <summary>
    /// Play only records the state's name: AnimationState.time never advances, and isPlaying stays
    /// true until Stop. In Unity a clip that does not loop stops playing by itself when it ends.
    /// </summary>
    public bool Play() { return clip != null && Play( clip.name ); }
    public bool Play( string animation )
    {
      if ( this[animation] == null ) return false;
      playing = animation;
      return true;
    }
    public void Stop() { playing = null; }

    internal override void Cloned()
    {
      states = states.Select( s => new AnimationState { name = s.name, clip = s.clip, time = s.time, speed = s.speed } ).ToList();
    }
  }

  public class ParticleSystem : Component
  {
    public bool enableEmission = true;
    /// <summary>
    /// Play does nothing in this stub, while Unity starts emitting particles.
    /// </summary>
    public void Play() { }
  }

  public class Texture2D : Object { }

  public class Material : Object
  {
    readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
    public Color color = Color.white;
    public Texture2D mainTexture;
    public int renderQueue;

    public void SetTextureOffset( string propertyName, Vector2 offset ) { offsets[propertyName] = offset; }
    public Vector2 GetTextureOffset( string propertyName ) { return offsets.TryGetValue( propertyName, out Vector2 v ) ? v : Vector2.zero; }
    public void SetTextureScale( string propertyName, Vector2 scale ) { scales[propertyName] = scale; }
  }

  public class Renderer : Component
  {
    public bool enabled = true;
    public Material[] materials = { new Material() };
    public Material material { get { return materials[0]; } set { materials[0] = value; } }
    internal override void Cloned() { materials = (Material[])materials.Clone(); }
  }

  public class MeshRenderer : Renderer { }

  public class TextMesh : Component
  {
    public string text;
  }

  public partial class AudioClip : Object
  {
    public float length { get; internal set; }
  }

  public class AudioSource : Behaviour
  {
    float since = -1, offset;
    bool paused;
    public AudioClip clip;
    public bool loop;
    public float volume = 1;

    public bool isPlaying
    {
      get { return since >= 0 && clip != null && ( loop || offset + Time.realtimeSinceStartup - since < clip.length ); }
    }
    public void Play()
    {
      if ( clip == null ) return;
      if ( !paused ) offset = 0;
      paused = false;
      since = Time.realtimeSinceStartup;
      // Unity plays the clip as audio; this stub only prints its name, and prints nothing at zero
      // volume.
      if ( volume > 0 ) Engine.Print( "sound: " + clip.name );
    }
    public void Pause()
    {
      if ( isPlaying ) { offset += Time.realtimeSinceStartup - since; paused = true; }
      since = -1;
    }
    public void Stop() { since = -1; paused = false; }
  }

  public class GUIStyle
  {
    public TextAnchor alignment;
    public bool wordWrap, stretchHeight, stretchWidth;
    public RectOffset padding;
    public float fixedHeight;
  }

  public static class GUILayout
  {
    public static void BeginHorizontal() { }
    public static void BeginVertical() { }
    public static void BeginArea( Rect screenRect ) { }
    public static void EndArea() { }
    /// <summary>
    /// Button always returns false in this stub, while Unity returns true on the frame the button
    /// is clicked.
    /// </summary>
    public static bool Button( string text, GUIStyle style ) { return false; }
  }

  public static class Gizmos
  {
    public static Color color { get; set; }
    public static void DrawWireCube( Vector3 center, Vector3 size ) { }
    public static void DrawWireSphere( Vector3 center, float radius ) { }
    public static void DrawLine( Vector3 from, Vector3 to ) { }
  }
}
