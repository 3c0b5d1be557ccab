/*
 * Keeps the score state of the level being played: a per-event count table, the plain score, a
 * melt bonus that scales with cube size, and a multiplied score added at the end. Reset must run
 * before the other members, because it builds the table from SettingsManager.ScoreTable, and
 * TotalScore, CubeSize, EventCall and Multiply all read it. Changes are pushed to the GUI through
 * GUIRoot events and to GameProgress.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreManager : MonoBehaviour
{
  private static ScoreManager _instance;

  public static ScoreManager Instance
  {
    get
    {
      if ( _instance == null )
      {
        _instance = FindObjectOfType( typeof( ScoreManager ) ) as ScoreManager;
      }
      return _instance;
    }
  }

  private Dictionary<string, int> _bonusTable;
  public Dictionary<string, int> BonusTable
  {
    get { return _bonusTable; }
  }

  private int _currentScore;
  public int CurrentScore
  {
    get { return _currentScore; }
    set { _currentScore = value; }
  }

  private int _multipliedScore;
  public int TotalScore
  {
    get
    {
      return _currentScore + _bonusTable["meltBonus"] + _multipliedScore;
    }
  }

  private int _levelStatus;
  public int LevelStatus
  {
    get { return _levelStatus; }
    set { _levelStatus = value; }
  }

  private int _triesLeft;
  public int TriesLeft
  {
    get { return _triesLeft; }
    set { _triesLeft = value; }
  }

  private float _cubeSize;
  public float CubeSize
  {
    get { return _cubeSize; }
    set { _cubeSize = value; UpdateMeltBonus();}
  }

  private TextMesh tempTries;
  private TextMesh tempScore;

  void Awake()
  {
    DontDestroyOnLoad( this );
  }

  public void Init()
  {
  }

  public void Reset()
  {
    _cubeSize = 1.0f;
    _currentScore = 0;
    _levelStatus = 0;
    _multipliedScore = 0;
    UpdateStatus();

    _triesLeft = SettingsManager.Instance.GetMaxTries( GameManager.CurrentLevel );

    if ( _bonusTable != null )
      _bonusTable = null;
    _bonusTable = new Dictionary<string, int>();
    foreach ( KeyValuePair<string, int> kvp in SettingsManager.Instance.ScoreTable )
    {
      _bonusTable.Add( kvp.Key, 0 );
    }
    UpdateMeltBonus();
    UpdateStars();
  }

  public int IncreaseTries()
  {
    _triesLeft++;
    GUIRoot.Instance.TriggerEvent( "tryReceived", -1 );
    return _triesLeft;
  }
    
  public int ReduceTries()
  {
    _triesLeft--;
    GUIRoot.Instance.TriggerEvent( "trySpent", -1 );
    return _triesLeft;
  }

  public void UpdateMeltBonus()
  {
    string meltBonus = "meltBonus";
    if ( _bonusTable.ContainsKey( meltBonus ) )
    {
      // ScoreTable's meltBonus of 500 times a cube size of 0.6 gives 300; the int cast truncates
      // toward zero.
      _bonusTable[meltBonus] = (int)( SettingsManager.Instance.ScoreTable[meltBonus] * _cubeSize );
      UpdateGUI();
    }
  }

  public void EventCall( _g_Trigger.EventArgs args )
  {
    if ( SettingsManager.Instance.ScoreTable.ContainsKey( args.myEvent ) )
    {
      // Each known event both counts toward its own table entry and adds its points; bonus4 is
      // worth 0 points but grants an extra try.
      _bonusTable[args.myEvent]++;
      _currentScore += SettingsManager.Instance.ScoreTable[args.myEvent];

      if ( args.myEvent == "bonus4" )
        IncreaseTries();

      UpdateGUI();
    }
  }

  private void UpdateStatus()
  {
    if ( _levelStatus == -1 )
      _levelStatus = 0;

    UpdateStars();
  }

  public void Multiply()
  {
    // With ScoreMultiFactor 1, a current score of 1000 and a melt bonus of 300 add 1300 here, so
    // TotalScore becomes 2600; against Level1 borders of 1000 and 3050, that sets status 2.
    _multipliedScore += (int)( ( _currentScore + _bonusTable["meltBonus"] ) * SettingsManager.Instance.ScoreMultiFactor );

    int B1 = SettingsManager.Instance.GetStarBorder()[0];
    int B2 = SettingsManager.Instance.GetStarBorder()[1];

    // Below the first border, the status set earlier, such as 1 from LevelWin, is kept.
    if ( TotalScore >= B2 )
      _levelStatus = 3;
    else if ( TotalScore >= B1 )
      _levelStatus = 2;

    UpdateStatus();
  }

  public void FailScore()
  {
    _currentScore = 0;
    // A cube size of 0 drives the melt bonus to 0, so TotalScore reads 0 afterwards.
    _cubeSize = 0;
    _multipliedScore = 0;
    UpdateMeltBonus();
    GameProgress.Instance.UpdateScore();
  }

  public void LevelWin()
  {
    _levelStatus = 1;
    UpdateStatus();
  }

  private void UpdateGUI()
  {
    GUIRoot.Instance.TriggerEvent( "updateScore", -1 );
  }

  public void UpdateScore()
  {
    GameProgress.Instance.UpdateScore();
  }

  public void UpdateStars()
  {
    GameProgress.Instance.UpdateStars();
  }
}
