using UnityEngine;

/// <summary>
/// Holding the button calls SetTargetCam(true) and sets GUITouch; release reverses both. Each
/// UpdateGUI shows or hides it from _g_LevelController.TargetButton, and hiding shrinks it to near
/// zero instead of deactivating.
/// </summary>
public class GUI_03_BtnTargetCam : GUI_Btn {
	bool _enabled;
	Vector3 startScale;
	bool initialized;
	
	void Awake(){
		if(initialized){
			return;
		}
		// The scale captured here is what Visible(true) restores.
		startScale = transform.localScale;
		initialized = true;
	}
	
	void UpdateGUI(){
		if(_g_LevelController.Instance.TargetButton()){
			Visible(true);
		}else{
			Visible(false);
		}
	}
	
	protected override void OnPress(bool isDown){
    	if(enabled){
			if(isDown){
				_g_LevelController.Instance.SetTargetCam(true);
				_g_LevelController.GUITouch = true;
			}else{
				_g_LevelController.Instance.SetTargetCam(false);
				_g_LevelController.GUITouch = false;
			}
		}
	}

	public void Visible(bool isVisible) {
		if(isVisible) {
			gameObject.transform.localScale = startScale;
		} else {
			gameObject.transform.localScale = new Vector3(0.0001f, 0.0001f, 0.0001f);
		}
	}
}
