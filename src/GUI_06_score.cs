/*
 * Shows the total score, refreshes it after each ScoreManager.Multiply step, and can ask
 * GameProgress to record the score.
 */
using UnityEngine;

public class GUI_06_score : MonoBehaviour 
{
	int _score = 0;
	
	void UpdateGUI()
	{
		_score = ScoreManager.Instance.TotalScore;
		GetComponent<UILabel>().text = _score.ToString();
	}

	public void Multiply()
	{
		ScoreManager.Instance.Multiply();
		GetComponent<UILabel>().text = ScoreManager.Instance.TotalScore.ToString();
	}
	
	public void WriteScore()
	{
		GameProgress.Instance.UpdateScore();
	}
}
