// Shared by the tests: starts the game through the example host, as the README's start does, and
// plays host commands. Engine state is global, so the tests run one at a time.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

public abstract class Play
{
  protected static void Start( params string[] options ) { Game.Start( options ); }

  protected static void Do( params string[] commands )
  {
    foreach ( string command in commands ) Game.Do( command );
  }

  protected static bool Logged( string line ) { return Host.Log.Contains( line ); }

  protected static GameObject Find( string name ) { return Host.Find( name ); }

  protected static T Get<T>( string name ) where T : Component { return Host.Find( name ).GetComponent<T>(); }

  // The descendant named child of the object named parent.
  protected static GameObject Child( string parent, string child )
  {
    GameObject[] level = Host.Children( Host.Find( parent ) );
    while ( level.Length > 0 && !level.Any( g => g.name == child ) ) level = level.SelectMany( Host.Children ).ToArray();
    return level.FirstOrDefault( g => g.name == child );
  }

  protected static string[] ActivePanels()
  {
    return Host.Children( GameObject.Find( "GUIRoot" ) ).Where( g => g.activeSelf ).Select( g => g.name ).ToArray();
  }
}
