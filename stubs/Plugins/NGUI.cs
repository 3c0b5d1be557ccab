// Small replacement of the NGUI widgets and tweens the GUI scripts use: widgets keep their alpha,
// color, sprite name and text; TweenAlpha/TweenPosition move the widgets' alpha / the local position
// to the target over the duration, frame by frame, and end on the target. Nothing is drawn.
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
  public Color color = Color.white;
  public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UISprite : UIWidget
{
  public string spriteName;
}

public class UILabel : UIWidget
{
  public string text;
}

public class UIButton : MonoBehaviour { }
public class UIButtonScale : MonoBehaviour { }
public class UIPanel : MonoBehaviour { }

public class UIAnchor : MonoBehaviour
{
  public Vector2 relativeOffset;
}

public abstract class UITweener : MonoBehaviour
{
  float begun, duration;

  protected void Restart( float duration )
  {
    this.duration = duration;
    begun = Time.realtimeSinceStartup;
    enabled = true;
    if ( duration <= 0 ) Finish();
  }

  void Update()
  {
    float factor = ( Time.realtimeSinceStartup - begun ) / duration;
    if ( factor >= 1 ) Finish();
    else Apply( factor );
  }

  void Finish()
  {
    Apply( 1 );
    enabled = false;
  }

  protected abstract void Apply( float factor );

  protected static T Get<T>( GameObject go ) where T : UITweener
  {
    return go.GetComponent<T>() ?? go.AddComponent<T>();
  }
}

public class TweenAlpha : UITweener
{
  UIWidget[] widgets;
  float[] from;
  float to;

  public static TweenAlpha Begin( GameObject go, float duration, float alpha )
  {
    TweenAlpha tween = Get<TweenAlpha>( go );
    tween.widgets = go.GetComponentsInChildren<UIWidget>();
    tween.from = tween.widgets.Select( w => w.alpha ).ToArray();
    tween.to = alpha;
    tween.Restart( duration );
    return tween;
  }

  protected override void Apply( float factor )
  {
    for ( int i = 0; i < widgets.Length; i++ ) widgets[i].alpha = from[i] + ( to - from[i] ) * factor;
  }
}

public class TweenPosition : UITweener
{
  Vector3 from, to;

  public static TweenPosition Begin( GameObject go, float duration, Vector3 pos )
  {
    TweenPosition tween = Get<TweenPosition>( go );
    tween.from = go.transform.localPosition;
    tween.to = pos;
    tween.Restart( duration );
    return tween;
  }

  protected override void Apply( float factor )
  {
    transform.localPosition = from + ( to - from ) * factor;
  }
}
