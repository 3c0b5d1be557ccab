/*
 * Sets up the game once at startup and survives scene loads. Awake fixes portrait orientation and
 * a 60 fps target, then StartPersistenObjects initialises the settings, Facebook, progress, sound,
 * scene and score singletons in that order. When no GUI root exists yet, the GUI scene loads
 * asynchronously and SceneManager calls back into OnGuiWasLoaded, which initialises the game
 * manager and picks up the new GUI root; otherwise the game manager is initialised at once. It
 * also pauses and resumes game time when the application is suspended.
 */
using UnityEngine;

public class Main : MonoBehaviour
{
  public SoundManager _soundManager;

  [HideInInspector] public GameProgress       gameProgress;
  [HideInInspector] public GameManager        gameManager;
  [HideInInspector] public GUIRoot            guiRoot;
  [HideInInspector] public ScoreManager       scoreManager;
  [HideInInspector] public SettingsManager    settingsManager;
  [HideInInspector] public SceneManager       sceneManager;
  [HideInInspector] public FacebookManager    _facebookManager;

  private bool    timePausedStore = false;

  /// <summary>
  /// Found in the scene on first access; null if no Main object exists.
  /// </summary>
  private static Main _instance;
  public static Main Instance
  {
    get
    {
      if ( _instance == null )
        _instance = FindObjectOfType( typeof( Main ) ) as Main;

      return _instance;
    }
  }



  public bool slowDevice = false;

  // Use this for initialization
  void Awake()
  {
    Screen.orientation = ScreenOrientation.Portrait;

    Application.targetFrameRate = 60;
    // SetQualitySettings returns false, so slowDevice stays false here.
    slowDevice = SetQualitySettings();
    DontDestroyOnLoad( this );

    guiRoot = GUIRoot.Instance;

    Framerates();

    StartPersistenObjects();
    
    HideGame();
  }

  void HideGame()
  {
    if ( Application.platform == RuntimePlatform.FlashPlayer )
    {
      CoolCubes.getInstance().hideGame();
    }
  }

  bool SetQualitySettings()
  {
    return false;
  }

  void Framerates()
  {
    Application.targetFrameRate = 60;
  }



  // Update is called once per frame
  void Update()
  {
  }
   
  void StartPersistenObjects()
  {
    settingsManager = SettingsManager.Instance;
    settingsManager.Init();

    _facebookManager = FacebookManager.Instance;
    _facebookManager.Init();

    gameProgress = GameProgress.Instance;
    gameProgress.Init();

    _soundManager.Init();

    sceneManager = SceneManager.Instance;
    sceneManager.Init();

    scoreManager = ScoreManager.Instance;
    scoreManager.Init();

    gameManager = GameManager.Instance;

    // guiRoot was read in Awake; when it is null, gameManager.Init waits until the GUI scene has
    // loaded and SceneManager calls OnGuiWasLoaded.
    if ( guiRoot == null )
    {
      SceneManager.Instance.LoadGui();
    }
    else
    {
      gameManager.Init();
    }
  }

  /// <summary>
  /// Returns true on first run or when the stored version differs from settingsManager.version,
  /// writing the current version in both cases, so a second call in the same run returns false.
  /// </summary>
  bool CompareVersions()
  {
    if ( !PlayerPrefs.HasKey( "GameVersion" ) )
    {
      PlayerPrefs.SetInt( "GameVersion", settingsManager.version );
      return true;
    }
    else
    {
      int v = PlayerPrefs.GetInt( "GameVersion" );
      if ( v != settingsManager.version )
      {
        PlayerPrefs.SetInt( "GameVersion", settingsManager.version );
        return true;
      }
    }
    return false;
  }

  public void GameManagerInit()
  {
    gameManager.Init();
  }

  public void OnGuiWasLoaded()
  {
    GameManagerInit();
    guiRoot = GUIRoot.Instance;
  }

  void OnApplicationPause( bool paused )
  {
    if ( paused )
    {
      if ( !TimeManager.TimeIsPaused )
      {
        TimeManager.TimePaused( true );
        // Remembers that this handler did the pausing, so resuming only unpauses time it paused
        // itself; if the game was already paused when the app was suspended, it stays paused on
        // return.
        timePausedStore = true;
      }
    }
    else
    {
      if ( timePausedStore )
      {
        TimeManager.TimePaused( false );
        timePausedStore = false;
      }
    }
  }
}
