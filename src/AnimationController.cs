/*
 * Plays named animation clips on the first Animation component found under this object. It exposes
 * one method per action (walk, death, idle, damage, cast, attack), and each takes a variant index
 * from 0 to 2. Each variant maps to a public clip-name field that can be set per character in the
 * inspector. Every variant of an action defaults to the same clip name, so all three play the same
 * clip until they are set.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour {

	/// <summary>
	/// Looked up in Start. Any Play method called before Start has run on this object will find it
	/// unassigned.
	/// </summary>
	Animation animation;
	public string WALK0 = "Walk";
	public string WALK1 = "Walk";
	public string WALK2 = "Walk";
	public string DEATH0 = "Death";
	public string DEATH1 = "Death";
	public string DEATH2 = "Death";
	public string RUN0 = "Run";
	public string RUN1 = "Run";
	public string RUN2 = "Run";
	public string IDLE0 = "Idle";
	public string IDLE1 = "Idle";
	public string IDLE2 = "Idle";
	public string ATTACK0 = "Attack";
	public string ATTACK1 = "Attack";
	public string ATTACK2 = "Attack";
	public string DAMAGE0 = "Damage";
	public string DAMAGE1 = "Damage";
	public string DAMAGE2 = "Damage";
	public string CAST0 = "Cast";
	public string CAST1 = "Cast";
	public string CAST2 = "Cast";

	// Use this for initialization
	void Start () {
		animation = GetComponentInChildren<Animation> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Indices other than 0, 1 or 2 match no case and play nothing. PlayMode.StopAll stops whatever
	/// clip was running, so every call here replaces the current animation. The other action
	/// methods below work the same way.
	/// </summary>
	public void Walk(int i) {
		switch (i) {
		case 0:
			animation.Play (WALK0, PlayMode.StopAll);
			break;
		case 1:
			animation.Play (WALK1, PlayMode.StopAll);
			break;
		case 2:
			animation.Play (WALK2, PlayMode.StopAll);
			break;
		}
	}

	public void Death(int i) {
		switch (i) {
		case 0:
			animation.Play (DEATH0, PlayMode.StopAll);
			break;
		case 1:
			animation.Play (DEATH1, PlayMode.StopAll);
			break;
		case 2:
			animation.Play (DEATH2, PlayMode.StopAll);
			break;
		}
	}

	public void Idle(int i) {
		switch (i) {
		case 0:
			animation.Play (IDLE0, PlayMode.StopAll);
			break;
		case 1:
			animation.Play (IDLE1, PlayMode.StopAll);
			break;
		case 2:
			animation.Play (IDLE2, PlayMode.StopAll);
			break;
		}
	}

	public void Damage(int i) {
		switch (i) {
		case 0:
			animation.Play (DAMAGE0, PlayMode.StopAll);
			break;
		case 1:
			animation.Play (DAMAGE1, PlayMode.StopAll);
			break;
		case 2:
			animation.Play (DAMAGE2, PlayMode.StopAll);
			break;
		}
	}

	public void Cast(int i) {
		switch (i) {
		case 0:
			animation.Play (CAST0, PlayMode.StopAll);
			break;
		case 1:
			animation.Play (CAST1, PlayMode.StopAll);
			break;
		case 2:
			animation.Play (CAST2, PlayMode.StopAll);
			break;
		}
	}

	public void Attack(int i) {
		switch (i) {
		case 0:
			animation.Play (ATTACK0, PlayMode.StopAll);
			break;
		case 1:
			animation.Play (ATTACK1, PlayMode.StopAll);
			break;
		case 2:
			animation.Play (ATTACK2, PlayMode.StopAll);
			break;
		}
	}
}
