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

  static GameObject effect, ball, packageA, packageB;

  public static void Register()
  {
    Host.Scene( "Main", MainScene );
    Host.Scene( "Gui", GuiScene );
    Host.Scene( GameManager.EnvironmentScene, EnvironmentScene );
    foreach ( string level in LevelOrder ) Host.Scene( level, LevelScene );
    Host.Resource( "7_Button IOS", Host.Asset( () => Button<GUI_01_OpenIOS>( "7_Button IOS", null ) ) );
    Host.Resource( "8_Button Android", Host.Asset( () => Button<GUI_01_OpenAndroid>( "8_Button Android", null ) ) );
    effect = Host.Asset( () => Effect( "effect" ) );
    ball = Host.Asset( () => { GameObject go = Node( "ball" ); go.AddComponent<Rigidbody>(); return go; } );
    packageA = Host.Asset( () => Node( "packageA" ) );
    packageB = Host.Asset( () => Node( "packageB" ) );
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

    Button<GUI_08_Continue>( "8_Button Continue", Node( "8_touchBrake", root ) );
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
    _c_ColliderHelper seeThrough = capsule.AddComponent<_c_ColliderHelper>();
    seeThrough.transMat = new Material { name = "transparent" };
    seeThrough.normalMat = new Material { name = "normal" };
    Node( "camDrop", env );
    Node( "targetDrop", env );
    Node( "targetArrowRoot", env );
    GameObject sky = Node( "_skyBox", env );
    sky.AddComponent<MeshRenderer>();
    _g_SkyboxSwitch skybox = sky.AddComponent<_g_SkyboxSwitch>();
    skybox.skybox = new Texture2D { name = "sunset" };
    skybox.skyboxOriginal = new Texture2D { name = "day" };
    Node( "_skyBoxNew", sky ).AddComponent<MeshRenderer>().enabled = false;
    GameObject aim = Node( "aimHelper", env, 0, 1, 0 );
    Node( "aimTarget", aim, 0, 0, 6 );
    Node( "aimPosition", aim, 0, 4, -8 );
    Node( "aimTargetHigh", aim, 0, 0, 6 );
    Node( "aimPositionHigh", aim, 0, 12, -4 );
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
    GameObject sounds = Trigger( "bumpSound", player, 0, 0, 0 );
    sounds.AddComponent<_s_BumpSound>();
    sounds.AddComponent<_s_MoveSound>();
    Node( "steamPlayer", player ).AddComponent<ParticleSystem>();
    Node( "steamOut", player ).AddComponent<ParticleSystem>();
    Node( "_spawnPointGizmo", main, 0, 1, 0 );

    GameObject target = Trigger( "target", main, 0, 1, -30 );
    _g_Trigger trigger = target.AddComponent<_g_Trigger>();
    trigger.tag = "Player";
    trigger.InternalEvent = "target";
    trigger.SoundEvent = "win";
    target.AddComponent<_g_Target>().particleFX = effect;
    Node( "_targetcamGizmo", main, 0, 6, -18 ).transform.LookAt( target.transform.position );

    Trigger( "outOfBounds", main, 0, -10, 0 ).AddComponent<_g_OutOfBounds>();
    Trigger( "heat", main, 6, 1, -10 ).AddComponent<_g_TriggerHeat>();
    LevelObjects( main );
    Scenery( main );
  }

  static GameObject Animated( GameObject go, string clip )
  {
    Animation animation = go.AddComponent<Animation>();
    animation.clip = new AnimationClip( clip, 2 );
    animation.AddClip( animation.clip, clip );
    return go;
  }

  static GameObject Solid( string name, GameObject parent, float x, float y, float z )
  {
    GameObject go = Node( name, parent, x, y, z );
    go.AddComponent<BoxCollider>();
    return go;
  }

  static void Bonus( string name, GameObject parent, float x, string scoreEvent )
  {
    GameObject bonus = Trigger( name, parent, x, 1, -8 );
    _g_Trigger trigger = bonus.AddComponent<_g_Trigger>();
    trigger.tag = "Player";
    trigger.ScoreEvent = trigger.SoundEvent = scoreEvent;
    trigger.InternalEvent = "hit";
    bonus.AddComponent<_g_Bonus>().particleFXType = effect;
  }

  // One object for each level script, so each can be reached with the host's commands.
  static void LevelObjects( GameObject main )
  {
    Node( "_Level", main );
    Node( "particles", main ).AddComponent<_g_ParticleReferencer>().speedPadParticle = effect;
    Bonus( "bonus1", main, -2, "bonus1" );
    Bonus( "bonus4", main, 2, "bonus4" );

    GameObject bonusTarget = Trigger( "bonusTarget", main, -6, 1, -20 );
    _g_Trigger cubeTrigger = bonusTarget.AddComponent<_g_Trigger>();
    cubeTrigger.tag = "BonusCube";
    cubeTrigger.ScoreEvent = cubeTrigger.SoundEvent = "bonusCube";
    cubeTrigger.InternalEvent = "hit";
    _g_TargetBonusCube cubeTarget = bonusTarget.AddComponent<_g_TargetBonusCube>();
    cubeTarget.particleFX = cubeTarget.particleFXType = effect;
    GameObject bonusCube = Solid( "bonusCube", main, -6, 1, -12 );
    bonusCube.tag = "BonusCube";
    bonusCube.AddComponent<Rigidbody>();
    bonusCube.AddComponent<_g_BonusCube>();

    GameObject checkpoint = Trigger( "checkpoint", main, 0, 1, -15 );
    checkpoint.AddComponent<_g_TriggerCheckpoint>();
    Node( "_CheckPointSpawnGizmo", checkpoint, 0, 1, 0 );
    Trigger( "coffee", main, -3, 1, -5 ).AddComponent<_g_TriggerCoffee>();
    Trigger( "honey", main, 3, 1, -5 ).AddComponent<_g_TriggerHoney>();
    Solid( "honeyPool", main, 3, 0, -6 ).AddComponent<_g_CollisionHoney>();
    Trigger( "water", main, -3, 0, -12 ).AddComponent<_g_Swimmer>();
    GameObject pad = Trigger( "speedPad", main, 0, 0.5f, -4 );
    pad.AddComponent<_g_TriggerSpeedPads>();
    Node( "ForceVector", pad ).transform.eulerAngles = new Vector3( -90, 0, 0 );
    Trigger( "keepMoving", main, 0, 1, -22 ).AddComponent<_g_TriggerKeepMoving>();
    Solid( "keepMovingFloor", main, 0, 0, -22 ).AddComponent<_g_KeepMoving>();
    GameObject lookTo = Trigger( "lookTo", main, 0, 1, -18 );
    lookTo.AddComponent<_g_TriggerCameraLookTo>();
    Node( "_CameraLookTo", lookTo ).transform.eulerAngles = new Vector3( 0, 300, 0 );
    Trigger( "tutorial", main, 0, 1, -2 ).AddComponent<_g_TutorialTrigger>();

    GameObject bullseye = Solid( "bullseye", main, 8, 1, -25 );
    Animated( bullseye, "bullseyeHit" );
    _g_BullseyeTrigger spawner = bullseye.AddComponent<_g_BullseyeTrigger>();
    spawner.spawnPosition = Node( "bullseyeSpawn", main, 8, 5, -25 );
    spawner.objectToSpawn = ball;
    spawner.particleFX = effect;
    GameObject door = Node( "door", main, 10, 1, -25 );
    Animated( door, "doorIdle" );
    GameObject bullseyeAnimation = Solid( "bullseyeAnimation", main, 10, 1, -26 );
    Animated( bullseyeAnimation, "bullseyeHit" );
    _g_BullseyeAnimationTrigger animationTrigger = bullseyeAnimation.AddComponent<_g_BullseyeAnimationTrigger>();
    animationTrigger.aniGameObject = door;
    animationTrigger.aniClip = new AnimationClip( "doorOpen", 1 );
    animationTrigger.mode = WrapMode.Once;
    animationTrigger.particleFX = effect;
    GameObject toggle = Solid( "bullseyeToggle", main, 12, 1, -26 );
    toggle.AddComponent<_g_BullseyeToggleTrigger>().gameobject = Node( "gate", main, 12, 1, -25 );

    GameObject robot = Node( "!!Robot", main, -10, 0, -30 );
    Animated( robot, "robotFall" );
    robot.AddComponent<_g_RobotFallEvent>();
    GameObject head = Node( "Head", robot, 0, 6, 0 );
    Animated( head, "headDrop" );
    head.AddComponent<_g_HeadDrop>();
    Solid( "robotHead", head, 0, 0, 0 ).AddComponent<_g_RobotHeadHit>();
    foreach ( string side in new[] { "left", "right" } )
    {
      GameObject arm = Node( "armRoot_" + side, robot, side == "left" ? -2 : 2, 4, 0 );
      arm.AddComponent<Rigidbody>().isKinematic = true;
      Animated( arm, "armSwing" );
      GameObject hand = Solid( "arm_" + side, arm, 0, -2, 0 );
      hand.AddComponent<Rigidbody>().isKinematic = true;
      hand.AddComponent<_g_DropWhenHit>().myRoot = arm;
    }
    GameObject plate = Solid( "plate", robot, 0, 3, 1 );
    plate.AddComponent<Rigidbody>().isKinematic = true;
    plate.AddComponent<_g_DropPlateWhenHit>();
    GameObject body = Solid( "robotBody", robot, 0, 2, 0 );
    body.AddComponent<Rigidbody>();
    body.AddComponent<_g_RobotFallsFlat>();

    foreach ( string name in new[] { "cup_01", "table_01" } )
    {
      GameObject registered = Solid( name, main, -1, 0.5f, -3 );
      registered.AddComponent<MeshRenderer>();
      registered.AddComponent<_g_RegisterGO>();
    }
  }

  // The scenery scripts.
  static void Scenery( GameObject main )
  {
    GameObject player = main.transform.FindChild( "__player" ).gameObject;
    WaypointPackageSpawner path = Node( "spawner", main ).AddComponent<WaypointPackageSpawner>();
    path.wayPoints = new[] { Node( "wp0", main, 20, 0, 0 ), Node( "wp1", main, 20, 0, -20 ), Node( "wp2", main, 40, 0, -20 ) };
    path.packageModels = new[] { packageA, packageB };
    path.numPackagesOneWay = 4;
    path.packetSpeed = 0.2f;
    Animated( Node( "birds", main ), "Take 001" ).AddComponent<Birds>();
    Animated( Node( "palm", main ), "palmLeaves" ).AddComponent<_g_PalmRotate>();
    Animated( Node( "ringAnimation", main ), "ringAnimation01Reverse" ).AddComponent<_g_ringAniOffset>().offset = 0.5f;
    _h_AnimationSpeed_n_Offset flag = Animated( Node( "flag", main ), "flagWave" ).AddComponent<_h_AnimationSpeed_n_Offset>();
    flag.StartPercentage = 0.5f;
    flag.Speed = 2;
    Node( "fan", main ).AddComponent<_g_Turner>().turnVelocity = new Vector3( 0, 90, 0 );
    Node( "follower", main, 0, 10, 10 ).AddComponent<Follow>().target = player;
    Node( "followerSpecial", main, 0, 10, 10 ).AddComponent<FollowSpecial>().target = player;
    Node( "mover", main ).AddComponent<Mover>();
    Node( "dayOnly", main ).AddComponent<_h_HideForLevel>();
    Node( "sunsetProvider", main ).AddComponent<_h_SunsetMaterialProvider>()._sunsetMaterial = new Material { name = "sunset" };
    GameObject house = Node( "sunsetHouse", main );
    house.AddComponent<MeshRenderer>();
    house.AddComponent<_h_SunsetMaterial>();
    Node( "lowQuality", main ).AddComponent<_h_LowQTurnOff>();
    Node( "disableOnRun", main ).AddComponent<_h_DisableOnrun>();
    Node( "activeFalse", main ).AddComponent<_h_ACTIVEFALSE>();
    GameObject hidden = Node( "hiddenRenderer", main );
    hidden.AddComponent<MeshRenderer>();
    hidden.AddComponent<_h_TurnOffRendererOnStart>();
    Node( "webHide", main ).AddComponent<WebHide>();
    Node( "mobileHide", main ).AddComponent<MobileHide>();
    Node( "destroyHelper", main ).AddComponent<Destroy>();
    GameObject glass = Node( "glass", main );
    glass.AddComponent<MeshRenderer>();
    glass.AddComponent<SetRenderQueue>();
    GameObject sign = Node( "sign", main );
    sign.AddComponent<TextMesh>();
    sign.AddComponent<MeshRenderer>();
    sign.AddComponent<BlackTextMesh>();
    Node( "forceField", main ).AddComponent<_m_AnimateForceFields>().forceField = new Material { name = "forceField" };
    GameObject debug = Node( "debugResult", main );
    debug.AddComponent<TextMesh>();
    debug.AddComponent<MeshRenderer>().enabled = false;
    debug.AddComponent<_h_DebugResult>();
  }
}
