/*
 * Loads scenes for the game and survives scene loads, creating its own GameObject on first access
 * if none exists. The GUI and level-background scenes load additively and asynchronously, and each
 * finished load notifies Main or GameManager; a finished level scene raises GameManager's
 * LevelLoaded event.
 */
using UnityEngine;
using System.Collections;

public class SceneManager : MonoBehaviour
{
  private static SceneManager _instance;
  public static SceneManager Instance
  {
    get
    {
      if ( _instance == null )
        _instance = new GameObject( "SceneManager" ).AddComponent<SceneManager>();

      return _instance;
    }
  }

  private string myName = "SceneManager";
  private string guiName = string.Empty;



  // Use this for initialization
  void Awake()
  {
    DontDestroyOnLoad( this );

    guiName = "Gui";
  }

  public void Init()
  {

  }

  void Start()
  {

  }

  // Update is called once per frame
  void Update()
  {

  }

  void FixedUpdate()
  {

  }

  public void LoadFromLevel( GameManager.LevelTestModes currentTestMode )
  {
    GameManager.LevelName = Application.loadedLevelName;

    Main main = FindObjectOfType( typeof( Main ) ) as Main;
    if ( main != null )
    {
      // GUI wurde bereits durch die Mainlevel geladen
      // nix starten
    }

    // LevelTestNoGui adds Main on top of the open level; StartFullGame and FullGuiJumpToLevel
    // replace it, and only StartFullGame clears LoadedFromLevel.
    GameManager.CurrentLevelTestMode = currentTestMode;
    if ( currentTestMode == GameManager.LevelTestModes.LevelTestNoGui )
      Application.LoadLevelAdditive( "Main" );

    if ( currentTestMode == GameManager.LevelTestModes.StartFullGame )
    {
      GameManager.LoadedFromLevel = false;
      Application.LoadLevel( "Main" );
    }

    if ( currentTestMode == GameManager.LevelTestModes.FullGuiJumpToLevel )
      Application.LoadLevel( "Main" );

    return;
  }

  public void LoadFromGui()
  {
    GameManager.LoadedFromLevel = false;
    Application.LoadLevel( "Main" );
  }

  public void LoadNewLevel( string tLevelScene )
  {
    Application.LoadLevel( tLevelScene );
  }

  public void LoadGui()
  {
    StartCoroutine( LoadASyncGui() );
  }

  IEnumerator LoadASyncGui()
  {
    AsyncOperation async = Application.LoadLevelAdditiveAsync( guiName );
    yield return async;
    Main.Instance.OnGuiWasLoaded();
  }

  public void LoadLevelBackGround()
  {
    StartCoroutine( LoadASyncLevelBackground() );
  }

  IEnumerator LoadASyncLevelBackground()
  {
    AsyncOperation async = Application.LoadLevelAdditiveAsync( GameManager.EnvironmentScene );
    yield return async;
    GameManager.Instance.OnEvent( GameManager.Events.BackgroundLevelLoaded );
  }

  void OnLevelWasLoaded()
  {
    // Filters out GUI and Main loads, so LevelLoaded fires only for the scene recorded in
    // GameManager.LevelName.
    if ( Application.loadedLevelName == GameManager.LevelName )
    {
      GameManager.Instance.OnEvent( GameManager.Events.LevelLoaded );
    }
  }
}
