/*
 * Drives the help screen. It finds the help sprite and the back and continue buttons among its
 * children by name. On each UpdateGUI it picks the help image for the next level and shows one of
 * the two buttons, depending on where back leads.
 */
using UnityEngine;

public class GUI_05_HelpController : MonoBehaviour {

	UISprite help;
	private UIButton btnBack;
	private UIButton btnCont;
	
	private bool initialized;

	// Use this for initialization
	void Start () 
	{
		UISprite[] _sprites = GetComponentsInChildren<UISprite>();
		foreach( UISprite _sprite in _sprites )
		{
			if( _sprite.name == "help" )
			{ help = _sprite; }
		}
 
		UIButton[] buttons = GetComponentsInChildren<UIButton>();
		foreach(UIButton b in buttons)
		{
			if( b.name == "1_BtnBack" )
				btnBack = b;
			if(b.name == "2_BtnCont")
				btnCont = b;
		}
		initialized = true;
	}
	
	void UpdateGUI()
	{
		// UpdateGUI can arrive before Unity calls Start, so the lookups run on demand; Start has
		// no guard, so Unity's own call repeats them.
		if(!initialized) Start();
		switch (GUIRoot.Instance.nextLevel)
		{
			// Only level index 0 has a help image; any other level keeps whatever sprite is
			// already set.
			case 0: { ShowHelp_1(); break;}
			default: { break; }
		}
		// Coming from title or pause shows back; any other target shows continue.
		if( GUIRoot.Instance.backTarget == "title" || GUIRoot.Instance.backTarget == "pause")
		{
			btnBack.gameObject.SetActive(true);
			btnCont.gameObject.SetActive(false);
		}else {
			btnBack.gameObject.SetActive(false);
			btnCont.gameObject.SetActive(true);
		}
	}
	public void ShowHelp_1() {
		help.spriteName = "5_help_1";
	}
}
