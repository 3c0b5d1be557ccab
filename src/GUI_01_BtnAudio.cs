/*
 * Toggles SoundManager's mute flag on click and sets the child icon named btnAudioIcon to the on
 * or off sprite. UpdateGUI refreshes the icon after each state change and runs Awake first if it
 * has not run yet.
 */
using UnityEngine;

public class GUI_01_BtnAudio : GUI_Btn {
	bool audioEnabled = false;
	bool initialized;
	UISprite btnIcon;
	
	void Awake(){
		if(initialized){
			return;
		}
		UISprite[] _childs = transform.GetComponentsInChildren<UISprite>();
		foreach(UISprite child in _childs){
			if(child.name == "btnAudioIcon"){
				btnIcon = child;
			}
		}
		initialized = true;
	}
	
	void UpdateGUI(){
		if(!initialized){
			Awake();
		}
		ToggleIcon();
	}
	
	/// <summary>
	/// Empty override so pressing does nothing beyond the click.
	/// </summary>
	protected override void OnPress(bool isDown)
	{
	}
	
	void OnClick() {
		if(enabled) {
			SoundManager.Instance.Mute = !SoundManager.Instance.Mute;
			// The press sound plays only when sound was just turned on.
			if(!SoundManager.Instance.Mute) {
				SoundManager.Instance.EventCall("press");
			}
			ToggleIcon();
		}
	}
	
	void ToggleIcon(){
		if(!SoundManager.Instance.Mute){
			btnIcon.spriteName = "0_icons_sound_on";
		} else {
			btnIcon.spriteName = "0_icons_sound_off";
		}
	}
}
