// Stand-in for NGUI 2: widgets keep their text, sprite, colour and fill, buttons send their messages, tweens and localization do their plain work; nothing is drawn.
using UnityEngine;

/// <summary>
/// Base of the widgets: keeps the colour, whose alpha is the widget's alpha.
/// </summary>
public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";
	public string text { get { return mText; } set { mText = value ?? ""; } }
}

public class UISprite : UIWidget
{
	public string spriteName;
	[SerializeField] float mFillAmount = 1f;
	/// <summary>
	/// The shown part of a filled sprite, 0 to 1.
	/// </summary>
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UISlicedSprite : UISprite { }

public class UIPanel : MonoBehaviour
{
	[SerializeField] float mAlpha = 1f;
	public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
}

/// <summary>
/// Scrolls its panel sideways by a finger's drag while the panel is in the camera's view. Its children
/// can be brought to the middle of the view and no further, so the drag stops at either end.
/// </summary>
public class UIDraggablePanel : MonoBehaviour
{
	void Update()
	{
		Camera cam = Camera.main;
		if (Input.touchCount != 1 || Input.GetTouch(0).phase != TouchPhase.Moved || !cam) return;
		Vector3 rest = transform.position - transform.localPosition.x * transform.right, view = cam.WorldToViewportPoint(rest);
		if (view.x < 0 || view.x > 1 || view.y < 0 || view.y > 1) return;
		Touch t = Input.GetTouch(0);
		float dx = cam.ScreenToWorldPoint(t.position).x - cam.ScreenToWorldPoint(t.position - t.deltaPosition).x;
		float min = float.MaxValue, max = float.MinValue;
		for (int i = 0; i < transform.childCount; i++)
		{
			min = Mathf.Min(min, transform.GetChild(i).localPosition.x);
			max = Mathf.Max(max, transform.GetChild(i).localPosition.x);
		}
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Clamp(p.x + dx, -max, -min), p.y, p.z);
	}
}

public class UIFont : MonoBehaviour
{
	/// <summary>
	/// The font that labels of this font use instead, when set.
	/// </summary>
	public UIFont replacement;
}

/// <summary>
/// A button takes taps through its collider, so isEnabled turns the collider on and off.
/// </summary>
public class UIButton : MonoBehaviour
{
	[SerializeField] bool mEnabled = true;
	public bool isEnabled
	{
		get { Collider c = collider; return c ? c.enabled : mEnabled; }
		set { mEnabled = value; Collider c = collider; if (c) c.enabled = value; }
	}
}

/// <summary>
/// On its trigger (a tap sends OnClick, OnPress(true/false)) sends functionName, with this object as
/// the argument, to the target (this object when none), or to the target and all its children.
/// </summary>
public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, OnDoubleClick }

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren = false;

	void OnPress(bool isPressed)
	{
		if (enabled && ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease))) Send();
	}
	void OnClick() { if (enabled && trigger == Trigger.OnClick) Send(); }
	void OnDoubleClick() { if (enabled && trigger == Trigger.OnDoubleClick) Send(); }

	void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		if (target == null) target = gameObject;
		if (includeChildren)
		{
			foreach (Transform t in target.GetComponentsInChildren<Transform>())
				t.gameObject.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		}
		else target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>
/// On a click switches the target on (or off, with state false).
/// </summary>
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	void OnClick() { if (target != null) NGUITools.SetActive(target, state); }
}

/// <summary>
/// A text field: its text is the text of its label (the first UILabel below it when none is set).
/// </summary>
public class UIInput : MonoBehaviour
{
	public UILabel label;
	public bool selected;
	public string text
	{
		get { return FindLabel() ? label.text : ""; }
		set { if (FindLabel()) label.text = value; }
	}
	bool FindLabel() { if (label == null) label = GetComponentInChildren<UILabel>(); return label != null; }
}

/// <summary>
/// Holds the current language. There are no language files here, so the text of a key is the key.
/// </summary>
public class Localization : MonoBehaviour
{
	static Localization mInstance;
	public string startingLanguage = "English";
	string mLanguage;

	public static Localization instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = FindObjectOfType(typeof(Localization)) as Localization;
				if (mInstance == null)
				{
					GameObject go = new GameObject("_Localization");
					DontDestroyOnLoad(go);
					mInstance = go.AddComponent<Localization>();
				}
			}
			return mInstance;
		}
	}

	void Awake()
	{
		if (mInstance == null) { mInstance = this; DontDestroyOnLoad(gameObject); }
		else if (mInstance != this) Destroy(gameObject);
	}

	/// <summary>
	/// Kept in PlayerPrefs ("Language") across runs.
	/// </summary>
	public string currentLanguage
	{
		get { if (string.IsNullOrEmpty(mLanguage)) mLanguage = PlayerPrefs.GetString("Language", startingLanguage); return mLanguage; }
		set { mLanguage = value; PlayerPrefs.SetString("Language", value); }
	}

	public string Get(string key) { return key; }
}

/// <summary>
/// Gives the label on its object the text of key when it starts and each time it is enabled again.
/// </summary>
public class UILocalize : MonoBehaviour
{
	public string key;
	bool mStarted;

	void OnEnable() { if (mStarted) Localize(); }
	void Start() { mStarted = true; Localize(); }

	void Localize()
	{
		UILabel lbl = GetComponent<UILabel>();
		if (lbl != null && !string.IsNullOrEmpty(key)) lbl.text = Localization.instance.Get(key);
	}
}

public static class NGUITools
{
	/// <summary>
	/// Activates or deactivates the object. Activating also activates the children when all of them
	/// are inactive, as NGUI does for scenes made before nested active states.
	/// </summary>
	public static void SetActive(GameObject go, bool state)
	{
		if (state) Activate(go.transform);
		else go.SetActive(false);
	}

	static void Activate(Transform t)
	{
		t.gameObject.SetActive(true);
		for (int i = 0; i < t.childCount; i++) if (t.GetChild(i).gameObject.activeSelf) return;
		for (int i = 0; i < t.childCount; i++) Activate(t.GetChild(i));
	}
}

/// <summary>
/// Base of the tweens: moves its factor from 0 to 1 (or back) over duration seconds in Update; when
/// it gets there it sends callWhenFinished to eventReceiver, if both are set, and disables itself.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;
	float mFactor;
	bool mForward = true;

	protected abstract void OnUpdate(float factor);

	void Update()
	{
		mFactor += (mForward ? 1f : -1f) * (duration > 0f ? 1f / duration : 1000f) * Time.deltaTime;
		if (mFactor > 1f || mFactor < 0f)
		{
			mFactor = Mathf.Clamp01(mFactor);
			OnUpdate(mFactor);
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
			enabled = false;
		}
		else OnUpdate(mFactor);
	}

	public void Play(bool forward) { mForward = forward; enabled = true; }

	/// <summary>
	/// Back to the start of the current direction.
	/// </summary>
	public void Reset() { mFactor = mForward ? 0f : 1f; OnUpdate(mFactor); }

	/// <summary>
	/// The tween of that type on go (added when missing), set to play forward from the start.
	/// </summary>
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		UITweener tw = comp;
		tw.mFactor = 0f;
		tw.mForward = true;
		tw.duration = duration;
		tw.eventReceiver = null;
		tw.callWhenFinished = null;
		tw.enabled = true;
		return comp;
	}
}

/// <summary>
/// Tweens the alpha of the panel on its object, or else of the first widget at or below it.
/// </summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	UIPanel mPanel;
	UIWidget mWidget;

	public float alpha
	{
		get { Find(); return mPanel != null ? mPanel.alpha : mWidget != null ? mWidget.alpha : 0f; }
		set { Find(); if (mPanel != null) mPanel.alpha = value; else if (mWidget != null) mWidget.alpha = value; }
	}

	void Find()
	{
		if (mPanel == null && mWidget == null) { mPanel = GetComponent<UIPanel>(); if (mPanel == null) mWidget = GetComponentInChildren<UIWidget>(); }
	}

	protected override void OnUpdate(float factor) { alpha = Mathf.Lerp(from, to, factor); }

	/// <summary>
	/// Tweens go from its alpha now to alpha; with no duration it is set at once.
	/// </summary>
	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = Begin<TweenAlpha>(go, duration);
		comp.from = comp.alpha;
		comp.to = alpha;
		if (duration <= 0f) { comp.OnUpdate(1f); comp.enabled = false; }
		return comp;
	}
}

/// <summary>
/// Tweens the local position of its object.
/// </summary>
public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor) { transform.localPosition = from + (to - from) * factor; }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = Begin<TweenPosition>(go, duration);
		comp.from = comp.transform.localPosition;
		comp.to = pos;
		if (duration <= 0f) { comp.OnUpdate(1f); comp.enabled = false; }
		return comp;
	}
}
