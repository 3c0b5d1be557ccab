using UnityEngine;

/// <summary>
/// While the button is held, Update calls TurnGameCam with this button's _direction every frame.
/// Each UpdateGUI shows or hides it from _g_LevelController.TurnButton, and hiding shrinks it to
/// near zero.
/// </summary>
public class GUI_03_BtnTurnCam : GUI_Btn {
	/// <summary>
	/// Set per instance; GUIRoot toggles the objects named "Button Cam Left" and "Button Cam
	/// Right".
	/// </summary>
	public int _direction;
	bool _press;
	Vector3 startScale;
	bool initialized;
	
	void Awake(){
		if(initialized){
			return;
		}
		startScale = gameObject.transform.localScale;
		initialized = true;
	}
	
	void UpdateGUI(){
		if(_g_LevelController.Instance.TurnButton()){
			Visible(true);
		}else{
			Visible(false);
		}
	}

	public void Visible(bool isVisible) {
		if(isVisible) {
			gameObject.transform.localScale = startScale;
		} else {
			gameObject.transform.localScale = new Vector3(0.0001f, 0.0001f, 0.0001f);
		}
	}
	
	protected override void OnPress(bool isDown)
	{
		if(enabled){
			if(isDown){
				_g_LevelController.GUITouch = true;
			    // Set on press and cleared on release; Update polls it.
			    _press = true;
			}else{
				_g_LevelController.GUITouch = false;
				_press = false;
			}
		}
	}
	
	void Update() {
		if(enabled && _press) {
			_g_LevelController.Instance.TurnGameCam(_direction);
		}
	}
}
