using UnityEngine;

public class Mover : MonoBehaviour
{

	// Use this for initialization
	void Start ()
  {
    myTween = new TweenFloat( 0, 10, 5, 3, Ease.EaseOutElastic, false );
	}

  private TweenFloat myTween;
	
	// Update is called once per frame
	void Update ()
  {
    if ( !myTween.hasFinished )
    {
      myTween.Update();
      Vector3 pos = transform.position;
      pos.x = myTween.Current();
      transform.position = pos;
    }

	}
}
