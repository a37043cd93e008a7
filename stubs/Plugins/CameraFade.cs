// Stand-in for the CameraFade script: fades a screen overlay colour in or out and keeps its alpha; nothing is drawn.
using UnityEngine;

/// <summary>
/// The overlay's alpha moves over the fade's duration in Update; when it gets there the component
/// disables itself, so callers enable it before a fade.
/// </summary>
public class CameraFade : MonoBehaviour
{
	static CameraFade mInstance;
	/// <summary>
	/// The overlay colour now; its alpha is how much of the screen it covers.
	/// </summary>
	public Color currentColor = new Color(0f, 0f, 0f, 0f);
	float mTargetAlpha, mSpeed;

	/// <summary>
	/// The CameraFade of the scene, or one on a new object "CameraFade" when there is none.
	/// </summary>
	public static CameraFade instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = FindObjectOfType(typeof(CameraFade)) as CameraFade;
				if (mInstance == null) mInstance = new GameObject("CameraFade").AddComponent<CameraFade>();
			}
			return mInstance;
		}
	}

	void Awake() { if (mInstance == null) mInstance = this; }

	/// <summary>
	/// A fade in starts at newColor and clears it; a fade out starts clear and ends at newColor.
	/// </summary>
	public static void StartAlphaFade(Color newColor, bool isFadeIn, float fadeDuration)
	{
		CameraFade f = instance;
		f.currentColor = newColor;
		f.mTargetAlpha = isFadeIn ? 0f : newColor.a;
		if (fadeDuration <= 0f) { f.currentColor.a = f.mTargetAlpha; f.mSpeed = 0f; }
		else { f.currentColor.a = isFadeIn ? newColor.a : 0f; f.mSpeed = newColor.a / fadeDuration; }
	}

	void Update()
	{
		currentColor.a = Mathf.MoveTowards(currentColor.a, mTargetAlpha, mSpeed * Time.deltaTime);
		if (currentColor.a == mTargetAlpha) enabled = false;
	}
}
