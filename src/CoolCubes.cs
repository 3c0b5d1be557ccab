/*
 * Holds a plain, non-component class with share and show/hide entry points whose bodies do
 * nothing. getInstance builds a new object on every call instead of keeping a single shared one.
 */
using UnityEngine;

[UnityEngine.NotRenamed]
[UnityEngine.NotConverted]
public class CoolCubes
{
	public CoolCubes()
	{
	}
	
	[UnityEngine.NotRenamed]
	public static CoolCubes getInstance()
    {
        return new CoolCubes();
    }

    [UnityEngine.NotRenamed]
    public void twitterShare()
    {
    }

    [UnityEngine.NotRenamed]
    public void fbShare()
    {
    }

    [UnityEngine.NotRenamed]
    public void showGame()
    {
    }

    [UnityEngine.NotRenamed]
    public void hideGame()
    {
    }
}
