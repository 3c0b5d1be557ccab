/*
 * Back button for the info panels. A click shrinks the button to almost nothing and asks its panel
 * to leave, and UpdateGUI brings it back at 0.6 scale.
 */
using UnityEngine;

public class GUI_07_back : MonoBehaviour 
{
	public GUI_07_Infopanel panel;
	UISprite arrow;
	Vector3 reset;
	bool initialized = false;
	
	void Start()
	{
		UISprite[] _sprites = GetComponentsInChildren<UISprite>();
		foreach( UISprite _sprite in _sprites )
		{
			if( _sprite.name == "arrow" )
			{ arrow = _sprite; }
		}
		// Keeps the arrow's scene scale so UpdateGUI can restore it; both backTarget branches
		// restore the same scale.
		reset = arrow.gameObject.transform.localScale;
		initialized = true;
	}

	void UpdateGUI()
	{
		if(!initialized)
			Start();

		gameObject.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
		
		if(GUIRoot.Instance.backTarget == "title")
		{
			arrow.gameObject.transform.localScale = reset;
		}else
		{
			arrow.gameObject.transform.localScale = reset;
		}
	}

	void OnClick()
	{
		if(enabled)
		{
			// Scaling near zero hides the button until the next UpdateGUI.
			gameObject.transform.localScale = new Vector3(0.0001f, 0.0001f, 0.0001f);
			panel.ClearPanel();
		}
	}
}
