/*
 * Recomputes this element's screen rectangle within its parent canvas on every GUI pass and keeps
 * it in a private field.
 */
using UnityEngine;


public class ShowScreenRect : MonoBehaviour
{
	public RectTransform rectTransform;
	ScreenRect r;

	Canvas canvas;

    void Awake(){
		rectTransform = GetComponent<RectTransform> ();
		canvas = GetComponentInParent<Canvas> ();
	}

    public void OnGUI()
	{
		r = rectTransform.GetScreenRect (canvas);
	}

}//end of class
