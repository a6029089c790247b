/*
 * Jitters a transform's local position at random around a rest point each frame while a countdown
 * stays positive, then holds it at that rest point; ShakeSoft and ShakeHard set the jitter radius
 * and restart the countdown.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
	public Transform camTransform;

	public float shakeDuration;

	public float shakeAmount = 0.7f;

	public float decreaseFactor = 1.0f;

	private Vector3 originalPos;

	void Awake()
	{
		if (camTransform == null)
		{
			camTransform = GetComponent(typeof(Transform)) as Transform;
		}
	}

	void OnEnable()
	{
		// Every non-shaking frame forces the position back to this point, overriding other
		// movement of the transform.
		originalPos = camTransform.localPosition;
	}

	void Update()
	{
		if (shakeDuration > 0)
		{
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

			shakeDuration -= Time.deltaTime * decreaseFactor;
		
		}else {
			shakeDuration = 0f;
			camTransform.localPosition = originalPos;
		}
	}

	public void ShakeSoft(float duration)
	{
		shakeAmount = 0.07f;
		shakeDuration = duration;
	}

	public void ShakeHard(float duration)
	{
		shakeAmount = 0.25f;
		shakeDuration = duration;
	}
}
