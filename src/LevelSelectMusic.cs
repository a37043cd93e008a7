using UnityEngine;

/// <summary>
/// Sound source of the level-select map, reached through Instance(); Lines plays the path-drawing
/// loop and the new-level sound on it.
/// </summary>
public class LevelSelectMusic : MonoBehaviour {

	[HideInInspector]
	public AudioSource audioSource;
	public AudioClip Minimap_draw_path_loop;
	public AudioClip Minimap_show_new_level;

	static LevelSelectMusic instance;

	public static LevelSelectMusic Instance()
	{
		if(instance != null)
			return instance;
		instance = FindObjectOfType(typeof(LevelSelectMusic)) as LevelSelectMusic;
		return instance;
	}

	void Awake()
	{
		instance = this;
		// A source of its own, so the map sounds never cut the menu music.
		audioSource = gameObject.AddComponent<AudioSource>();
		audioSource.playOnAwake = false;
	}

	void OnDestroy()
	{
		instance = null;
	}
}
