/*
 * Holds a health value that hit damage reduces, and starts a death animation when health runs out.
 * Die also sets the stop flag on the linked Walk and destroys the object two seconds later. Attack
 * only records the target and sets status to the ATTACK code; nothing in this class acts on that
 * status.
 */
using UnityEngine;

public class Character : MonoBehaviour {
    public static int WALK = 1;
    public static int RUN = 2;
    public static int ATTACK = 3;
    public static int DEFENSE = 4;
    public static int DIE = 5;
    public static int IDLE = 0;
    public int status;
    private float maxHealth = 100;
    public float health = 100;

    public float attackInterval = 5;
    public float timeFromAttack = 5;
    public float powerAttack = 10;

    public Character targetAttack;

    public CharacterController characterController;
    public Animation anim;

    public Walk walk;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Each hit subtracts hitPower from health. Any hit that leaves health at zero or below calls
    /// Die, including a hit on an already dead character. Starting from 100, ten hits of 10 reach 0
    /// and trigger Die.
    /// </summary>
    public void Hit(float hitPower) {

        health -= hitPower;

        if (health <= 0) {

            Die();
       }
    }

    public void Die() {
        GetComponent<Animation>().Play("Die");
        walk.stop = true;
        // The two-second delay leaves time for the "Die" clip to play before the object is
        // removed.
        Destroy(this.gameObject, 2f);
    }

    public void Attack(Character targetAttack) {
        this.targetAttack = targetAttack;
        status = ATTACK;
    }
}
