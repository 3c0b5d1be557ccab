/*
 * Shows the level's star rating and the matching cube picture for 0 to 3 stars, and raises the
 * shown rating as the score grows during the multiplier count. It finds its stars and cube child
 * sprites by name, and does so on demand if UpdateRating runs before Start.
 */
using UnityEngine;

public class GUI_06_Rating : MonoBehaviour 
{
	UISprite _stars;
	UISprite _cube;
	bool initialized = false;
	int rating = 0;

	void Start()
	{
		if(initialized)
			return;
		UISprite[] _sprites = GetComponentsInChildren<UISprite>();
		foreach( UISprite _sprite in _sprites )
		{
			if( _sprite.name == "stars" )
			{ _stars = _sprite; }
			if( _sprite.name == "cube" )
			{ _cube = _sprite; }
		}
		initialized = true;
	}

	public void CheckRating()
	{
		// Only ever raises the display: a LevelStatus at or below the shown rating leaves it
		// unchanged.
		if(ScoreManager.Instance.LevelStatus > rating)
		{
			UpdateRating(ScoreManager.Instance.LevelStatus);
		}
	}

	/// <summary>
	/// With no argument it shows one star; values outside 0 to 3 are stored but change no sprite.
	/// </summary>
	public void UpdateRating(int rating = 1)
	{
		if(!initialized)
			Start();
		
		this.rating = rating;
		switch(rating)
		{
			case 0:
			{
				// Zero stars hides the star strip by scaling its width to 0 instead of swapping
				// its sprite.
				_stars.gameObject.transform.localScale = new Vector3(0f, 150f, 1f);
				_cube.spriteName = "6_0star_cube";
				_cube.gameObject.transform.localScale = new Vector3(185, 240, 1);
				break;
			}
			case 1:
			{
				_stars.spriteName = "6_1star_rating";
				// The star strip widens by 120 per star: 152, 272, 392.
				_stars.gameObject.transform.localScale = new Vector3(152f, 150f, 1f);
				_cube.spriteName = "6_1star_cube";
				_cube.gameObject.transform.localScale = new Vector3(166, 241, 1);
				break;
			}
			case 2:
			{
				_stars.spriteName = "6_2star_rating";
				_stars.gameObject.transform.localScale = new Vector3(272f, 150f, 1f);
				_cube.spriteName = "6_2star_cube";
				_cube.gameObject.transform.localScale = new Vector3(187, 197, 1);
				break;
			}
			case 3:
			{
				_stars.spriteName = "6_3star_rating";
				_stars.gameObject.transform.localScale = new Vector3(392f, 150f, 1f);
				_cube.spriteName = "6_3star_cube";
				_cube.gameObject.transform.localScale = new Vector3(303, 310, 1);
				break;
			}
		}
	}
}
