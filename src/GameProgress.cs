/*
 * Stores each level's best score and star status in PlayerPrefs as numbers joined by 'x', plus a
 * BreakLearned flag. Init reads all three and writes defaults when a key is missing, so it must
 * run before the arrays are used. A star value of -1 means locked, 0 means open, and higher values
 * are earned results. OpenNextLevel, UpdateStars and UpdateScore change the arrays and write them
 * back at once.
 */
using UnityEngine;
using System;

public class GameProgress : MonoBehaviour
{
	private static GameProgress _instance;

	private string scoreKey = "Scores";
	
	private string starKey = "Stars";
	
	private int _breakLearned;
	
	public int breakLearned { get { return _breakLearned; } }

	private int[] _levelScores;
	
	public int[] LevelScores { get { return _levelScores; } }
	
	private int[] _levelStars;
	
	public int[] LevelStatus { get { return _levelStars; } }

	public string[] debugList;

	public static GameProgress Instance {
		
		get {
			
			if(_instance == null) {
				
				_instance = FindObjectOfType(typeof(GameProgress)) as GameProgress;
			}
			
			return _instance;
		}
	}

	private void Awake()
	{
		DontDestroyOnLoad(this);
	}
	
	public void Init()
	{
		ReadBreakLearned();
		ReadScores();
		ReadStars();
	}
	
	//open next level if passed and not last level of chapter
	public void OpenNextLevel(int tCurrLevel) {	
		
		// Example with LevelCount 24: level 11 is the last of the first half and does not unlock
		// 12, and 23 is the last index. Any other level unlocks the next one only while it is
		// still -1, so earned stars are never reset.
		if(tCurrLevel < _levelStars.Length-1 && tCurrLevel != SettingsManager.Instance.LevelCount / 2 - 1)
		{
			int tNextLevel = tCurrLevel + 1;
			if(_levelStars[tNextLevel] == -1) {
				
				_levelStars[tNextLevel] = 0; 
				//write to memory
				WriteStars();
			}
		}
	}
	

	private void ReadBreakLearned()
	{
		if (!PlayerPrefs.HasKey("BreakLearned"))
		{
			PlayerPrefs.SetInt("BreakLearned", 0);
			_breakLearned = 0;
		}else{
			_breakLearned = PlayerPrefs.GetInt("BreakLearned");
		}
	}
	

	public void LearnBreak()
	{
		_breakLearned = 1;
		PlayerPrefs.SetInt("BreakLearned", _breakLearned);
	}
	
	// region star handling
	
	private void ReadStars()
	{
		readLevelStars();
		
		if(_levelStars.Length == 0 && _levelStars.Length < SettingsManager.Instance.LevelCount) {
			
			_levelStars = new int[SettingsManager.Instance.LevelCount];
			WriteStars();
		}
	}
	
	private void readLevelStars()
	{                    
		if (!PlayerPrefs.HasKey(starKey))
		{
			_levelStars = new int[SettingsManager.Instance.LevelCount]; 
			
			InitStars();
			
			WriteStars();
		}
		else
		{
			
			string scorestring = PlayerPrefs.GetString(starKey);
			char[] delimiterChars = {'x'};

			// The array always has LevelCount slots, and the saved string is parsed in order into
			// its first slots.
			_levelStars = new int[SettingsManager.Instance.LevelCount];
			String[] split = scorestring.Split(delimiterChars);
			int leng = split.Length;
			for (int x = 0; x < leng; x++)
			{
				String s = split[x];
				_levelStars[x] = System.Convert.ToInt32(s);
			}
			
			//fill up missing stars
			if(leng < _levelStars.Length)
			{
				//fill up the rest of missing stars
				for(int i = leng;i<_levelStars.Length;i++ )
				{
					//resetMissingStar
					int newStar = -1;
					
					if(i == leng){
						//if last star is missing open it for use
						newStar = 0;
					}
					
					_levelStars[i] = newStar;
				}
				
				WriteStars();
			}
		}
	}
	
	private void InitStars()
	{
		int levelCount = _levelStars.Length;
		
		for(int i = 0;i<levelCount;i++ )
		{
			int unlock = -1;
			//first level initially open
			if( i == 0 || i == levelCount / 2) {
				unlock = 0;
			}
			
			_levelStars[i] = unlock;
		}
	}
	
	public void UpdateStars()
	{
		//only safe if higher result
		if(ScoreManager.Instance.LevelStatus > _levelStars[GameManager.CurrentLevel]) 
		
		{
			_levelStars[GameManager.CurrentLevel] = ScoreManager.Instance.LevelStatus;
		}
		
		WriteStars();
	}
	
	private void WriteStars()
	{
		// Example: [2, 0, -1] is written as "2x0x-1".
		string output = string.Empty;
		int levelCount = _levelStars.Length;
		
		for(int i = 0;i<levelCount;i++ )
		{
			output += _levelStars[i].ToString();
			if(i < levelCount-1)
				output +="x";
		}
		
		PlayerPrefs.SetString(starKey,output);
		PlayerPrefs.Save();
	}
	
	//end region stars
	
	//region score 
	
	private void ReadScores()
	{
		readLevelScores();
		
		if(_levelScores.Length == 0 && _levelScores.Length < SettingsManager.Instance.LevelCount) {
			
			_levelScores = new int[SettingsManager.Instance.LevelCount];
			WriteScore();
		}
	}
	

	private bool readLevelScores()
	{                    
		if (!PlayerPrefs.HasKey(scoreKey))
		{
			_levelScores = new int[SettingsManager.Instance.LevelCount]; 
			WriteScore();
		}
		else
		{
			string scorestring = PlayerPrefs.GetString(scoreKey);
			char[] delimiterChars = {'x'};
			
			String[] split = scorestring.Split(delimiterChars);

			_levelScores = new int[SettingsManager.Instance.LevelCount];
			
			int leng = split.Length;
			for (int x = 0; x < leng; x++)
			{
				String s = split[x];
				_levelScores[x] = System.Convert.ToInt32(s);
			}
			
			//fill up missing scores
			if(split.Length < SettingsManager.Instance.LevelCount)
			{
				//fill up the rest of missing scores
				for(int i = split.Length;i<SettingsManager.Instance.LevelCount;i++ )
				{
					_levelScores[i] = 0;
				}
				
				WriteScore();
			}
				
		}
		return true;
	}
	
    void WriteScore()
    {
        string output = string.Empty;
		int levelCount = _levelScores.Length;
		
		for(int i = 0;i<levelCount;i++ )
		{
			output += _levelScores[i].ToString();
			if(i < levelCount-1)
				output +="x";
		}
		PlayerPrefs.SetString(scoreKey,output);
		PlayerPrefs.Save();
    }
	
	
	public void UpdateScore()
	{
		// Keeps the best total score for the current level.
		if(ScoreManager.Instance.TotalScore > _levelScores[GameManager.CurrentLevel])
		{
			_levelScores[GameManager.CurrentLevel] = ScoreManager.Instance.TotalScore;
		}
		WriteScore();
	}
	
	public void ClearScores()
	{
		DeleteKeys();
		// Reading again after the delete writes fresh defaults: zero scores, the two opening
		// levels unlocked and BreakLearned 0.
		Init();
	}
	
	public void DeleteKeys()
	{
		PlayerPrefs.DeleteKey("Scores");
		PlayerPrefs.DeleteKey("Stars");
		PlayerPrefs.DeleteKey("BreakLearned");
	}
}
