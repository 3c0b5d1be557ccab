/*
 * Drives the game through the shared Start and Do helpers and checks the menu state machine, the
 * active GUI panels, the level-select widgets, stored progress and the sound log. Progress is fed
 * in as a temporary prefs file passed with --prefs, so one file can survive a quit and a second
 * start. Sound checks count or read the host log lines that begin with "sound: ". The final test
 * shows that the sound manager has exactly fifteen sources to share.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Menus, info panel, level select progress, reset, sound; and the rules they rest on.
public class MenuTests : Play
{
  /// <summary>
  /// Writes a temporary prefs file of two tab-separated lines, Stars and Scores, whose values are
  /// joined by 'x', one per level. The caller passes the returned path with --prefs.
  /// </summary>
  static string Prefs( string stars, string scores )
  {
    string path = Path.GetTempFileName();
    File.WriteAllLines( path, new[] { "Stars\t" + stars, "Scores\t" + scores } );
    return path;
  }

  static string Sprite( string parent, string child ) { return Child( parent, child ).GetComponent<UISprite>().spriteName; }
  static string Scale( string parent, string child ) { return Child( parent, child ).transform.localScale.ToString(); }
  /// <summary>
  /// Counts every sound logged so far, so a before and after pair shows whether a step made any
  /// sound.
  /// </summary>
  static int Sounds() { return Host.Log.Count( l => l.StartsWith( "sound: " ) ); }

  [Fact]
  public void MenusWalkThroughTheStatesShowingOnlyTheCurrentPanel()
  {
    Start();
    Do( "click Button Play" );
    Assert.Equal( "select_stage", GUIRoot.Instance.state );
    Assert.Equal( new[] { "99_bg", "1_title_select_stage" }, ActivePanels() );
    Do( "click Button Stage1" );
    Assert.Equal( new[] { "99_bg", "2_select" }, ActivePanels() );
    // Picking Stage2 after going back moves the state to selection_update and sets the stage2
    // flag.
    Do( "click Button Back", "click Button Stage2" );
    Assert.Equal( "selection_update", GUIRoot.Instance.state );
    Assert.True( GUIRoot.Instance.stage2 );
    Do( "click Button Back", "click Button Back" );
    Assert.Equal( "title", GUIRoot.Instance.state );
    Do( "click Button Help" );
    Assert.Equal( new[] { "99_bg", "5_help" }, ActivePanels() );
    // Opened from the title, help shows only the back button; opened through a level's info
    // screen, it also shows the continue button.
    Assert.True( Find( "1_BtnBack" ).activeSelf );
    Assert.False( Find( "2_BtnCont" ).activeSelf );
    Do( "click 1_BtnBack" );
    Assert.Equal( new[] { "99_bg", "1_title" }, ActivePanels() );
  }

  [Fact]
  public void InfoPanelsSlideInAndBackReturnsAsBackTargetSays()
  {
    Start();
    Do( "click Button Info", "wait 3.5" );
    for ( int i = 1; i <= 3; i++ )
    {
      Assert.Equal( 1f, Get<UISprite>( "panel_" + i ).alpha );
      // Each panel settles 250 units below the one before: panel 1 at y 150, panel 2 at -100 and
      // panel 3 at -350.
      Assert.Equal( new Vector3( 0, 400 - 250 * i, 0 ), Find( "panel_" + i ).transform.localPosition );
    }
    Do( "click Info Back", "wait 0.5" );
    Assert.Equal( "title", GUIRoot.Instance.state );

    // The first level's button on a fresh start opens info, and leaving info then leads on to help
    // instead of back to the title.
    Do( "click Button Play", "click Button Stage1", "click btn_level_0" );
    Assert.Equal( "info", GUIRoot.Instance.state );
    Do( "wait 3", "click Info Back", "wait 0.5" );
    Assert.Equal( "help", GUIRoot.Instance.state );
    Assert.Equal( "5_help_1", Get<UISprite>( "help" ).spriteName );
    Assert.True( Find( "2_BtnCont" ).activeSelf );
  }

  [Fact]
  public void LevelSelectShowsLockNumberStarsAndScore()
  {
    // Star values per level: 1, 2, 3 for levels 0 to 2, then 0, 0, seven -1 values, 0 for level 12
    // and -1 for the rest. Scores are 900, 2500, 4100, 75, 0 and 0. A value of 0 marks an open
    // level without stars, and -1 marks a locked one.
    Start( "--prefs", Prefs( "1x2x3x0x0x-1x-1x-1x-1x-1x-1x-1x0x-1x-1x-1x-1x-1x-1x-1x-1x-1x-1x-1", "900x2500x4100x75x0x0" ) );
    Do( "click Button Play", "click Button Stage1" );
    Assert.Equal( "0_level_1", Sprite( "level_0", "icon" ) );
    Assert.Equal( "2_select_1stars", Sprite( "level_0", "stars" ) );
    // The score label is padded to four digits, so 900 shows as 0900.
    Assert.Equal( "0900", Child( "level_0", "score" ).GetComponent<UILabel>().text );
    Assert.Equal( "2_select_2stars", Sprite( "level_1", "stars" ) );
    Assert.Equal( "(162.0, 76.0, 1.0)", Scale( "level_2", "stars" ) );
    // Levels 3 and 4 both hold 0 stars but scores of 75 and 0, and only the first shows a star
    // background; the second also shows an empty score label.
    Assert.Equal( "(162.0, 76.0, 1.0)", Scale( "level_3", "stars_bg" ) );
    Assert.Equal( "(0.0, 0.0, 0.0)", Scale( "level_4", "stars_bg" ) );
    Assert.Equal( "", Child( "level_4", "score" ).GetComponent<UILabel>().text );
    Assert.Equal( "2_select_lock", Sprite( "level_5", "icon" ) );
    // The locked level's button has its press scaling turned off, and clicking it leaves the state
    // at selection.
    Assert.False( Child( "level_5", "btn_level_5" ).GetComponent<UIButtonScale>().enabled );
    Do( "click btn_level_5" );
    Assert.Equal( "selection", GUIRoot.Instance.state );
    Do( "click Button Back", "click Button Stage2" );
    // The first level of stage two, index 12, shows the same number sprite as level 0, so
    // numbering restarts for each stage.
    Assert.Equal( "0_level_1", Sprite( "level_12", "icon" ) );
  }

  [Fact]
  public void ResetDeletesTheStoredProgress()
  {
    string prefs = Prefs( "3x3x0", "4000x5000x0" );
    Start( "--prefs", prefs );
    // Reset wipes the stored progress, and quitting writes it back to the same file, which the
    // second start then reads.
    Do( "click Button Play", "click Button Stage1", "click Button Reset", "quit" );
    Start( "--prefs", prefs );
    Assert.Equal( new[] { 0, -1, -1 }, GameProgress.Instance.LevelStatus.Take( 3 ) );
    Assert.Equal( 0, GameProgress.Instance.LevelScores[0] );
  }

  [Fact]
  public void SoundPlaysEventsMutesWithTheAudioButtonAndPausesWithTime()
  {
    Start();
    Do( "click Button Play" );
    Assert.Equal( "sound: btn_press", Host.Log.Last() );
    Do( "click Button Back", "click Button Audio" );
    Assert.Equal( "0_icons_sound_off", Get<UISprite>( "btnAudioIcon" ).spriteName );
    int before = Sounds();
    // While muted, neither button clicks nor an event raised in code add any sound line.
    Do( "click Button Help", "click 1_BtnBack" );
    SoundManager.Instance.EventCall( "win" );
    Assert.Equal( before, Sounds() );
    Do( "click Button Audio" );
    Assert.Equal( "0_icons_sound_on", Get<UISprite>( "btnAudioIcon" ).spriteName );
    // Unmuting still plays the press sound of the audio button itself.
    Assert.Equal( "sound: btn_press", Host.Log.Last() );

    SoundManager.Instance.EventCall( "atmo" );
    // The atmosphere event plays on the one source that loops, and pausing time stops that source
    // until time resumes.
    AudioSource atmo = Find( "SoundManager" ).GetComponentsInChildren<AudioSource>().Single( s => s.isPlaying && s.loop );
    TimeManager.TimePaused( true );
    Assert.False( atmo.isPlaying );
    TimeManager.TimePaused( false );
    Assert.True( atmo.isPlaying );
    Assert.Equal( "sound: sfx_atmo", Host.Log.Last() );
  }

  [Fact]
  public void StoredProgressShorterThanTheLevelCountOpensTheFirstMissingLevel()
  {
    // Stored progress covers only two levels. Loading pads it to all 24 levels, opens level 2 with
    // status 0, locks the rest and fills missing scores with 0. The padded list is also written
    // back, so the saved Scores string has 24 entries.
    Start( "--prefs", Prefs( "2x1", "300" ) );
    Assert.Equal( new[] { 2, 1, 0, -1 }, GameProgress.Instance.LevelStatus.Take( 4 ) );
    Assert.Equal( 24, GameProgress.Instance.LevelStatus.Length );
    Assert.Equal( new[] { 300, 0 }, GameProgress.Instance.LevelScores.Take( 2 ) );
    Assert.Equal( 24, PlayerPrefs.GetString( "Scores" ).Split( 'x' ).Length );
  }

  [Fact]
  public void BumpSoundsFollowTheObjectName()
  {
    Start();
    SoundManager sound = SoundManager.Instance;
    Assert.Equal( "sfx_player_hit_plastic", sound.BumpEvent( "ramp_02" ) );
    Assert.Equal( "sfx_player_hit_metal", sound.BumpEvent( "fork" ) );
    Assert.Equal( "sfx_playerHitCube", sound.BumpEvent( "iceCube_big" ) );
    Assert.Equal( "sfx_playerStuckHoney", sound.BumpEvent( "honey" ) );
    // "table_cup" yields no event while "cup" yields the ceramic sound, so containing a matching
    // word does not alone choose the sound.
    Assert.Equal( "", sound.BumpEvent( "table_cup" ) );
    Assert.Equal( "sfx_player_hit_ceramics", sound.BumpEvent( "cup" ) );
  }

  [Fact]
  public void PlayClipAnswersMinusOneWhenEverySourceIsBusy()
  {
    Start();
    AudioClip clip = SoundManager.Instance.GetClip( "btn_press" );
    // The first fifteen plays take sources 0 to 14 in order and the sixteenth gets -1. After 1.1
    // seconds source 0 has finished and can be reused.
    for ( int i = 0; i < 15; i++ ) Assert.Equal( i, SoundManager.Instance.PlayClip( clip, false ) );
    Assert.Equal( -1, SoundManager.Instance.PlayClip( clip, false ) );
    Do( "wait 1.1" );
    Assert.Equal( 0, SoundManager.Instance.PlayClip( clip, false ) );
  }
}
