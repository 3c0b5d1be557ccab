using UnityEngine;

public class GUI_01_dotanimate : MonoBehaviour {
	int _idx;
	float _startTime = 0.2f;
	// Use this for initialization
	void Start () {
		_idx = int.Parse(gameObject.name.Substring(gameObject.name.Length - 1,1));
		gameObject.GetComponent<UISprite>().enabled = false;
		Invoke("toggle", _idx * _startTime);
	}
	
	void toggle() {
		gameObject.GetComponent<UISprite>().enabled = true;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
