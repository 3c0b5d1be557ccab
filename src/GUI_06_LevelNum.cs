/*
 * Shows the finished level's number and sizes the caption sprite beside it to fit one or two
 * characters.
 */
using UnityEngine;

public class GUI_06_LevelNum : MonoBehaviour 
{
	Transform caption;
	bool initialized = false;
	
	void Start()
	{
		if(initialized)
			return;
		// caption is the sibling named 5_LevelCaption; initialized is set only at the end of
		// UpdateGUI, so this lookup repeats until then.
		caption = gameObject.transform.parent.FindChild("5_LevelCaption");
	}
	
	void UpdateGUI()
	{
		if(!initialized) Start();
		
		// Stage 2 numbering restarts: CurrentLevel 12 reads 1, while outside stage 2 index 0 reads
		// 1.
		if(GUIRoot.Instance.stage2)
			GetComponent<UILabel>().text = (GameManager.CurrentLevel - 11).ToString();
		else
			GetComponent<UILabel>().text = (GameManager.CurrentLevel + 1).ToString();
		
		// Two-character numbers such as 10 get the wider caption; any other length gets the narrow
		// one.
		if(GetComponent<UILabel>().text.Length == 2)
		{
			caption.GetComponent<UISprite>().spriteName = "6_level_caption_2letters";
			caption.gameObject.transform.localScale = new Vector3(136, 84, 1);
		}else
		{
			caption.GetComponent<UISprite>().spriteName = "6_level_caption";
			caption.gameObject.transform.localScale = new Vector3(103, 94, 1);
		}
		initialized = true;
	}
}
