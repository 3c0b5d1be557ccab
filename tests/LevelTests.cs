/*
 * Plays whole levels through scripted input and checks the state of the player controller, follow
 * camera, GUI root, game manager and score manager. Each test calls Start, then passes command
 * strings to Do (clicks, keys, touches, drags, holds, waits, "rest", "enter" for triggers, "place"
 * to move an object), and reads component state by object name through Get and Find. StartLevel,
 * Shoot and the Player, Camera and Label accessors are shared by most tests; Shoot expects a ready
 * cube, so callers first run StartLevel, or "rest" and a wait after the previous shot. Some tests
 * set ScoreManager.TriesLeft directly to reach the last-try and no-tries cases without shooting
 * several times.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Playing a level; and the rules they rest on.
public class LevelTests : Play
{
  // Number key 1 opens level index 11 (Level12, 5 tries); after the target cam and trackback the cube is ready.
  static void StartLevel()
  {
    Start();
    Do( "key Alpha1", "wait 7" );
    Assert.Equal( _g_PlayerController.playerStates.ready, Player.state );
  }

  /// <summary>
  /// The default pull drags 150 straight down from the touch; the closing 0.1 s wait comes before
  /// callers read the cube's velocity.
  /// </summary>
  static void Shoot( string pull = "0 -150" ) { Do( "touch __player", "drag " + pull, "lift", "wait 0.1" ); }

  /// <summary>
  /// These look the object up again on every access instead of caching it, so they still find the
  /// current objects after a replay or reload.
  /// </summary>
  static _g_PlayerController Player { get { return Get<_g_PlayerController>( "__player" ); } }
  static _c_FollowCamera Camera { get { return Get<_c_FollowCamera>( "_GameCamera" ); } }
  static string Label( string name ) { return Get<UILabel>( name ).text; }

  [Fact]
  public void TappingAnOpenLevelLoadsItJoinsTheEnvironmentAndShowsTheHud()
  {
    Start();
    Do( "click Button Play", "click Button Stage2", "click btn_level_12" );
    Assert.Equal( "loading", GUIRoot.Instance.state );
    Do( "wait 1.5" );
    Assert.Equal( "Level13", Application.loadedLevelName );
    Assert.Equal( Find( "LevelMain" ).transform, Find( "_LevelEnvironment" ).transform.parent );
    Assert.Equal( _c_FollowCamera.Mode.target, Camera.cameraMode );
    Assert.Equal( "ingame", GUIRoot.Instance.state );
    Assert.Equal( GameManager.States.Ingame, GameManager.Instance.CurrentState );
    Assert.Equal( SettingsManager.Instance.TriesTable["Level13"].ToString(), Label( "tries" ) );
    Assert.Equal( "0500", Label( "IngameScore" ) );
    Do( "wait 4.5" );
    Assert.Equal( _c_FollowCamera.Mode.follow, Camera.cameraMode );
    Assert.Equal( _g_PlayerController.playerStates.ready, Player.state );
  }

  [Fact]
  public void PullingAndReleasingShootsOppositeThePullAndSpendsATry()
  {
    StartLevel();
    Shoot();
    Vector3 velocity = Player.rb.velocity;
    Assert.True( velocity.z < -1 && System.Math.Abs( velocity.x ) < 0.01f, velocity.ToString() );
    Assert.Equal( "4", Label( "tries" ) );
    Assert.Equal( _g_PlayerController.playerStates.moving, Player.state );
    Do( "rest", "wait 1" );
    Assert.Equal( _g_PlayerController.playerStates.ready, Player.state );
  }

  [Fact]
  public void ShotSpeedGrowsWithThePullUpToTheSlingRange()
  {
    StartLevel();
    Shoot( "0 -40" );
    float small = Player.rb.velocity.magnitude;
    Do( "rest", "wait 1" );
    Shoot( "-600 0" );
    Vector3 full = Player.rb.velocity;
    Assert.True( full.x < 0, full.ToString() );
    Assert.True( small < full.magnitude, small + " " + full.magnitude );
    Assert.Equal( 37.8f * 0.02f / 0.05f, full.magnitude, 2 );
  }

  [Fact]
  public void TheLastTryWarnsAndFailsTheLevelWhenTheCubeComesToRest()
  {
    StartLevel();
    ScoreManager.Instance.TriesLeft = 3;
    Shoot();
    Assert.Equal( "3_ingame_par_warning", Get<UISprite>( "cube" ).spriteName );
    ScoreManager.Instance.TriesLeft = 0;
    Do( "rest", "wait 1" );
    Assert.Equal( _g_PlayerController.playerStates.levelFail, Player.state );
    Assert.Equal( "fail", GameManager.Instance.result );
  }

  [Fact]
  public void TouchingAMovingCubeAndHeatMeltIt()
  {
    StartLevel();
    Shoot();
    float speed = Player.rb.velocity.magnitude;
    Do( "touch __player", "wait 0.2", "lift" );
    Assert.True( Player.rb.velocity.magnitude < speed );
    Assert.True( Find( "iceCubeProxy" ).transform.localScale.x < 1 );
    Assert.True( ScoreManager.Instance.BonusTable["meltBonus"] < 500 );
    Do( "rest", "wait 1", "enter heat", "wait 2" );
    int bonus = ScoreManager.Instance.BonusTable["meltBonus"];
    Do( "wait 7" );
    Assert.True( ScoreManager.Instance.BonusTable["meltBonus"] < bonus );
    Assert.Equal( _g_PlayerController.playerStates.levelFail, Player.state );
    Assert.Equal( GameManager.States.WaitToShowResult, GameManager.Instance.CurrentState );
  }

  [Fact]
  public void OutOfBoundsRedropsTheCubeOrFailsWithoutTries()
  {
    StartLevel();
    Shoot();
    Do( "place __player 0 -25 0" );
    Assert.Equal( _g_LevelController.States.outOfBounds, Get<_g_LevelController>( "LevelMain" ).state );
    Assert.Equal( _c_FollowCamera.Mode.dropCamera, Camera.cameraMode );
    Do( "wait 1.5" );
    Assert.Equal( new Vector3( 0, 1, 0 ), Find( "__player" ).transform.position );
    Assert.Equal( _g_PlayerController.playerStates.ready, Player.state );
    ScoreManager.Instance.TriesLeft = 0;
    Do( "enter outOfBounds" );
    Assert.Equal( _g_PlayerController.playerStates.levelFail, Player.state );
    Assert.Equal( "fail", GameManager.Instance.result );
  }

  [Fact]
  public void HittingTheTargetWinsUnlocksTheNextLevelAndShowsTheResult()
  {
    Start();
    Do( "key Alpha2", "wait 7", "enter target" );
    Assert.True( Find( "Confetti - Diamonds PS" ).GetComponent<ParticleSystem>().enableEmission );
    Assert.Equal( _c_FollowCamera.Mode.dropCamera, Camera.cameraMode );
    Assert.Equal( 0, GameProgress.Instance.LevelStatus[13] );
    Assert.Equal( "sound: game_levelCleared", Host.Log.Last( l => l.StartsWith( "sound" ) ) );
    Do( "wait 3" );
    Assert.Equal( "result", GUIRoot.Instance.state );
    Do( "wait 1" );
    Assert.Null( Find( "LevelMain" ) );
  }

  [Fact]
  public void PauseContinueReplaySelectAndNextLevel()
  {
    StartLevel();
    Do( "click Button Pause" );
    Assert.True( Time.timeScale < 0.001f );
    Assert.Equal( GameManager.States.Paused, GameManager.Instance.CurrentState );
    Do( "click Button Continue" );
    Assert.Equal( 1, Time.timeScale );
    Assert.Equal( GameManager.States.Ingame, GameManager.Instance.CurrentState );
    GUIRoot.Instance.TriggerEvent( "touchBrake" );
    Assert.Equal( new[] { "8_touchBrake" }, ActivePanels() );
    Assert.Equal( GameManager.States.Paused, GameManager.Instance.CurrentState );
    Do( "click 8_Button Continue" );
    Assert.Equal( "ingame", GUIRoot.Instance.state );
    Assert.Equal( GameManager.States.Ingame, GameManager.Instance.CurrentState );
    LevelMain first = LevelMain.Instance;
    Do( "click Button Pause", "click Button Replay", "wait 2" );
    Assert.True( first == null && LevelMain.Instance != null );
    Do( "click Button Pause", "click Button Select" );
    Assert.Equal( "selection", GUIRoot.Instance.state );
    Do( "wait 0.1" );
    Assert.Null( Find( "LevelMain" ) );
    Do( "click btn_level_11", "wait 7", "enter target", "wait 8.5", "click 3_Button Continue", "wait 2" );
    Assert.Equal( "Level13", Application.loadedLevelName );
  }

  [Fact]
  public void CameraButtonsShowWhenAllowedAndTurnWithinTheLimit()
  {
    Start();
    Do( "key Alpha1", "wait 2" );
    Assert.True( Find( "Button Cam Left" ).transform.localScale.x < 0.001f );
    Do( "wait 5" );
    Assert.Equal( Vector3.one, Find( "Button Cam Left" ).transform.localScale );
    Assert.Equal( Vector3.one, Find( "Button TargetCam" ).transform.localScale );
    Do( "hold Button TargetCam", "wait 0.2" );
    Assert.Equal( _c_FollowCamera.Mode.ingameTarget, Camera.cameraMode );
    Do( "release Button TargetCam" );
    Assert.Equal( _c_FollowCamera.Mode.follow, Camera.cameraMode );
    Do( "wait 4", "hold Button Cam Left", "wait 3", "release Button Cam Left" );
    Assert.Equal( 105, Find( "aimHelper" ).transform.eulerAngles.y, 1 );
    Do( "hold Button Cam Right", "wait 1", "release Button Cam Right" );
    Assert.Equal( 166, Find( "aimHelper" ).transform.eulerAngles.y, 0 );

    Find( "_targetcamGizmo" ).SetActive( false );
    Do( "hold Button TargetCam", "wait 0.2" );
    Assert.Equal( new Vector3( 0, 5, -20 ), Camera.camPosOffset );
    Do( "release Button TargetCam" );
    Camera.StartTargetCam();
    Host.Frames( 1 );
    Assert.True( Vector3.Distance( Find( "target" ).transform.position + new Vector3( 0, 5, -30 ), Find( "_GameCamera" ).transform.position ) < 0.5f );
    Camera.StartBossCam();
    Host.Frames( 1 );
    Assert.Equal( _c_FollowCamera.Mode.ingameTarget, Camera.cameraMode );
  }

  [Fact]
  public void AndroidBackKeyStepsBackAndNumberKeysOpenLevels()
  {
    Start();
    Do( "key Alpha3", "wait 2" );
    Assert.Equal( "Level14", Application.loadedLevelName );
    Do( "key Escape" );
    Assert.Equal( "pause", GUIRoot.Instance.state );
    Do( "key Escape" );
    Assert.Equal( "selection", GUIRoot.Instance.state );
    Do( "key Escape", "key Escape" );
    Assert.Equal( "title", GUIRoot.Instance.state );
    Do( "key Escape" );
    Assert.True( Host.Quitting );
  }

  [Fact]
  public void ScoreManagerCountsTriesBonusesAndTheMeltBonus()
  {
    StartLevel();
    ScoreManager score = ScoreManager.Instance;
    score.EventCall( new _g_Trigger.EventArgs( null, "bonus1" ) );
    score.EventCall( new _g_Trigger.EventArgs( null, "bonus4" ) );
    score.EventCall( new _g_Trigger.EventArgs( null, "nothing" ) );
    Assert.Equal( 6, score.TriesLeft );
    Assert.Equal( "6", Label( "tries" ) );
    score.CubeSize = 0.5f;
    Assert.Equal( 250 + 250, score.TotalScore );
    Assert.Equal( "0500", Label( "IngameScore" ) );
  }
}
