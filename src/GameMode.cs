using UnityEngine;

public class GameMode : MonoBehaviour
{
    public string name;
    public Sprite iconNormal;
    public Sprite iconPressed;

    public int record
    {
        get
        {
            // The key is built from the lowercased mode name, for example "Arcade" reads
            // "best_score_arcade"; a mode never played reads 0.
            if (PlayerPrefs.HasKey("best_score_" + name.ToLower()))
                return PlayerPrefs.GetInt("best_score_" + name.ToLower());
            else
                return 0;
        }
    }

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
