// The host's scenes: what the engine would load from the project's scene files, built here in code
// with only the objects, components and inspector values the scripts find or reference. Art and
// sound are blank placeholders (empty sprite names, named clips, plain materials and prefabs).
using System.Linq;
using UnityEngine;

public static class Scenes
{
  // Twelve levels a stage, in the order of SettingsManager's tries and star tables.
  public static readonly string[] LevelOrder =
  {
    "Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8", "Level9", "Level10", "Level11", "Level12",
    "Level13", "Level14", "Level22", "Level23", "Level31", "Level32", "Level33", "Level34", "Level35", "Level36", "Level41", "Level42"
  };

  static readonly string[] Clips =
  {
    "btn_press", "btn_rollover", "game_collectbonus1", "game_collect_try2", "game_collect_try", "player_move_fast5",
    "pauken", "low_hit", "evnt_scoreUp", "game_levelCleared", "game_OutOfBounds", "game_releaseArrow", "lvl_failResult",
    "lvl_highscore", "lvl_star1", "lvl_start", "lvl_winResult", "sfx_player_hit_glass", "sfx_playerMelting2",
    "sfx_player_meltingPuff", "sfx_atmo", "sfx_playermove1", "sfx_player_melting2", "sfx_player_hit_plastic",
    "sfx_player_hit_metal", "sfx_playerHitCube", "sfx_player_hit_cloth2", "sfx_player_hit_racket",
    "sfx_playerStuckHoney", "sfx_player_hit_ceramics"
  };

  // The level scene's test mode, an inspector value of LevelMain (the example's --mode option).
  public static GameManager.LevelTestModes LevelTestMode;

  static GameObject targetFX;

  public static void Register()
  {
    Host.Scene( "Main", MainScene );
    Host.Scene( "Gui", GuiScene );
    Host.Scene( GameManager.EnvironmentScene, EnvironmentScene );
    foreach ( string level in LevelOrder ) Host.Scene( level, LevelScene );
    Host.Resource( "7_Button IOS", Host.Asset( () => Button<GUI_01_OpenIOS>( "7_Button IOS", null ) ) );
    Host.Resource( "8_Button Android", Host.Asset( () => Button<GUI_01_OpenAndroid>( "8_Button Android", null ) ) );
    targetFX = Host.Asset( () => Effect( "targetFX" ) );
  }

  static GameObject Node( string name, GameObject parent = null, float x = 0, float y = 0, float z = 0 )
  {
    GameObject go = new GameObject( name );
    go.transform.parent = parent?.transform;
    go.transform.localPosition = new Vector3( x, y, z );
    return go;
  }

  static GameObject Sprite( string name, GameObject parent, float x = 0, float y = 0 )
  {
    GameObject go = Node( name, parent, x, y );
    go.AddComponent<UISprite>().spriteName = string.Empty;
    return go;
  }

  static GameObject Label( string name, GameObject parent )
  {
    GameObject go = Node( name, parent );
    go.AddComponent<UILabel>().text = string.Empty;
    return go;
  }

  static GameObject Button<T>( string name, GameObject parent ) where T : Component
  {
    GameObject go = Node( name, parent );
    go.AddComponent<UIButton>();
    go.AddComponent<T>();
    return go;
  }

  static GameObject Trigger( string name, GameObject parent, float x, float y, float z )
  {
    GameObject go = Node( name, parent, x, y, z );
    go.AddComponent<BoxCollider>().isTrigger = true;
    return go;
  }

  static GameObject Effect( string name )
  {
    GameObject go = Node( name );
    go.AddComponent<ParticleSystem>();
    return go;
  }

  static void MainScene()
  {
    SettingsManager settings = Node( "SettingsManager" ).AddComponent<SettingsManager>();
    settings._levelOrder = LevelOrder;
    settings._levelCount = LevelOrder.Length;
    settings.version = 1;
    settings.releaseVersion = 1.2f;
    Node( "GameProgress" ).AddComponent<GameProgress>();
    Node( "ScoreManager" ).AddComponent<ScoreManager>();
    Node( "GameManager" ).AddComponent<GameManager>();
    Node( "FacebookManager" ).AddComponent<FacebookManager>();
    SoundManager sound = Node( "SoundManager" ).AddComponent<SoundManager>();
    sound.clips = Clips.Select( c => new AudioClip( c, 1 ) ).ToArray();
    Node( "Main" ).AddComponent<Main>()._soundManager = sound;
  }

  static void GuiScene()
  {
    GameObject root = Node( "GUIRoot" );
    root.AddComponent<GUIRoot>();
    Sprite( "99_bg", root );

    GameObject loading = Node( "0_loading", root );
    for ( int i = 1; i <= 3; i++ ) Sprite( "dot_" + i, loading ).AddComponent<GUI_01_dotanimate>();

    GameObject title = Node( "1_title", root );
    Button<GUI_01_BtnPlay>( "Button Play", title );
    Button<GUI_01_BtnInfo>( "Button Info", title );
    Button<GUI_04_BtnHelp>( "Button Help", title );
    Sprite( "btnAudioIcon", Button<GUI_01_BtnAudio>( "Button Audio", title ) );
    Button<GUI_01_BtnSettings>( "Button Settings", title );
    Node( "Flash Panel fixed 4:3", title ).AddComponent<UIPanel>();
    Label( "Version", title ).AddComponent<GUI_Versionsnummer>();
    Button<GUI_01_Btn_Facebook>( "Button Facebook", title );
    Button<GUI_01_BtnTwitter>( "Button Twitter", title );
    Node( "Badges", title, 0, -300 ).AddComponent<AddMobileBadges>();

    GameObject stages = Node( "1_title_select_stage", root );
    Button<GUI_01_BtnStage1>( "Button Stage1", stages );
    Button<GUI_01_BtnStage2>( "Button Stage2", stages );
    Button<GUI_02_BtnBack>( "Button Back", stages );

    LevelSelect( Node( "2_select", root ), 0 );
    LevelSelect( Node( "2_select_update", root ), 12 );

    GameObject ingame = Node( "3_ingame", root );
    GameObject par = Node( "InGameParContainer", ingame );
    Animation parAnimation = par.AddComponent<Animation>();
    parAnimation.AddClip( new AnimationClip( "triesWarning", 1 ), "triesWarning" );
    parAnimation.AddClip( new AnimationClip( "outOfTries", 1 ), "outOfTries" );
    GameObject tries = Node( "IngamePar", par );
    tries.AddComponent<UIAnchor>();
    tries.AddComponent<GUI_03_Par>();
    Label( "tries", tries );
    Sprite( "cube", tries );
    Label( "IngameScore", ingame ).AddComponent<GUI_03_Score>();
    Button<GUI_03_BtnPause>( "Button Pause", ingame );
    Button<GUI_03_BtnTargetCam>( "Button TargetCam", ingame );
    Button<GUI_03_BtnTurnCam>( "Button Cam Left", ingame ).GetComponent<GUI_03_BtnTurnCam>()._direction = -1;
    Button<GUI_03_BtnTurnCam>( "Button Cam Right", ingame ).GetComponent<GUI_03_BtnTurnCam>()._direction = 1;

    GameObject pause = Node( "4_ingame_pause", root );
    Button<GUI_04_BtnContinue>( "Button Continue", pause );
    Button<GUI_08_Continue>( "8_Button Continue", pause );
    Button<GUI_04_BtnHelp>( "Button Help", pause );
    Button<GUI_04_BtnReplay>( "Button Replay", pause );
    Button<GUI_04_BtnSelect>( "Button Select", pause );

    GameObject help = Node( "5_help", root );
    help.AddComponent<GUI_05_HelpController>();
    Sprite( "help", help );
    Button<GUI_05_BtnBack>( "1_BtnBack", help );
    Button<GUI_05_BtnContinue>( "2_BtnCont", help );

    GameObject result = Node( "6_result", root );
    result.AddComponent<GUI_06_Scoring>();
    foreach ( string language in new[] { "language_en", "language_fr", "language_ru" } ) Sprite( language, result );
    GameObject triesLeft = Node( "7_tries", result );
    triesLeft.AddComponent<GUI_06_Tries>();
    Label( "tries_count", triesLeft );
    Sprite( "tries_cube", triesLeft );
    Label( "7_tries_label", result );
    Label( "8_multiplier", result ).AddComponent<GUI_06_Multiplier>();
    Label( "result_score", result ).AddComponent<GUI_06_score>();
    GameObject rating = Node( "rating", result );
    rating.AddComponent<GUI_06_Rating>();
    Sprite( "stars", rating );
    Sprite( "cube", rating );
    Sprite( "new_highscore", result, 0, 200 ).AddComponent<GUI_06_NewHighscore>();
    Label( "level_number", result ).AddComponent<GUI_06_LevelNum>();
    Sprite( "5_LevelCaption", result );
    Button<GUI_06_BtnNextLevel>( "3_Button Continue", result );
    Button<GUI_04_BtnReplay>( "4_Button Replay", result );
    Button<GUI_04_BtnSelect>( "5_Button Select", result );
    Button<GUI_06_BtnFacebookShare>( "10_Button FacebookShare", result );
    Button<GUI_06_BtnVKShare>( "11_Button VKShare", result );

    GameObject info = Node( "7_info", root );
    info.AddComponent<GUI_07_Infopanel>();
    for ( int i = 1; i <= 3; i++ ) Sprite( "panel_" + i, info, 0, 400 - 250 * i );
    Sprite( "arrow", Button<GUI_07_back>( "Info Back", info ) );
  }

  static void LevelSelect( GameObject panel, int first )
  {
    for ( int level = first; level < first + 12; level++ )
    {
      GameObject entry = Node( "level_" + level, panel );
      GameObject button = Node( "btn_level_" + level, entry );
      button.AddComponent<UIButtonScale>();
      button.AddComponent<GUI_02_BtnLevel>();
      Sprite( "icon", button );
      GameObject rating = Node( "rating_" + level, entry );
      rating.AddComponent<GUI_02_LevelRating>();
      Sprite( "stars_bg", rating ).transform.localScale = new Vector3( 162, 76, 1 );
      Sprite( "stars", rating );
      GameObject score = Node( "levelscore_" + level, entry );
      score.AddComponent<GUI_02_LevelScore>();
      Label( "score", score );
    }
    Button<GUI_02_BtnBack>( "Button Back", panel );
    if ( first == 0 ) Button<GUI_02_BtnReset>( "Button Reset", panel );
  }

  static void EnvironmentScene()
  {
    GameObject env = Node( "_LevelEnvironment" );
    GameObject camera = Node( "_GameCamera", env, 0, 5, 9 );
    camera.tag = "MainCamera";
    camera.AddComponent<Camera>();
    camera.AddComponent<_c_FollowCamera>();
    Node( "camPosition", env, 0, 5, 9 );
    Node( "camTarget", env, 0, 1, -6 );
    GameObject capsule = Node( "camColldier", Node( "camColliderHelper", env ) );
    capsule.AddComponent<CapsuleCollider>().isTrigger = true;
    Node( "camDrop", env );
    Node( "targetDrop", env );
    Node( "targetArrowRoot", env );
    Node( "_skyBox", env );
    GameObject aim = Node( "aimHelper", env, 0, 1, 0 );
    Node( "aimTarget", aim, 0, 0, 6 );
    Node( "aimPosition", aim, 0, 4, -8 );
    Node( "rayDebug", env );
    GameObject plane = Node( "rayTarget", env );
    plane.layer = 11;
    plane.AddComponent<BoxCollider>().size = new Vector3( 200, 0.1f, 200 );
    Node( "ring", env );
    GameObject arrow = Node( "arrowCenter", env, 0, 1, 0 );
    foreach ( string part in new[] { "arrowBody", "arrowHead", "arrowTail" } ) Node( part, arrow ).AddComponent<MeshRenderer>();
    Node( "arrowHelp", env );
    Node( "Confetti - Diamonds PS", env ).AddComponent<ParticleSystem>();
    Node( "touchHelpHandDummy", env );
  }

  static void LevelScene()
  {
    GameObject main = Node( "LevelMain" );
    main.AddComponent<LevelMain>().currentTestMode = LevelTestMode;
    main.AddComponent<_g_LevelController>();

    GameObject player = Node( "__player", main, 0, 1, 0 );
    player.tag = "Player";
    player.AddComponent<Rigidbody>().mass = 0.05f;
    player.AddComponent<BoxCollider>();
    player.AddComponent<_g_PlayerController>();
    Node( "iceCubeProxy", player );
    Node( "steamPlayer", player ).AddComponent<ParticleSystem>();
    Node( "steamOut", player ).AddComponent<ParticleSystem>();
    Node( "_spawnPointGizmo", main, 0, 1, 0 );

    GameObject target = Trigger( "target", main, 0, 1, -30 );
    _g_Trigger trigger = target.AddComponent<_g_Trigger>();
    trigger.tag = "Player";
    trigger.InternalEvent = "target";
    trigger.SoundEvent = "win";
    target.AddComponent<_g_Target>().particleFX = targetFX;
    Node( "_targetcamGizmo", main, 0, 6, -18 ).transform.LookAt( target.transform.position );

    Trigger( "outOfBounds", main, 0, -10, 0 ).AddComponent<_g_OutOfBounds>();
    Trigger( "heat", main, 6, 1, -10 ).AddComponent<_g_TriggerHeat>();
  }
}
