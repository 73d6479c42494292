/*
 * Jitters a transform's local position around where it sat when the component was enabled, for as
 * long as shakeDuration stays positive, then puts it back.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {
	
	public Transform camTransform;
		
	public float shakeDuration;
	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1.0f;
	
	Vector3 originalPos;
	
	void Awake() {
		if (camTransform == null) {
			camTransform = GetComponent(typeof(Transform)) as Transform;
		}
	}
	
	void OnEnable() {
		// Captured at enable time; any local move made while enabled is overwritten back to this
		// point.
		originalPos = camTransform.localPosition;
	}
	
	void Update() {
		if (shakeDuration > 0) {
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
			
			shakeDuration -= Time.deltaTime * decreaseFactor;
		}
		else {
			shakeDuration = 0f;
			camTransform.localPosition = originalPos;
		}
	}
}
