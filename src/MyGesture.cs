/*
 * Only holds a reference to the game manager, set in the inspector.
 */
using UnityEngine;

public class MyGesture : MonoBehaviour
{
    public GameManager gameManager;
}
