using UnityEngine;

/// <summary>
/// Shows a level's star rating from GameProgress.LevelStatus, with the level index taken from the
/// parent's name as in the level buttons. Awake finds the children named "stars" and "stars_bg" and
/// saves the background's scale. UpdateGUI hides sprites by zeroing their scale and restores the
/// background from the saved value.
/// </summary>
public class GUI_02_LevelRating : MonoBehaviour {
	int _starRating;
	UISprite _stars;
	UISprite _stars_bg;
	int _level;
	bool initialized;
	Vector3 resetStarsBg;
	
	// Use this for initialization
	void Awake () {
		string[] split = transform.parent.name.Split('_');
		_level = int.Parse(split[split.Length - 1]);
		UISprite[] _childs = transform.GetComponentsInChildren<UISprite>();
		foreach(UISprite child in _childs){
			if(child.name == "stars"){
				_stars = child;
			}
			if(child.name == "stars_bg"){
				_stars_bg = child;
			}
		}
		
		// Saved so the background can be restored after a zero scale hid it.
		resetStarsBg = _stars_bg.gameObject.transform.localScale;
		initialized = true;
	}
	
	void UpdateGUI () {
		if(!initialized){
			Awake();
		}
		_starRating = -1;
		_starRating = GameProgress.Instance.LevelStatus[_level];
		// -1 hides both sprites. 0 hides both when the stored score is 0; otherwise it only
		// restores the background and leaves the stars sprite at its previous scale. 1 to 3 pick
		// the star sprite, whose width grows by 41 per star (80, 121, 162). Other values change
		// nothing.
		switch(_starRating){
		case -1:
			_stars_bg.gameObject.transform.localScale = Vector3.zero;
			_stars.gameObject.transform.localScale = Vector3.zero;
			break;
		case 0:
			if( GameProgress.Instance.LevelScores[_level] == 0 ) {
				_stars_bg.gameObject.transform.localScale = Vector3.zero;
				_stars.gameObject.transform.localScale = Vector3.zero;
			} else {
				_stars_bg.gameObject.transform.localScale = resetStarsBg;
			}
			break;
		case 1:
			_stars_bg.gameObject.transform.localScale = resetStarsBg;
			_stars.spriteName = "2_select_1stars";
			_stars.gameObject.transform.localScale = new Vector3(80, 76, 1);
			break;
		case 2:
			_stars_bg.gameObject.transform.localScale = resetStarsBg;
			_stars.spriteName = "2_select_2stars";
			_stars.gameObject.transform.localScale = new Vector3(121, 76, 1);
			break;
		case 3:
			_stars_bg.gameObject.transform.localScale = resetStarsBg;
			_stars.spriteName = "2_select_3stars";
			_stars.gameObject.transform.localScale = new Vector3(162, 76, 1);
			break;
		}
	}
}
