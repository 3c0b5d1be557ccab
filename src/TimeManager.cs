/*
 * Pauses and resumes game time globally by setting Time.timeScale to a near-zero value or to 1,
 * and pauses or resumes the sound effect sources along with it when a SoundManager exists.
 */
using UnityEngine;

public static class TimeManager
{
  public static bool TimeIsPaused = false;

  public static void TimePaused( bool tBool )
  {
    if ( tBool )
    {
      Time.timeScale = 0.0000001f;
      TimeIsPaused = true;
      if ( SoundManager.Instance )
      {
        SoundManager.Instance.Pause( true );
      }
    }
    else
    {
      Time.timeScale = 1;
      TimeIsPaused = false;
      if ( SoundManager.Instance )
      {
        SoundManager.Instance.Pause( false );
      }
    }
  }
}
