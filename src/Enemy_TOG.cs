/*
 * Tracks the signs an enemy carries and kills the enemy once all of them are matched. GameManager
 * spawns the enemy, calls setModel and addSign, then sets the enemy's manager. Later it calls
 * useSign for each recognized gesture, or removeSign for spells. Each successful match clears the
 * sign from the on-screen SignsHolder and from the manager's gesture library. When none are left,
 * CheckIsAlive pays points and coins once, plays the death animation, stops walking and destroys
 * the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy_TOG : MonoBehaviour {
    private GameManager gameManager;

    public SpriteRenderer sprite;

    Animation animation;

    public AnimationController animationController;

    /// <summary>
    /// Holds Sign_TOG components, not GameObjects. useSign compares their type strings.
    /// </summary>
    public ArrayList signs = new ArrayList();

    Walk walk;

    CharacterController characterController;


    public SignsHolder signsHolder;


    public GameObject modelHolder;

    public int points = 1;
    public int coins = 1;

    /// <summary>
    /// Cleared once in CheckIsAlive. Afterwards useSign matches nothing, so rewards are never paid
    /// twice.
    /// </summary>
    bool alive = true;
  
    public void setGameManager(GameManager gameManager)
    {
        this.gameManager = gameManager;
    }


    /// <summary>
    /// The model copy is parented under modelHolder. Walk(0) only plays if animationController is
    /// already assigned. Start, which looks it up, has not yet run when this is called right after
    /// Instantiate.
    /// </summary>
    public void setModel(GameObject model) {

        GameObject model1 = Instantiate(model, transform.position, Quaternion.identity);

        model1.transform.parent = modelHolder.transform;

        animation = GetComponentInChildren<Animation>();

        if (animationController != null)
            animationController.Walk(0);
    }

    public void addSign(GameObject sign)
    {
        Sign_TOG sign1 = sign.GetComponentInChildren<Sign_TOG>();
        signs.Add(sign1);

        signsHolder.AddSign(sign1);

    }
    public void addSign(GameObject sign1, GameObject sign2)
    {
        Sign_TOG sign_1 = sign1.GetComponentInChildren<Sign_TOG>();
        signs.Add(sign_1);

        Sign_TOG sign_2 = sign2.GetComponentInChildren<Sign_TOG>();
        signs.Add(sign_2);

        signsHolder.AddSign(sign_1, sign_2);

    }
    public void addSign(GameObject sign1, GameObject sign2, GameObject sign3)
    {
        Sign_TOG sign_1 = sign1.GetComponentInChildren<Sign_TOG>();
        signs.Add(sign_1);

        Sign_TOG sign_2 = sign2.GetComponentInChildren<Sign_TOG>();
        signs.Add(sign_2);

        Sign_TOG sign_3 = sign3.GetComponentInChildren<Sign_TOG>();
        signs.Add(sign_3);

        signsHolder.AddSign(sign_1, sign_2, sign_3);
    }

    /// <summary>
    /// signs[0] always matches its own type, so this removes the first sign in the list when the
    /// enemy is alive.
    /// </summary>
    public void removeSign()
    {
        if (signs.Count > 0)
        {
            useSign((Sign_TOG)signs[0]);
        }
    }

    public void removeAllSigns()
    {
        // The copy is needed because useSign removes entries from signs, which would break a
        // foreach over the list itself.
        object[] list = signs.ToArray();
        foreach (Sign_TOG sign in list)
        {
            useSign(sign);
        }
    }

    /// <summary>
    /// Removes only the first carried sign with the same type, then stops. Returns false when the
    /// enemy is dead or carries no such type. CheckIsAlive runs even on a miss, so an enemy with no
    /// signs dies on the next call.
    /// </summary>
    public bool useSign(Sign_TOG sign)
    {
        bool okay = false;
        foreach (Sign_TOG currentSign in signs)
        {
            if (currentSign.type == sign.type && alive)
            {
                signsHolder.removeSign(currentSign);

                signs.Remove(currentSign);
                okay = true;

                gameManager.RemoveSignFromLibrary(currentSign);
                break;
            }
        }

        CheckIsAlive();

        return okay;
    }

    public void CheckIsAlive()
    {

        if (signs.Count == 0 && alive)
        {
            gameManager.AddPoint();
            gameManager.AddCoin(coins);
            alive = false;
            print("DEATH ENEMY");
            characterController.enabled = false;
            animationController.Death(0);
            walk.stop = true;
            // One-second delay lets Death(0) play before removal.
            Destroy(this.gameObject, 1f);
        }
    }

    public bool isAlive() {
        return alive;
    }

    // Use this for initialization
    void Start()
    {
        walk = GetComponentInParent<Walk>();
        characterController = GetComponentInChildren<CharacterController>();

        animationController = GetComponentInChildren<AnimationController>();

        
    }

    // Update is called once per frame
    void Update () {
		
	}
}
