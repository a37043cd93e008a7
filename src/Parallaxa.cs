using UnityEngine;

/// <summary>
/// Scrolls the first child that has a UISprite horizontally with the main camera, scaled by
/// scrollSpeedLayer.
/// </summary>
public class Parallaxa : MonoBehaviour {

	public float scrollSpeedLayer;
	
	private Transform layer;
	
	float mainCam;
	
	void Start () {
		
		//Wybieranie niebieskiego kwadratu który pirewszy znajdzie w dziecko binding'u
		foreach (Transform child in transform)
		{
		    // Start requires such a child; without one, layer stays null.
		    if(child.GetComponent<UISprite>())
			{
				layer = child;	
				break;
			}
		}
	
		mainCam = Camera.main.transform.position.x;
		
		layer.position = new Vector3(mainCam,layer.transform.position.y,layer.transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
	
		mainCam = Camera.main.transform.position.x;
		
		// With scrollSpeedLayer 0.5 and the camera at x = 40, the layer sits at x = 20.
		layer.position = new Vector3(mainCam*scrollSpeedLayer,layer.transform.position.y,layer.transform.position.z);
			
	}
}
