using UnityEngine;

/// <summary>
/// Drives one button in a level grid; the level index is the last "_"-separated part of the
/// parent's name. UpdateGUI reads the level's status from GameProgress.LevelStatus and shows either
/// a lock sprite or a numbered sprite, resizing the icon per level. Press, hover and click pass
/// through only for level 0 or a status above -1.
/// </summary>
public class GUI_02_BtnLevel : GUI_Btn
{
	int _level;
	int _levelStatus;
	UISprite _btnIcon;
	bool initialized;
	
	// Use this for initialization
	void Start () {
		string[] split = transform.parent.name.Split('_');
		// For example, a parent named "level_12" gives 12; a non-numeric last part makes int.Parse
		// throw.
		_level = int.Parse(split[split.Length - 1]);
		UISprite[] _childs = transform.GetComponentsInChildren<UISprite>();
		foreach(UISprite child in _childs){
			if(child.name == "icon"){
				_btnIcon = child;
			}
		}
		initialized = true;
	}
	
	void UpdateGUI(){
		if(!initialized){
			Start();
		}
		// -5 stands in when LevelStatus has no entry for this level: the numbered sprite shows,
		// but input is ignored unless the level is 0.
		_levelStatus = -5;
		if(GameProgress.Instance.LevelStatus.Length > _level){
			_levelStatus = GameProgress.Instance.LevelStatus[_level];
		}
		
		Vector3 scaleTo = Vector3.one;
		
		if(_levelStatus == -1){
			_btnIcon.spriteName = "2_select_lock";
			scaleTo = new Vector3(48, 70, 1);
			GetComponent<UIButtonScale>().enabled = false;
		}else{
			if(GUIRoot.Instance.stage2) {
				// Stage 2 numbering starts at level 12, which shows "0_level_1"; in stage 1, level
				// 0 shows "0_level_1".
				_btnIcon.spriteName = "0_level_" + (_level - 11);
			} else {
				_btnIcon.spriteName = "0_level_" + (_level + 1);
			}
			// Levels N and N+12 share an icon size; levels outside 0 to 23 keep Vector3.one.
			switch(_level) {
				case 0:
				case 12:
					scaleTo = new Vector3(36, 66, 1);
					break;
				case 1:
				case 13:
					scaleTo = new Vector3(48, 66, 1);
					break;
				case 2:
				case 14:
					scaleTo = new Vector3(46, 66, 1);
					break;
				case 3:
				case 15:
					scaleTo = new Vector3(53, 67, 1);
					break;
				case 4:
				case 16:
					scaleTo = new Vector3(48, 65, 1);
					break;
				case 5:
				case 17:
					scaleTo = new Vector3(49, 69, 1);
					break;
				case 6:
				case 18:
					scaleTo = new Vector3(50, 65, 1);
					break;
				case 7:
				case 19:
					scaleTo = new Vector3(50, 67, 1);
					break;
				case 8:
				case 20:
					scaleTo = new Vector3(50, 68, 1);
					break;
				case 9:
				case 21:
					scaleTo = new Vector3(91, 69, 1);
					break;
				case 10:
				case 22:
					scaleTo = new Vector3(72, 67, 1);
					break;
				case 11:
				case 23:
					scaleTo = new Vector3(85, 67, 1);
					break;
					
			}
			GetComponent<UIButtonScale>().enabled = true;
		}
		_btnIcon.gameObject.transform.localScale = scaleTo;
	}
	
	protected override void OnPress(bool isDown)
	{
    	// Level 0 always reacts, even when locked.
    	if(_level == 0 || _levelStatus > -1) {
			base.OnPress(isDown);
		}
	}

	protected override void OnHover(bool isOver)
	{
    	if(_level == 0 || _levelStatus > -1) {
			base.OnHover(isOver);
		}
	}
	
	void OnClick() {
		if(_level == 0 || _levelStatus > -1) {
			GUIRoot.Instance.NewLevel(_level);
		}
	}
}
