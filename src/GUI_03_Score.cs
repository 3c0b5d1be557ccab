using UnityEngine;

public class GUI_03_Score : MonoBehaviour
{
	public void UpdateGUI(){
		UpdateScore();
	}
	
	public void UpdateScore(){
		// Shows TotalScore left-padded with zeros to at least four digits, for example 120 becomes
		// "0120"; runs on each UpdateGUI and on the "updateScore" event.
		gameObject.GetComponent<UILabel>().text = ScoreManager.Instance.TotalScore.ToString();
		while(GetComponent<UILabel>().text.Length < 4){
			GetComponent<UILabel>().text = "0" + GetComponent<UILabel>().text;
		}
	}
}
