/*
 * Animates three info panels. On UpdateGUI they jump off-screen, alternating left and right, turn
 * transparent, then fly back in one by one. ClearPanel, called by the back button, sends them out
 * again and then changes the GUI state according to backTarget. Start finds the panels by name,
 * keeps their scene positions as tween targets and hands itself to the GUI_07_back child.
 */
using UnityEngine;
using System.Collections;

public class GUI_07_Infopanel : MonoBehaviour 
{
	bool initialized = false;

	UISprite[] _panels = new UISprite[3];
	Vector3[] _positions = new Vector3[3];
	int offset = 2000;

	void Start()
	{
		if(initialized)
			return;
		UISprite[] _sprites = GetComponentsInChildren<UISprite>();
		foreach( UISprite _sprite in _sprites )
		{
			if( _sprite.name == "panel_1" )
			{
				_panels[0] = _sprite;
				_positions[0] = _sprite.gameObject.transform.localPosition;
			}
			if( _sprite.name == "panel_2" )
			{
				_panels[1] = _sprite;
				_positions[1] = _sprite.gameObject.transform.localPosition;
			}
			if( _sprite.name == "panel_3" )
			{
				_panels[2] = _sprite;
				_positions[2] = _sprite.gameObject.transform.localPosition;
			}
		}
		
		// Gives the back button the panel reference its click uses.
		GetComponentInChildren<GUI_07_back>().panel = this;
		
		initialized = true;
		
		// UpdateGUI ignores calls before initialization, so the first entry animation is started
		// here.
		UpdateGUI();
	}
	
	void UpdateGUI()
	{
		if(!initialized) 
			return;
		
		for(int i = 0; i < 3; ++i)
		{
			// Panels 0 and 2 start 2000 units to the left of their saved spots, and panel 1 starts
			// 2000 units to the right.
			_panels[i].transform.localPosition = new Vector3(_positions[i].x + (((i % 2) == 0)? -offset : offset), _positions[i].y, _positions[i].z);
			_panels[i].alpha = 0;
		}
		
		StartCoroutine(AnimatePanelsIn());
	}

	IEnumerator AnimatePanelsIn()
	{
		MovePanelIn(0);
		// Panels enter 1.2 seconds apart.
		yield return new WaitForSeconds(1.2f);
		MovePanelIn(1);
		yield return new WaitForSeconds(1.2f);
		MovePanelIn(2);
		StopAllCoroutines();
	}

	IEnumerator AnimatePanelsOut()
	{
		MovePanelOut(0);
		MovePanelOut(1);
		MovePanelOut(2);
		yield return new WaitForSeconds(0.25f);

		// A selection target leads to the help state; targets other than title and selection
		// change no state.
		if(GUIRoot.Instance.backTarget == "title")
		{
			GUIRoot.Instance.SetGUIState("title");
		}
		if(GUIRoot.Instance.backTarget == "selection")
		{
			GUIRoot.Instance.SetGUIState("help");
		}
		StopAllCoroutines();
	}

	public void ClearPanel()
	{
		// Stops an entry still in progress, so it cannot move panels back in during the exit.
		StopAllCoroutines();
		StartCoroutine(AnimatePanelsOut());
	}


	void MovePanelIn(int idx)
	{
		TweenAlpha.Begin(_panels[idx].gameObject, 0.8f, 1f);
		TweenPosition.Begin(_panels[idx].gameObject, 0.4f, _positions[idx]);
	}

	void MovePanelOut(int idx)
	{
		TweenAlpha.Begin(_panels[idx].gameObject, 0.4f, 0f);
		// Panels leave toward the same side they entered from: even indexes to the left, panel 1
		// to the right.
		TweenPosition.Begin(_panels[idx].gameObject, 0.4f, new Vector3(_positions[idx].x - (((idx % 2) == 0)? offset : -offset), _positions[idx].y, _positions[idx].z));
	}
}
