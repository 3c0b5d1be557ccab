/*
 * Checks a start without options: the title panel is showing, the game is initialising, the
 * service init is logged and progress takes its defaults.
 */
using UnityEngine;
using Xunit;

public class StartTests : Play
{
  [Fact]
  public void BootsToTheTitleWithDefaultProgress()
  {
    Start();
    Assert.Equal( "title", GUIRoot.Instance.state );
    Assert.Equal( new[] { "99_bg", "1_title" }, ActivePanels() );
    Assert.True( GUIRoot.Instance.initialised );
    Assert.Equal( GameManager.States.Initialising, GameManager.Instance.CurrentState );
    Assert.True( Logged( "FB.Init completed" ) );
    int[] stars = GameProgress.Instance.LevelStatus;
    Assert.Equal( 24, stars.Length );
    // Only level 0 and level 12, the first of each stage, start open; the rest are locked.
    for ( int i = 0; i < stars.Length; i++ ) Assert.Equal( i == 0 || i == 12 ? 0 : -1, stars[i] );
    Assert.Equal( new int[24], GameProgress.Instance.LevelScores );
  }
}
