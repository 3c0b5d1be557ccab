/*
 * Holds the game's fixed tuning data and survives scene loads. The inspector sets the level order,
 * counts and multipliers. Awake fills tables for points per score event, maximum tries per level
 * and the two star borders per level. The level tables are keyed by scene name and read through
 * GameManager.LevelName, so ScoreManager's Reset and Multiply get the values for the scene being
 * played.
 */
using UnityEngine;
using System.Collections.Generic;

public class SettingsManager : MonoBehaviour
{
  private static SettingsManager _instance;
  public static SettingsManager Instance
  {
    get
    {
      if ( _instance == null )
        _instance = FindObjectOfType( typeof( SettingsManager ) ) as SettingsManager;

      return _instance;
    }
  }

  public string[] _levelOrder;
  public string[] LevelOrder
  {
    get { return _levelOrder; }
  }

  public int _levelCount;
  public int LevelCount
  {
    get { return _levelCount; }
  }

  public int[] _levelBests;
  public int[] LevelBests
  {
    get { return _levelBests; }
  }

  public int _cubeStartPoints;
  public int CubeStartPoints
  {
    get { return _cubeStartPoints; }
  }

  /// <summary>
  /// Applied to the score plus melt bonus in ScoreManager.Multiply; the default of 1 doubles that
  /// sum in the total.
  /// </summary>
  public float _scoreMultiFactor = 1f;
  public float ScoreMultiFactor
  {
    get { return _scoreMultiFactor; }
  }

  private Dictionary<string, int> _scoreTable;
  public Dictionary<string, int> ScoreTable
  {
    get { return _scoreTable; }
  }

  private Dictionary<string, int> _triesTable;
  public Dictionary<string, int> TriesTable
  {
    get { return _triesTable; }
  }

  private Dictionary<string, List<int>> _starBorder;
  public Dictionary<string, List<int>> starBorder
  {
    get { return _starBorder; }
  }

  /// <summary>
  /// Compared by Main.CompareVersions with the value stored under GameVersion in PlayerPrefs.
  /// </summary>
  public int version = 0;
  public float releaseVersion;
  public string Language;

  void Awake()
  {
    DontDestroyOnLoad( this );

    // The SystemLanguage enum name, such as English or German.
    Language = Application.systemLanguage.ToString();


    // initialize bonus - points table
    if ( _scoreTable != null )
      _scoreTable = null;

    // These keys decide which events ScoreManager counts and scores; bonus4 earns no points, and
    // meltBonus is the base melt bonus before scaling by cube size.
    _scoreTable = new Dictionary<string, int>();
    _scoreTable.Add( "bonus1", 250 );
    _scoreTable.Add( "bonus2", 250 );
    _scoreTable.Add( "bonus3", 250 );
    _scoreTable.Add( "bonus4", 0 );
    _scoreTable.Add( "bonusCube", 1000 );
    _scoreTable.Add( "meltBonus", 500 );
    // initialize bonus - points table

    // Maximale Versuche pro Level
    _triesTable = new Dictionary<string, int>();

    // Keys must match level scene names exactly; levels not listed, such as Level15 or Level44,
    // have no entry.
    _triesTable.Add( "Level1", 4 );
    _triesTable.Add( "Level2", 4 );
    _triesTable.Add( "Level3", 5 );
    _triesTable.Add( "Level4", 5 );
    
    _triesTable.Add( "Level5", 5 );
    _triesTable.Add( "Level6", 6 );
    _triesTable.Add( "Level7", 6 );
    _triesTable.Add( "Level8", 6 );

    _triesTable.Add( "Level9", 8 );
    _triesTable.Add( "Level10", 9 );
    _triesTable.Add( "Level11", 7 );
    _triesTable.Add( "Level12", 5 );
    
    _triesTable.Add( "Level13", 8 );
    _triesTable.Add( "Level14", 6 );

    // 20
    _triesTable.Add( "Level22", 5 );
    _triesTable.Add( "Level23", 5 );

    // 30
    _triesTable.Add( "Level31", 5 );
    _triesTable.Add( "Level32", 5 );
    _triesTable.Add( "Level33", 9 );

    _triesTable.Add( "Level34", 7 );
    _triesTable.Add( "Level35", 6 );
    _triesTable.Add( "Level36", 5 );

    // 40
    _triesTable.Add( "Level41", 6 );
    _triesTable.Add( "Level42", 6 );
    _triesTable.Add( "Level43", 7 );

    _triesTable.Add( "Level45", 7 );
    // Maximale Versuche pro Level

    // Sterneregeln pro Level
    List<int> borderScore = new List<int>();

    borderScore.Add( 0 );
    borderScore.Add( 0 );

    _starBorder = new Dictionary<string, List<int>>();

    // Each list holds two ascending borders: a total at or above the first gives status 2, and at
    // or above the second gives status 3 in ScoreManager.Multiply.
    _starBorder.Add( "Level1",  new List<int> { 1000, 3050 } );
    _starBorder.Add( "Level2",  new List<int> { 1700, 2800 } );
    _starBorder.Add( "Level3",  new List<int> { 1000, 2800 } );
    _starBorder.Add( "Level4",  new List<int> { 2000, 3900 } );

    _starBorder.Add( "Level5",  new List<int> { 3800, 7500 } );
    _starBorder.Add( "Level6",  new List<int> { 2000, 4000 } );
    _starBorder.Add( "Level7",  new List<int> { 1000, 4000 } );
    _starBorder.Add( "Level8",  new List<int> { 3500, 7050 } );

    _starBorder.Add( "Level9",  new List<int> { 2500, 6000 } );
    _starBorder.Add( "Level10", new List<int> { 5000, 9000 } );
    _starBorder.Add( "Level11", new List<int> { 2200, 5500 } );
    _starBorder.Add( "Level12", new List<int> { 2500, 4200 } );

    _starBorder.Add( "Level13", new List<int> { 2500, 6500 } );
    _starBorder.Add( "Level14", new List<int> { 5000, 7000 } );

    // 20
    _starBorder.Add( "Level22", new List<int> { 5000, 6900 } );
    _starBorder.Add( "Level23", new List<int> { 2800, 10000 } );

    // 30
    _starBorder.Add( "Level31", new List<int> { 2000, 3250 } );
    _starBorder.Add( "Level32", new List<int> { 2700, 6900 } );
    _starBorder.Add( "Level33", new List<int> { 3000, 6000 } );

    _starBorder.Add( "Level34", new List<int> { 3000, 6000 } );
    _starBorder.Add( "Level35", new List<int> { 2000, 3600 } );
    _starBorder.Add( "Level36", new List<int> { 3500, 6870 } );

    // 40
    _starBorder.Add( "Level41", new List<int> { 2200, 3200 } );
    _starBorder.Add( "Level42", new List<int> { 1800, 4200 } );
    _starBorder.Add( "Level43", new List<int> { 4800, 8250 } );

    _starBorder.Add( "Level45", new List<int> { 3700, 5400 } );

    // Sterneregeln pro Level
    foreach ( KeyValuePair<string, List<int>> kvp in _starBorder )
    {
    }
    // Sterneregeln pro Level
  }

  public void Init()
  {
  }

  public int GetMaxTries( int currentLevel )
  {
    // The key is the current scene name from GameManager.LevelName, and a scene absent from the
    // table throws KeyNotFoundException from the Dictionary indexer.
    return _triesTable[GameManager.LevelName];
  }
    
  public List<int> GetStarBorder()
  {
    // Returns the stored list itself, so changes to it alter the borders for later calls; scenes
    // absent from the table throw as in GetMaxTries.
    return _starBorder[GameManager.LevelName];
  }
}
