/*
 * When an object whose tag equals the tag field enters, builds EventArgs. It broadcasts EventCall
 * to this object and its children if InternalEvent is set, then calls ScoreManager and
 * SoundManager for non-empty ScoreEvent and SoundEvent. Without multipleTrigger it fires only
 * once.
 */
using UnityEngine;

public class _g_Trigger : MonoBehaviour
{
	public string LevelEvent = string.Empty;
	public string ScoreEvent = string.Empty;
	public string SoundEvent = string.Empty;
	/// <summary>
	/// This field hides Component.tag; CompareTag checks the entering object's tag against this
	/// string.
	/// </summary>
	public string tag = string.Empty;
	public string InternalEvent = string.Empty;
	public bool multipleTrigger;
	bool triggered;

	void OnTriggerEnter(Collider collider)
	{
		if (Time.timeScale < .1f)
			return;

		if(collider.gameObject.CompareTag(tag))
		{
			if ( !multipleTrigger  && triggered)
			return;

			// Set before the event checks, so a one-shot trigger is spent even when every event
			// string is empty.
			triggered = true;

			EventArgs args = new EventArgs(collider, InternalEvent);
			
			if (InternalEvent !=string.Empty)
				BroadcastMessage("EventCall", args);

			args.myEvent = LevelEvent;

			args.myEvent = ScoreEvent;

			if (ScoreEvent != string.Empty)
				ScoreManager.Instance.EventCall(args);

			args.myEvent = SoundEvent;
			if (SoundEvent != string.Empty)
				SoundManager.Instance.EventCall(args);
		}
	}

	/// <summary>
	/// A struct, so BroadcastMessage and each manager receive their own copy of it.
	/// </summary>
	public struct EventArgs
	{
		public Collider collider;
		public string myEvent;

		public EventArgs(Collider  collider, string myEvent)
		{
			this.collider = collider;
			this.myEvent = myEvent;
		}
	}
}
