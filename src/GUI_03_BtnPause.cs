using UnityEngine;

/// <summary>
/// Pause button whose click opens "pause". ShowButton hides it by shrinking it to near zero, so the
/// object stays active and GetComponentInChildren still finds it.
/// </summary>
public class GUI_03_BtnPause : GUI_Btn{
	private Vector3 startScale;
	
	void Awake() {
		startScale = gameObject.transform.localScale;
	}
	
	protected override void OnPress(bool isDown) {
		if(isDown){
			// Press-down sets the static GUITouch flag; entering "ingame" clears it again.
			_g_LevelController.GUITouch = true;
		}
	}
	
	void OnClick() {
		if(enabled) {
			GUIRoot.Instance.SetGUIState("pause");
		}
	}
	
	public void ShowButton(bool isVisible = false){
		if(isVisible) {
			gameObject.transform.localScale = startScale;
		} else {
			gameObject.transform.localScale = new Vector3(0.0001f,0.0001f,0.0001f);
		}
	}
}
