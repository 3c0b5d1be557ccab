// Small replacements of two outside pieces: the effects pack's CFX_SpawnSystem pool, and a tween
// library's TweenFloat with Ease.EaseOutElastic (the real elastic curve).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CFX_SpawnSystem
{
  static Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

  // Reuses an inactive instance of the prefab, or instantiates one; activates it when asked.
  public static GameObject GetNextObject( GameObject sourceObj, bool activateObject = true )
  {
    if ( !pools.TryGetValue( sourceObj, out List<GameObject> pool ) ) pools[sourceObj] = pool = new List<GameObject>();
    pool.RemoveAll( o => o == null );
    GameObject obj = pool.FirstOrDefault( o => !o.activeSelf );
    if ( obj == null )
    {
      obj = (GameObject)UnityEngine.Object.Instantiate( sourceObj );
      pool.Add( obj );
    }
    if ( activateObject ) obj.SetActive( true );
    return obj;
  }
}

public static class Ease
{
  public static float EaseOutElastic( float t )
  {
    if ( t <= 0 ) return 0;
    if ( t >= 1 ) return 1;
    return (float)( Math.Pow( 2, -10 * t ) * Math.Sin( ( t * 10 - 0.75 ) * 2 * Math.PI / 3 ) + 1 );
  }
}

public class TweenFloat
{
  readonly float from, to, duration, delay;
  readonly Func<float, float> ease;
  readonly bool loop;
  float elapsed;
  public bool hasFinished;

  public TweenFloat( float from, float to, float duration, float delay, Func<float, float> ease, bool loop )
  {
    this.from = from; this.to = to; this.duration = duration; this.delay = delay; this.ease = ease; this.loop = loop;
  }

  public void Update()
  {
    elapsed += Time.deltaTime;
    if ( !loop && elapsed >= delay + duration ) hasFinished = true;
  }

  public float Current()
  {
    float t = Math.Max( 0, elapsed - delay ) / duration;
    t = loop ? t % 1 : Math.Min( t, 1 );
    return from + ( to - from ) * ease( t );
  }
}
