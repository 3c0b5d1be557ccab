/*
 * Plays the level started by Alpha1 to a win or drives it to a loss, then checks the result
 * screen's counting, buttons and stored highscore. Further tests cover the share buttons and the
 * text and links they log, store badges on the page platform, the start modes a single level
 * supports, and star borders. Progress files come from temporary paths passed with --prefs. Tests
 * read the host log for "feed: ", "url: " and "eval: " lines.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Result screen, saved progress, sharing, store and page buttons, a level on its own.
public class ResultTests : Play
{
  static string Text( string name ) { return Get<UILabel>( name ).text; }
  /// <summary>
  /// Returns the latest logged feed post with its prefix still on.
  /// </summary>
  static string Feed() { return Host.Log.Last( l => l.StartsWith( "feed: " ) ); }

  // Level12 (index 11, 5 tries, star borders 2500 / 4200) won without a shot.
  static void Win( params string[] options )
  {
    Start( options );
    // Entering the target right after the start wins the level with every try left.
    Do( "key Alpha1", "wait 7", "enter target", "wait 3" );
  }

  [Fact]
  public void ResultCountsTheTriesIntoTheScoreThenStoresTheHighscore()
  {
    Win();
    Assert.Equal( "result", GUIRoot.Instance.state );
    Assert.Equal( "6_1star_rating", Get<UISprite>( "stars" ).spriteName );
    // The result screen first shows the win score of 500 with one star and hides the select button
    // until counting ends.
    Assert.Equal( "500", Text( "result_score" ) );
    Assert.False( Find( "5_Button Select" ).activeSelf );
    Do( "wait 2.1" );
    // Counting turns left-over tries into points: 2.1 seconds in, 4 tries remain at a multiplier
    // of x2 and the score is 1000. Once they reach 0 the score is 3000, which lies between the
    // borders 2500 and 4200 and so earns two stars.
    Assert.Equal( "4", Text( "tries_count" ) );
    Assert.Equal( "x2", Text( "8_multiplier" ) );
    Assert.Equal( "1000", Text( "result_score" ) );
    Do( "wait 2.5" );
    Assert.Equal( "0", Text( "tries_count" ) );
    Assert.Equal( "3000", Text( "result_score" ) );
    Assert.Equal( "6_2star_rating", Get<UISprite>( "stars" ).spriteName );
    Assert.Equal( new Vector3( 0, 200, 0 ), Find( "new_highscore" ).transform.localPosition );
    // The highscore and stars are stored at index 11, and the select and continue buttons appear;
    // the VK button stays hidden in the default language.
    Assert.Equal( 3000, GameProgress.Instance.LevelScores[11] );
    Assert.Equal( 2, GameProgress.Instance.LevelStatus[11] );
    Assert.True( Find( "5_Button Select" ).activeSelf && Find( "3_Button Continue" ).activeSelf );
    Assert.False( Find( "11_Button VKShare" ).activeSelf );
  }

  [Fact]
  public void FailOnTheLastLevelShowsNoStarsAndNoNextLevel()
  {
    string prefs = Path.GetTempFileName();
    // Only stars are stored, all 0, so every level is open, including the last one, btn_level_23.
    File.WriteAllText( prefs, "Stars\t" + string.Join( "x", Enumerable.Repeat( 0, 24 ) ) );
    Start( "--prefs", prefs );
    Do( "click Button Play", "click Button Stage2", "click btn_level_23", "wait 7" );
    // With no tries left, falling out of bounds ends the level as a loss.
    ScoreManager.Instance.TriesLeft = 0;
    Do( "enter outOfBounds", "wait 2.1" );
    Assert.Equal( "result", GUIRoot.Instance.state );
    Assert.Equal( "6_0star_cube", Get<UISprite>( "cube" ).spriteName );
    Assert.Equal( 0f, Get<UILabel>( "8_multiplier" ).alpha );
    Assert.True( Find( "5_Button Select" ).activeSelf );
    Assert.False( Find( "3_Button Continue" ).activeSelf );
    // Index 23 is shown as level 12 because each stage holds twelve levels.
    Assert.Equal( "12", Text( "level_number" ) );
  }

  [Fact]
  public void ProgressIsSavedAndShownOnTheNextStart()
  {
    string prefs = Path.GetTempFileName();
    // The file is deleted so the game starts without stored progress and writes a new file on
    // quit.
    File.Delete( prefs );
    Win( "--prefs", prefs );
    Do( "wait 5", "quit" );
    Start( "--prefs", prefs );
    Do( "click Button Play", "click Button Stage1" );
    Assert.Equal( "2_select_2stars", Child( "level_11", "stars" ).GetComponent<UISprite>().spriteName );
    Assert.Equal( "3000", Child( "level_11", "score" ).GetComponent<UILabel>().text );
  }

  [Fact]
  public void ShareLogsInThenPostsTheScoreAndVkOpensAShareLink()
  {
    Win();
    // Sharing first logs in and then posts a feed text with the score, level and stage.
    Do( "wait 5", "click 10_Button FacebookShare" );
    Assert.True( FB.IsLoggedIn );
    Assert.Contains( "I just scored 3000 points in Level 12 of Stage 1 .", Feed() );
    Assert.Contains( "https://apps.facebook.com/coolcubes/", Feed() );
    FacebookManager.Instance.CallFBShare();
    string link = Host.Log.Last( l => l.StartsWith( "url: " ) ).Substring( 5 );
    // The share link has no raw spaces, quotes or braces, so its query can be parsed back into
    // caption, description and properties.
    Assert.DoesNotMatch( "[ \"{}]", link );
    var query = System.Web.HttpUtility.ParseQueryString( new System.Uri( link ).Query );
    Assert.Equal( "Do you think you can beat me?", query["caption"] );
    Assert.Equal( "I just scored 3000 points in Level 12 of Stage 1 .", query["description"] );
    Assert.StartsWith( "{\"Download for iOS\":{\"text\":\"App Store\"", query["properties"] );

    Win( "--language", "Russian" );
    Do( "wait 5" );
    // In Russian the share button moves to x 342 to make room for the VK button, whose link
    // carries the escaped title and the score between plus-encoded spaces.
    Assert.Equal( 342f, Find( "10_Button FacebookShare" ).transform.localPosition.x );
    Do( "click 11_Button VKShare" );
    string url = Host.Log.Last( l => l.StartsWith( "url: " ) );
    Assert.StartsWith( "url: http://vk.com/share.php?url=http://www.puzzle-promo.example&image=", url );
    Assert.Contains( "&title=" + System.Uri.EscapeDataString( "Играть" ), url );
    Assert.Contains( "+3000+", url );
  }

  [Fact]
  public void ScoreTextFollowsLanguageAndStage()
  {
    Start( "--language", "French" );
    // Index 13 with the stage two flag set gives level 2 of chapter 2 in the text, and Reset
    // brings the score to 500.
    GameManager.LevelName = "Level14";
    GameManager.CurrentLevel = 13;
    ScoreManager.Instance.Reset();
    GUIRoot.Instance.stage2 = true;
    FacebookManager.Instance.TryCallFBFeed();
    Do( "wait 0.1" );
    Assert.Contains( "Je viens d’obtenir 500 points au Niveau 2 du chapitre 2. ", Feed() );
  }

  [Fact]
  public void StoreBadgesComeFromResourcesAndPageButtonsReachTheBridge()
  {
    // On the page platform the store badges are loaded from resources and parented to the title
    // panel.
    Start( "--platform", "FlashPlayer" );
    GameObject ios = Find( "7_Button IOS(Clone)" ), android = Find( "8_Button Android(Clone)" );
    Assert.Equal( Find( "1_title" ).transform, ios.transform.parent );
    Assert.Equal( new Vector3( 0, -300, -1 ), android.transform.position );
    Assert.Equal( 0.600096f, ios.transform.localScale.x );
    Do( "click 7_Button IOS(Clone)" );
    // Badge clicks navigate the top page through the page bridge, logged as eval lines.
    Assert.Equal( "eval: top.location.href='https://itunes.apple.com/us/app/cool-cubes/idYOUR_APP_STORE_ID';", Host.Log.Last() );
    Do( "click 8_Button Android(Clone)" );
    Assert.StartsWith( "eval: top.location.href='https://play.google.com/", Host.Log.Last() );
    Do( "click Button Facebook", "click Button Twitter", "click Button Settings" );
    Assert.False( Find( "Flash Panel fixed 4:3" ).activeSelf );
    // The remaining page buttons must log no error line.
    Assert.DoesNotContain( Host.Log, l => l.StartsWith( "error" ) );
  }

  [Fact]
  public void ALevelStartedOnItsOwnLoadsMainAsItsTestModeSays()
  {
    // Started alone with no mode, the level loads Main and the title instead.
    Start( "--level", "Level3" );
    Assert.Equal( "Main", Application.loadedLevelName );
    Assert.Equal( "title", GUIRoot.Instance.state );
    Assert.Null( Find( "LevelMain" ) );

    // LevelTestNoGui plays the level at once: Level3 becomes index 2, the game is ingame and the
    // tries label shows 5.
    Start( "--level", "Level3", "--mode", "LevelTestNoGui" );
    Do( "wait 1" );
    Assert.Equal( 2, GameManager.CurrentLevel );
    Assert.Equal( GameManager.States.Ingame, GameManager.Instance.CurrentState );
    Assert.Equal( "ingame", GUIRoot.Instance.state );
    Assert.Equal( "5", Text( "tries" ) );

    // FullGuiJumpToLevel reaches the level through the GUI, so pausing and picking Select still
    // leads to level selection.
    Start( "--level", "Level5", "--mode", "FullGuiJumpToLevel" );
    Do( "wait 6" );
    Assert.Equal( 4, GameManager.CurrentLevel );
    Assert.Equal( GameManager.States.Ingame, GameManager.Instance.CurrentState );
    Assert.Equal( "ingame", GUIRoot.Instance.state );
    Do( "click Button Pause", "click Button Select" );
    Assert.Equal( "selection", GUIRoot.Instance.state );
  }

  [Fact]
  public void StarsFollowTheBordersAndProgressKeepsTheHigherResult()
  {
    Start();
    Do( "key Alpha1", "wait 7" );
    ScoreManager score = ScoreManager.Instance;
    // After a win at 500, each Multiply raises the score, and the stars go 1, 2, 2, 3 as it
    // crosses the borders 2500 and 4200.
    score.LevelWin();
    score.CurrentScore = 500;
    foreach ( int stars in new[] { 1, 2, 2, 3 } )
    {
      score.Multiply();
      Assert.Equal( stars, score.LevelStatus );
    }
    score.UpdateScore();
    Assert.Equal( score.TotalScore, GameProgress.Instance.LevelScores[11] );
    // A second, lower result of one star and 0 points leaves the stored three stars and 5000 in
    // place.
    score.LevelStatus = 1;
    score.CurrentScore = 0;
    score.UpdateStars();
    score.UpdateScore();
    Assert.Equal( 3, GameProgress.Instance.LevelStatus[11] );
    Assert.Equal( 5000, GameProgress.Instance.LevelScores[11] );
  }
}
