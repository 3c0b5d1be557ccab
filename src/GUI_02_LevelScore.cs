using UnityEngine;

/// <summary>
/// Shows a level's stored score from GameProgress.LevelScores, zero-padded to four digits, or blank
/// when the score is 0 or missing. Start calls UpdateGUI once itself, and UpdateGUI calls Start
/// first if it has not run yet.
/// </summary>
public class GUI_02_LevelScore : MonoBehaviour {
	int _level;
	UILabel _score;
	bool initialized;
	
	// Use this for initialization
	void Start () {
		string[] split = transform.parent.name.Split('_');
		_level = int.Parse(split[split.Length - 1]);
		UILabel[] _childs = transform.GetComponentsInChildren<UILabel>();
		foreach(UILabel child in _childs){
			if(child.name == "score"){
				_score = child;
			}
		}
		_score.text = string.Empty;
		initialized = true;
		UpdateGUI();
	}
	
	void UpdateGUI () {
		if(!initialized){
			Start();
		}
		if(GameProgress.Instance.LevelScores.Length > _level){
			_score.text = GameProgress.Instance.LevelScores[_level].ToString();
			if(GameProgress.Instance.LevelScores[_level] > 0) {
				// For example, 57 becomes "0057"; scores of four or more digits stay unchanged.
				while(_score.text.Length < 4){
					_score.text = "0" + _score.text;
				}
			} else {
				_score.text = string.Empty;
			}
		}else{
			_score.text = string.Empty;
		}
	}
}
