/*
 * Starts a level, then triggers level objects with host commands such as enter, stay, exit and
 * hit, optionally naming another collider with "by". It checks score, tries, player velocity and
 * state, sounds, spawned effects and scene changes against fixed level values. Two tests build a
 * waypoint spawner in code on a three-point path and step single frames to check where its objects
 * start and how they loop. The last test adds the three spare camera scripts in turn to a new
 * camera after the level camera is turned off.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Level objects react to the cube, grouped by kind; scenery scripts with rules; spare cameras.
public class ObjectTests : Play
{
  /// <summary>
  /// The level's player cube and its controller, found by name each time they are read.
  /// </summary>
  static _g_PlayerController Player { get { return Get<_g_PlayerController>( "__player" ); } }
  static Rigidbody Body { get { return Find( "__player" ).rigidbody; } }
  /// <summary>
  /// Returns the most recent sound name with the seven-character "sound: " prefix removed.
  /// </summary>
  static string LastSound() { return Host.Log.Last( l => l.StartsWith( "sound: " ) ).Substring( 7 ); }

  /// <summary>
  /// Alpha1 starts the level used by most tests, and the seven-second wait lets its start sequence
  /// end before objects are triggered.
  /// </summary>
  static void StartLevel( string key = "Alpha1" )
  {
    Start();
    Do( "key " + key, "wait 7" );
  }

  [Fact]
  public void PickupsScoreSpinShrinkAndLeaveAnEffect()
  {
    StartLevel();
    Transform bonus = Find( "bonus1" ).transform;
    float yaw = bonus.eulerAngles.y;
    Do( "wait 0.1" );
    // Pickups turn on their own, so their yaw changes within a tenth of a second.
    Assert.NotEqual( yaw, bonus.eulerAngles.y );
    Do( "enter bonus1" );
    // The first pickup adds 750 to the total, plays its collect sound and spawns an effect at its
    // position. It then shrinks and is gone within a second.
    Assert.Equal( 750, ScoreManager.Instance.TotalScore );
    Assert.Equal( "game_collectbonus1", LastSound() );
    Assert.Equal( bonus.position, Find( "effect(Clone)" ).transform.position );
    Assert.True( bonus.localScale.x < 1 );
    Do( "wait 1" );
    Assert.Null( Find( "bonus1" ) );
    Do( "enter bonus4" );
    // bonus4 raises the tries to 6 instead of adding to the score.
    Assert.Equal( 6, ScoreManager.Instance.TriesLeft );
    // Entered by bonusCube, the target adds 1000 points (750 becomes 1750); entered by the player,
    // it adds nothing.
    Do( "enter bonusTarget by bonusCube" );
    Assert.Equal( 1750, ScoreManager.Instance.TotalScore );
    Do( "enter bonusTarget" );
    Assert.Equal( 1750, ScoreManager.Instance.TotalScore );
  }

  [Fact]
  public void SlowdownsScaleTheVelocityAndBoostsAddToIt()
  {
    StartLevel();
    // Shoots the cube by dragging down from it, so the triggers below act on a moving player.
    Do( "touch __player", "drag 0 -150", "lift", "wait 0.1" );
    Body.velocity = new Vector3( 0, 0, -10 );
    Do( "stay coffee" );
    // Staying in coffee cuts a z velocity of -10 to -0.3.
    Assert.Equal( -0.3f, Body.velocity.z, 3 );
    Body.velocity = new Vector3( 0, 0, -10 );
    Do( "stay honey", "hit honeyPool" );
    // Honey and then the honey pool together bring -10 down to -6.4. The speed pad then adds -25
    // on z, giving -31.4, and plays a fast move sound.
    Assert.Equal( -6.4f, Body.velocity.z, 3 );
    Do( "enter speedPad" );
    Assert.Equal( -31.4f, Body.velocity.z, 3 );
    Assert.Equal( "player_move_fast5", LastSound() );
    Do( "stay water" );
    // Water sets the body's drag to 6 and pushes the cube upward.
    Assert.Equal( 6, Body.drag );
    Assert.True( Body.velocity.y > 0 );
    // keepMoving holds the moving state after the cube rests. Staying on keepMovingFloor starts
    // the not-moving count at 1, and after a second the player is ready again.
    Do( "rest", "enter keepMoving", "wait 0.5" );
    Assert.Equal( _g_PlayerController.playerStates.moving, Player.state );
    Do( "stay keepMovingFloor" );
    Assert.Equal( 1, Player.notMovingCount );
    Do( "wait 1" );
    Assert.Equal( _g_PlayerController.playerStates.ready, Player.state );
  }

  [Fact]
  public void CheckpointLookToTutorialAndSeeThroughTriggers()
  {
    StartLevel();
    Do( "stay checkpoint", "touch __player", "drag 0 -150", "lift", "wait 0.1", "rest", "wait 1" );
    // After a shot the cube is dropped below the level at y -25, and within 1.5 seconds it is back
    // at (0, 2, -15), the expected spot after the earlier stay in the checkpoint.
    Do( "touch __player", "drag 0 -150", "lift", "wait 0.1", "place __player 0 -25 0", "wait 1.5" );
    Assert.Equal( new Vector3( 0, 2, -15 ), Find( "__player" ).transform.position );
    Do( "enter lookTo" );
    // lookTo turns the aim helper to a yaw of 255 and sets the follow camera's speed to 2.
    Assert.Equal( 255, Find( "aimHelper" ).transform.eulerAngles.y, 1 );
    Assert.Equal( 2, Get<_c_FollowCamera>( "_GameCamera" ).followSpeedCamera );
    Body.velocity = new Vector3( 0, 0, -10 );
    Do( "stay tutorial" );
    Assert.True( Find( "touchHelpHandDummy" ).activeSelf );
    Do( "exit tutorial" );
    Assert.False( Find( "touchHelpHandDummy" ).activeSelf );
    // The camera's collider swaps an object's material to "transparent" on entry and back to
    // "normal" on exit.
    Do( "enter cup_01 by camColldier" );
    Assert.Equal( "transparent", Find( "cup_01" ).renderer.material.name );
    Do( "exit cup_01 by camColldier" );
    Assert.Equal( "normal", Find( "cup_01" ).renderer.material.name );
  }

  [Fact]
  public void BossPiecesShakeDropAndStartTheBossCam()
  {
    StartLevel();
    Body.velocity = new Vector3( 0, 0, -10 );
    // An arm hit adds a shake to the camera, moves the arm root under _Level with gravity on,
    // stops the cube dead and plays a low hit sound.
    Do( "hit arm_left" );
    GameObject camera = Find( "_GameCamera" );
    Assert.NotNull( camera.GetComponent<_c_Shake>() );
    Assert.Equal( Find( "_Level" ).transform, Find( "armRoot_left" ).transform.parent );
    Assert.True( Find( "armRoot_left" ).rigidbody.useGravity );
    Assert.Equal( Vector3.zero, Body.velocity );
    Assert.Equal( "low_hit", LastSound() );
    Do( "wait 0.5", "hit arm_left" );
    // Hitting the same arm again adds no second shake.
    Assert.Single( camera.GetComponentsInChildren<_c_Shake>() );
    Assert.False( Find( "Head" ).animation.isPlaying );
    Do( "hit arm_right" );
    // The head animation starts only once both arms are hit, which also sets the camera to target
    // mode and the level state to outOfBounds.
    Assert.True( Find( "Head" ).animation.isPlaying );
    Assert.Equal( _c_FollowCamera.Mode.ingameTarget, camera.GetComponent<_c_FollowCamera>().cameraMode );
    Assert.Equal( _g_LevelController.States.outOfBounds, Get<_g_LevelController>( "LevelMain" ).state );
    Do( "hit plate", "hit robotBody", "hit robotHead" );
    // Each body part reacts once: the plate stops being kinematic, the body loses its rigidbody
    // and the head loses its hit script.
    Assert.False( Find( "plate" ).rigidbody.isKinematic );
    Assert.Null( Find( "robotBody" ).rigidbody );
    Assert.True( Find( "!!Robot" ).animation.isPlaying );
    Assert.Null( Find( "robotHead" ).GetComponent<_g_RobotHeadHit>() );
    // RequireReceiver makes the send fail if no component on the robot handles HitGround; handling
    // it logs the pauken sound.
    Find( "!!Robot" ).SendMessage( "HitGround", SendMessageOptions.RequireReceiver );
    Assert.Contains( "sound: pauken", Host.Log );
    Do( "wait 3.5" );
    // Every shake is removed again within 3.5 seconds.
    Assert.Empty( camera.GetComponentsInChildren<_c_Shake>() );
  }

  [Fact]
  public void BumpMoveAndBullseyeSounds()
  {
    StartLevel();
    Body.velocity = new Vector3( 0, 0, -10 );
    Do( "wait 0.05", "enter cup_01 by bumpSound" );
    Assert.Equal( "sfx_player_hit_ceramics", LastSound() );
    Do( "stay table_01 by bumpSound" );
    Assert.Equal( "sfx_playermove1", LastSound() );
    // With multiTrigger off, two hits half a second apart spawn only one ball.
    Get<_g_BullseyeTrigger>( "bullseye" ).multiTrigger = false;
    Do( "hit bullseye", "wait 0.5", "hit bullseye" );
    Assert.Single( Host.Children( Find( "_Level" ) ), g => g.name == "ball(Clone)" );
    Assert.Equal( "game_collect_try", LastSound() );
    Assert.Equal( Find( "_Level" ).transform, Find( "ball(Clone)" ).transform.parent );
    // The ball is put under _Level at a fixed spot, and the collect-try sound plays.
    Assert.Equal( new Vector3( 8, 5, -25 ), Find( "ball(Clone)" ).transform.position );
    // The animated bullseye starts the door animation without a doorIdle clip and leaves the gate
    // kinematic with an animation.
    Do( "hit bullseyeAnimation" );
    Assert.True( Find( "door" ).animation.isPlaying );
    Assert.Null( Find( "door" ).animation["doorIdle"] );
    Assert.True( Find( "bullseyeAnimation" ).animation.isPlaying );
    Assert.True( Find( "gate" ).rigidbody.isKinematic && Find( "gate" ).animation != null );
  }

  /// <summary>
  /// Builds a spawner on a path from (0,0,0) to (10,0,0) to (10,0,10), twenty units long, with one
  /// placeholder model, a given number of objects and a speed of 0.5.
  /// </summary>
  static WaypointPackageSpawner Path( int count )
  {
    WaypointPackageSpawner spawner = new GameObject( "path" ).AddComponent<WaypointPackageSpawner>();
    spawner.wayPoints = new[] { new Vector3( 0, 0, 0 ), new Vector3( 10, 0, 0 ), new Vector3( 10, 0, 10 ) }
      .Select( p => { GameObject w = new GameObject( "wp" ); w.transform.position = p; return w; } ).ToArray();
    spawner.packageModels = new[] { new GameObject( "model" ) };
    spawner.numPackagesOneWay = count;
    spawner.packetSpeed = 0.5f;
    return spawner;
  }

  [Fact]
  public void WaypointObjectsStartAtTheirShareOfThePathAndLoop()
  {
    Start();
    WaypointPackageSpawner spawner = Path( 4 );
    Host.Frames( 1 );
    WaypointObject[] objects = spawner.GetComponentsInChildren<WaypointObject>();
    // With four objects, each starts a quarter of the path further on, at 0, 5, 10 and 15 units.
    // currentWP holds the next waypoint, so the object sitting on the corner already heads for
    // waypoint 2.
    Assert.Equal( new[] { new Vector3( 0, 0, 0 ), new Vector3( 5, 0, 0 ), new Vector3( 10, 0, 0 ), new Vector3( 10, 0, 5 ) },
      objects.Select( o => o.transform.position ) );
    Assert.Equal( new[] { 1, 1, 2, 2 }, objects.Select( o => o.currentWP ) );
    Host.Frames( 9 );
    // Nine frames later the last object has wrapped past the end and heads for waypoint 1 again,
    // well short of z 8.
    Assert.Equal( 1, objects[3].currentWP );
    Assert.True( objects[3].transform.position.z < 8 );
  }

  [Fact]
  public void SameSpotGroupsWaitAtTheEndThenRestartTogether()
  {
    Start();
    WaypointPackageSpawner spawner = Path( 3 );
    spawner.startFromSameSpot = spawner.sameSpotWait = true;
    Host.Frames( 1 );
    WaypointObject[] objects = spawner.GetComponentsInChildren<WaypointObject>();
    Assert.All( objects, o => Assert.Equal( Vector3.zero, o.transform.position ) );
    int frames = 0;
    // Steps one frame at a time until the first object is back at the start, with a cap of 100
    // frames so the loop always ends.
    do { Host.Frames( 1 ); frames++; } while ( !objects[0].transform.position.Equals( Vector3.zero ) && frames < 100 );
    Assert.InRange( frames, 30, 40 );
    // All three wait at the end, so they are found together at the start again, active and heading
    // for waypoint 1.
    Assert.All( objects, o => Assert.True( o.gameObject.activeSelf && o.transform.position.Equals( Vector3.zero ) && o.currentWP == 1 ) );
  }

  [Fact]
  public void SceneryFollowsTheLevelNumber()
  {
    // Alpha2 loads a sunset level: day-only objects are removed, the sunset material and sky box
    // are used and the day sky box is hidden. Alpha1 keeps the day versions.
    StartLevel( "Alpha2" );
    Assert.Null( Find( "dayOnly" ) );
    Assert.Equal( "sunset", Find( "sunsetHouse" ).renderer.material.name );
    Assert.True( Find( "_skyBoxNew" ).renderer.enabled );
    Assert.Equal( "sunset", Find( "_skyBoxNew" ).renderer.material.mainTexture.name );
    Assert.False( Find( "_skyBox" ).renderer.enabled );
    StartLevel( "Alpha1" );
    Assert.NotNull( Find( "dayOnly" ) );
    Assert.NotEqual( "sunset", Find( "sunsetHouse" ).renderer.material.name );
    Assert.Equal( "day", Find( "_skyBox" ).renderer.material.mainTexture.name );
    // Setup scripts deactivate or remove their objects at start, and the glass is drawn with
    // render queue 3020.
    Assert.False( Find( "disableOnRun" ).activeSelf || Find( "activeFalse" ).activeSelf );
    Assert.Null( Find( "webHide" ) );
    Assert.Null( Find( "destroyHelper" ).GetComponent<Destroy>() );
    Assert.Equal( 3020, Find( "glass" ).renderer.material.renderQueue );
    Assert.Equal( Color.black, Find( "sign" ).renderer.material.color );
    Assert.False( Find( "hiddenRenderer" ).renderer.enabled );
  }

  [Fact]
  public void MoverOvershootsOnTheElasticCurveAndEndsOnTheTarget()
  {
    Start();
    Do( "key Alpha1", "wait 1" );
    Transform mover = Find( "mover" ).transform;
    float highest = 0;
    // Tracks the highest x over 480 frames: the mover passes 11 on its elastic curve yet stops
    // exactly on 10.
    for ( int i = 0; i < 480; i++ ) { Host.Frames( 1 ); highest = System.Math.Max( highest, mover.position.x ); }
    Assert.True( highest > 11, highest.ToString() );
    Assert.Equal( 10, mover.position.x );
  }

  [Fact]
  public void SpareCamerasEaseTowardTheirAnchorsAndFlyWithTheAxes()
  {
    StartLevel();
    // The level camera is turned off so that only the spare camera scripts move the new camera.
    Get<_c_FollowCamera>( "_GameCamera" ).enabled = false;
    GameObject go = new GameObject( "spare" );
    go.AddComponent<Camera>();
    _c_FollowCameraOld old = go.AddComponent<_c_FollowCameraOld>();
    old.Init();
    old.flyCam = false;
    Do( "wait 1" );
    // Without fly mode the old script eases the camera to 11 up and 10 back from the player.
    Assert.True( Vector3.Distance( Find( "__player" ).transform.position + new Vector3( 0, 11, -10 ), go.transform.position ) < 0.1f );
    old.flyCam = true;
    Host.Axis( "Vertical", 1 );
    Vector3 before = go.transform.position;
    Host.Frames( 4 );
    // In fly mode a full Vertical axis moves the camera one unit over four frames.
    Assert.Equal( 1, Vector3.Distance( before, go.transform.position ), 3 );
    Host.Axis( "Vertical", 0 );
    old.enabled = false;

    _c_FollowCameraManualTurn manual = go.AddComponent<_c_FollowCameraManualTurn>();
    manual.Init();
    manual.flyCam = false;
    Host.Axis( "Horizontal", 1 );
    Do( "wait 1" );
    // A full Horizontal axis held for a second turns the aim helper from 180 to 174.
    Assert.Equal( 180 - 6, Find( "aimHelper" ).transform.eulerAngles.y, 0 );
    Host.Axis( "Horizontal", 0 );
    GameObject golf = new GameObject( "golfTarget" );
    golf.transform.position = new Vector3( 5, 0, -40 );
    // TargetCam moves only the camera, easing it to 10 above and 20 behind golfTarget; the target
    // itself stays put.
    manual.TargetCam();
    Do( "wait 2" );
    Assert.Equal( new Vector3( 5, 0, -40 ), golf.transform.position );
    Assert.True( Vector3.Distance( golf.transform.position + new Vector3( 0, 10, -20 ), go.transform.position ) < 0.1f );
    manual.enabled = false;

    _c_FollowCameraTurnTo turnTo = go.AddComponent<_c_FollowCameraTurnTo>();
    turnTo.Init();
    turnTo.flyCam = false;
    Do( "wait 1" );
    // The turn-to script anchors on aimPosition instead of the player, at the same offset.
    Assert.True( Vector3.Distance( Find( "aimPosition" ).transform.position + new Vector3( 0, 11, -10 ), go.transform.position ) < 0.1f );
    turnTo.TargetCam();
    Do( "wait 2" );
    Assert.Equal( new Vector3( 5, 0, -40 ), golf.transform.position );
    Assert.True( Vector3.Distance( golf.transform.position + new Vector3( 0, 10, -20 ), go.transform.position ) < 0.1f );
  }
}
