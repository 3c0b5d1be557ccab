/*
 * Plays the game's sound effects and music from one GameObject that survives scene loads. Awake
 * indexes the inspector clips by name and adds fifteen effect AudioSources plus one music source;
 * the per-channel volume, transition and pause arrays have one extra slot whose last index belongs
 * to the music. Game events arrive as strings through EventCall, and SoundEvent maps them to clip
 * names and plays them on the first idle effect source. Mute, the player's looping move sound and
 * pause/resume work over the fifteen effect sources, while only PlayMusicClip, SetMusicVolume and
 * BlendOutMusic touch the music source.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
  private static SoundManager _instance = null;

  public AudioClip[] clips;
  private AudioClip _meltClip;
  private AudioClip _moveClip;
  private Dictionary<string, AudioClip> _clips;


  /// <summary>
  /// Fifteen effect channels; a channel index returned by PlayClip addresses this array and the
  /// parallel volume and pause arrays.
  /// </summary>
  private AudioSource[] sources;
  // sfx sources
  private bool[] pausedSources;  //keep track of which sources were playing

  private AudioSource musicSource;  //the audio source for the music
  private int musicSourceChan;   //the index of the channel that music play on

  private float[] oldVolume;      //store the previous volume level for each channel
  private float[] newVolume;      //store target volume for each channel
  private float[] transitionStart;  //keep track of when transition starts
  private float[] transitionTime;  //the duration of the requested transition

  /// <summary>
  /// Every effect volume set through SetVolume or SetSFXVolume is multiplied by this factor, so a
  /// requested volume of 1 plays at 0.5.
  /// </summary>
  private float sfxVolume = 0.5f;
  private float musicVolume = 0.7f;  //music volume level

  public enum MusicStates
  {
    Playing,
    BlendingOut,
    Stopped,
  }

  public MusicStates musicState = MusicStates.Stopped;  // keep track of whether music is playing, or if it's blending out
  private float musicBlendOutTime = 1.3f;  //how long, in seconds, it takes for the music track to blend out


  private Transform cam;

  private bool _mute;

  public bool Mute
  {
    get { return _mute; }
    set
    {
      _mute = value;
      if ( _mute )
      {
        // SetSFXVolume scales by sfxVolume, so unmuting sets each effect source to 0.5, not 1.
        SetSFXVolume( 0f );
      }
      else
      {
        SetSFXVolume( 1f );
      }
    }
  }

  /// <summary>
  /// Set only in Awake, so it is null until a SoundManager has woken; TimeManager checks for that.
  /// </summary>
  public static SoundManager Instance
  {
    get { return _instance; }
  }

  void Awake()
  {
    _instance = FindObjectOfType( typeof( SoundManager ) ) as SoundManager;
    DontDestroyOnLoad( this );

    _mute = false;
    // soundevent effects
    _clips = new Dictionary<string, AudioClip>();

    for ( int i = 0; i < clips.Length; i++ )
    {
      // Clips are keyed by asset name; on duplicate names, the first clip in the inspector array
      // wins.
      if ( !_clips.ContainsKey( clips[i].name ) )
      {
        _clips.Add( clips[i].name, clips[i] );
      }
    }

    _moveClip = GetClip( "sfx_playermove1" );
    _meltClip = GetClip( "sfx_player_melting2" );


    int sourceCount = 15;
    sources = new AudioSource[sourceCount];
    // With fifteen effect sources, the music slot is index 15 of the sixteen-entry arrays.
    musicSourceChan = sourceCount;

    for ( int i = 0; i < sources.Length; i++ )
    {
      sources[i] = gameObject.AddComponent( typeof( AudioSource ) ) as AudioSource;
    }
    oldVolume = new float[sources.Length + 1];
    newVolume = new float[sources.Length + 1];

    transitionStart = new float[sources.Length + 1];
    transitionTime = new float[sources.Length + 1];
    pausedSources = new bool[sources.Length + 1];

    for ( int i = 0; i < sources.Length; i++ )
    {
      oldVolume[i] = sfxVolume;
      newVolume[i] = sfxVolume;
      transitionStart[i] = 0f;
      transitionTime[i] = 0.00001f;
      pausedSources[i] = false;
    }

    /* musicSource.audio setup */
    musicSource = gameObject.AddComponent( typeof( AudioSource ) ) as AudioSource;

    //   do the same for musicSource.audio
    oldVolume[musicSourceChan] = musicVolume;
    newVolume[musicSourceChan] = musicVolume;
  }

  public void Init()
  {
  }






  public void Reset()
  {
    StopAllSounds();
  }

  public AudioClip GetClip( string name )
  {
    // Returns null for an unknown name, or before Awake has built the table.
    if ( _clips == null )
      return null;
    if ( !_clips.ContainsKey( name ) )
      return null;

    return _clips[name];
  }

  public void SetVolume( int i, float newVol )
  {
    oldVolume[i] = newVol;
    newVolume[i] = newVol;
    this.sources[i].volume = newVol * sfxVolume;
  }

  public void SetVolume( int i, float newVol, float time )
  {
    // Only records the start, target and timing of a fade; this call does not change the source's
    // volume.
    oldVolume[i] = sources[i].volume;
    newVolume[i] = newVol;
    transitionStart[i] = Time.time;
    transitionTime[i] = time;
  }

  public void SetVolume( AudioClip c, float newVol )
  {
    for ( int i = 0; i < this.sources.Length; i++ )
    {
      AudioSource s = this.sources[i];

      // Every effect source holding the clip is changed, whether it is playing or not.
      if ( s.clip == c )
      {
        oldVolume[i] = newVol;
        newVolume[i] = newVol;
        s.volume = newVol * sfxVolume;
      }
    }
  }

  public void SetVolume( AudioClip c, float newVol, float time )
  {
    for ( int i = 0; i < this.sources.Length; i++ )
    {
      AudioSource s = this.sources[i];
      if ( s.clip == c )
      {
        oldVolume[i] = s.volume;
        newVolume[i] = newVol;
        transitionStart[i] = Time.time;
        transitionTime[i] = time;
      }
    }
  }

  public void SetSFXVolume( float newVol )
  {
    //  sets everything to newVol
    for ( int i = 0; i < this.sources.Length; i++ )
    {
      oldVolume[i] = newVol;
      newVolume[i] = newVol;
      this.sources[i].volume = newVol * sfxVolume;
    }
  }

  public void SetMusicVolume( float newVol )
  {
    musicSource.volume = newVol;
  }

  public void BlendOutMusic()
  {
    musicState = MusicStates.BlendingOut;

    float targetVolume = 0f;

    // Fades from the music source's current volume to 0 over musicBlendOutTime (1.3 s), starting
    // now; this method only records the target values.
    oldVolume[musicSourceChan] = musicSource.volume;
    newVolume[musicSourceChan] = targetVolume;

    transitionStart[musicSourceChan] = Time.time;
    transitionTime[musicSourceChan] = musicBlendOutTime;
  }



  /// <summary>
  /// Takes the first idle source in index order and returns its index; when all fifteen are busy it
  /// returns -1 and the clip is not played.
  /// </summary>
  public int PlayClip( AudioClip c, bool loop )
  {
    for ( int i = 0; i < sources.Length; i++ )
    {
      AudioSource s = sources[i];
      if ( !s.isPlaying )
      {
        s.clip = c;
        s.loop = loop;
        s.Play();

        if ( _mute )
        {
          SetVolume( i, 0f );
        }
        else
        {
          SetVolume( i, 1f );
        }

        return i;
      }
    }
    return -1;
  }


  public int PlayClip( AudioClip c, int mask, bool loop )
  {
    for ( int i = 0; i < sources.Length; i++ )
    {
      // Bit i of mask allows channel i; for example, mask 6 (binary 110) allows only channels 1
      // and 2, and the first idle one of those is used.
      if ( ( mask & ( 1 << i ) ) > 0 )
      {
        if ( !sources[i].isPlaying )
        {
          sources[i].clip = c;
          sources[i].loop = loop;
          sources[i].Play();
          SetVolume( i, _mute ? 0f : 1f );
          return i;
        }
      }
    }
    return -1;
  }

  public void PlayerMove( float tMove )
  {
    // Muting forces the level to 0, which stops the move sound below.
    if ( _mute ) tMove = 0f;

    int n = -1;

    // Only the first source holding the move clip is handled: a volume under 0.01 stops it,
    // otherwise it is started if idle and set to tMove.
    for ( int i = 0; i < sources.Length; i++ )
    {
      AudioSource s = sources[i];
      if ( s.clip == _moveClip )
      {
        if ( tMove < 0.01f )
        {
          s.Stop();
          return;
        }
        else
        {
          if ( s.isPlaying )
          {
            SetVolume( i, tMove );
            return;
          }
          else
          {
            s.Play();
            SetVolume( i, tMove );
            return;
          }
        }
      }
      // Tracks the last index visited; if no source holds the move clip, n ends as 14 and that
      // channel is taken over, cutting off whatever it was playing.
      n = i;
    }
    AudioSource s2 = sources[n];
    s2.clip = _moveClip;
    s2.loop = true;
    s2.Play();
    SetVolume( n, tMove );
  }

  public void PlayerMelt( bool tMelt )
  {
    if ( tMelt )
    {
      // Each true call starts a new looping copy on an idle source; a false call stops every copy.
      PlayClip( _meltClip, true );
    }
    else
    {
      StopClip( _meltClip );
    }
  }

  public int PlayMusicClip( AudioClip c, bool loop )
  {
    musicSource.clip = c;
    musicSource.loop = loop;
    musicSource.Play();
    // The volume is always 0.7, set after Play; the returned 0 is not an index into sources.
    musicSource.volume = musicVolume;
    return 0;
  }

  //- stops all playing instances of a clip
  public void StopClip( AudioClip c )
  {
    foreach ( AudioSource s in sources )
    {
      if ( s.clip == c )
      {
        if ( s.isPlaying )
          s.Stop();
      }
    }
  }

  public void StopChannel( int i )
  {
    sources[i].Stop();
  }

  public void StopAllSounds()
  {
    for ( int i = 0; i < sources.Length; i++ )
    {
      sources[i].Stop();
    }
  }

  public void Pause( bool tBool )
  {
    // Records which sources were playing, so resuming restarts only those; the music source is not
    // paused.
    if ( tBool )
    {
      for ( int i = 0; i < sources.Length; i++ )
      {
        AudioSource s = sources[i];
        if ( s.isPlaying )
        {
          s.Pause();
          pausedSources[i] = true;
        }
        else
          pausedSources[i] = false;
      }
    }
    else
    {
      for ( int i = 0; i < sources.Length; i++ )
      {
        if ( pausedSources[i] )
        {
          AudioSource s = sources[i];
          s.Play();
        }
      }
    }
  }

  /// <summary>
  /// Forgets the recorded paused set, so a later Pause(false) restarts nothing.
  /// </summary>
  public void ClearPaused()
  {
    for ( int i = 0; i < sources.Length; i++ )
    {
      pausedSources[i] = false;
    }
  }

  void Update()
  {
  }

  // Event calls
  public void EventCall( _g_Trigger.EventArgs args )
  {
    // Every EventCall overload forwards to SoundEvent; v defaults to 0, which keeps the volume
    // PlayClip set.
    SoundEvent( args.myEvent, 0, string.Empty );
  }

  public void EventCall( string e )
  {
    SoundEvent( e, 0, string.Empty );
  }

  public void EventCall( string e, float v )
  {
    SoundEvent( e, v, string.Empty );
  }

  public void EventCall( string e, float v, string name )
  {
    SoundEvent( e, v, name );
  }

  public void SoundEvent( string e, float v, string tName )
  {
    string titleName = "";

    // Cleared only by the default case, so an event name not listed here plays nothing.
    bool prio = true;
    bool loop = false;
 

    switch ( e )
    {
      case "press":
      titleName = "btn_press";
      break;

      case "rollover":
      titleName = "btn_rollover";
      break;

      case "bump":
      // The name of the object that was hit picks the material sound through BumpEvent.
      titleName = BumpEvent( tName );
      break;

      case "bonus1":
      case "bonus2":
      case "bonus3":
      case "bonusCube":
      titleName = "game_collectbonus1";
      break;

      case "bonus4":
      titleName = "game_collect_try2";
      break;

      case "bullseye":
      titleName = "game_collect_try";
      break;

      case "speedPad":
      titleName = "player_move_fast5";
      break;

      case "robotFall":
      titleName = "pauken";
      break;

      case "armFall":
      titleName = "low_hit";
      break;

      case "scoreUp":
      titleName = "evnt_scoreUp";
      break;

      case "win":
      titleName = "game_levelCleared";
      break;

      case "outOfBounds":
      titleName = "game_OutOfBounds";
      break;

      case "shoot":
      titleName = "game_releaseArrow";
      break;

      case "failResult":
      titleName = "lvl_failResult";
      break;

      case "highscore":
      titleName = "lvl_highscore";
      break;

      case "star1":
      case "star2":
      case "star3":
      titleName = "lvl_star1";
      break;

      case "start":
      titleName = "lvl_start";
      break;

      case "winResult":
      titleName = "lvl_winResult";
      break;

      case "cubeGlass":
      titleName = "sfx_player_hit_glass";
      break;

      case "playerMelting":
      titleName = "sfx_playerMelting2";
      break;

      case "meltDown":
      titleName = "sfx_player_meltingPuff";
      break;

      case "atmo":
      titleName = "sfx_atmo";
      loop = true;
      break;


      default:
      prio = false;
      break;
    }

    if ( prio )
    {
      PlayClip( GetClip( titleName ), loop );
      // A positive v sets that volume on every source holding the clip, not only the one just
      // started; mute forces it to 0.
      if ( v > 0 )
      {
        if( _mute ) v = 0f;
        SetVolume( GetClip( titleName ), v );
      }
    }
  }



  /// <summary>
  /// Tests substrings of the hit object's name in order, and the first matching group wins: a name
  /// containing honney matches the plastic group before honey is tested, and one containing table
  /// returns an empty name even if it also contains cup.
  /// </summary>
  public string BumpEvent( string tString )
  {
    string snd = string.Empty;

    if ( tString.IndexOf( "display" ) != -1 || tString.IndexOf( "ramp" ) != -1 ||
      tString.IndexOf( "honney" ) != -1 || tString.IndexOf( "pad" ) != -1 )
    {
      snd = "sfx_player_hit_plastic";
    }
    else if ( tString.IndexOf( "napkins" ) != -1 || tString.IndexOf( "fork" ) != -1 ||
      tString.IndexOf( "knife" ) != -1 )
    {
      snd = "sfx_player_hit_metal";
    }
    else if ( tString.IndexOf( "iceCube" ) != -1 )
    {
      snd = "sfx_playerHitCube";
    }
    else if ( tString.IndexOf( "chair" ) != -1 )
    {
      snd = "sfx_player_hit_cloth2";
    }
    else if ( tString.IndexOf( "racket" ) != -1 )
    {
      snd = "sfx_player_hit_racket";
    }
    else if ( tString.IndexOf( "honey" ) != -1 )
    {
      snd = "sfx_playerStuckHoney";
    }
    else if ( tString.IndexOf( "table" ) >= 0 )
    {
    }
    else if ( tString.IndexOf( "cup" ) != -1 || tString.IndexOf( "plate" ) != -1 ||
      tString.IndexOf( "bowl" ) != -1 || tString.IndexOf( "dredger" ) != -1 ||
      tString.IndexOf( "tray" ) != -1 )
    {
      snd = "sfx_player_hit_ceramics";
    }
    return snd;
  }
}
