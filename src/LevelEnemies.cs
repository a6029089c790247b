/*
 * Holds a level number and the enemy prefabs for that level.
 */
using UnityEngine;

public class LevelEnemies : MonoBehaviour {

	public int level;
	public GameObject[] enemyPrefabs;
}
