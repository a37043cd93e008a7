/*
 * Plays the cutscene chosen by cutScene and then loads the level that follows it. Start can first
 * show infoTab for 3.5 seconds, then play the movie full screen through Handheld, hide the tab and
 * load the level half a second later. The fourth choice plays no movie: delayWorld4 shows the
 * loading tab and loads after one second. loadingTab stays active but is parked far off along z
 * until a load begins.
 */
using UnityEngine;
using System.Collections;

public class PlayVideo : MonoBehaviour {
	
	private string levelToLoad;
	public CutScene cutScene;
	public GameObject playMovieObject;
	public GameObject infoTab;
	public GameObject loadingTab;
	
	void Awake(){
		
		// Placed at z = -1000 rather than deactivated; delayWorld4 and LoadLevel move it to its
		// shown position.
		loadingTab.transform.position = Vector3.forward * -1000f;
		loadingTab.SetActive(true);
	}
	
	IEnumerator Start () {
		
		audio.enabled = Game_Manager.IsOnLevelMusic();
		
		if(infoTab){
			infoTab.gameObject.SetActive(true);
			yield return new WaitForSeconds(3.5f);
		}
		
		switch (cutScene) {
			case CutScene.first:
				Handheld.PlayFullScreenMovie("Cutscene_01.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFit);
					levelToLoad = "Level_0101";
				break;
			case CutScene.seconds:
			
				Handheld.PlayFullScreenMovie("Cutscene_02.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFit);
					levelToLoad = "Level_0201";
				break;
			case CutScene.third:
				
				Handheld.PlayFullScreenMovie("Cutscene_03.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFit);
					levelToLoad = "Level_0301";
				break;
			case CutScene.four:

				levelToLoad = "Level_0401";
				StartCoroutine(delayWorld4());
				break;
			case CutScene.outro:
				
				Handheld.PlayFullScreenMovie("Deadlings_outro.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFill);
					levelToLoad = "02_Start";
				break;	
		}
		
		if(infoTab){
			infoTab.gameObject.SetActive(false);
		}
		
		yield return new WaitForSeconds(0.5f);
		// World 4 loads from delayWorld4 instead, so it is skipped here to avoid loading twice.
		if (cutScene != CutScene.four) LoadLevel();
	}
	
	void PlayMovieTexture (){
		
	}
	
	void Update () {
		
	}
	
	IEnumerator delayWorld4(){
		loadingTab.transform.position = new Vector3(0f, 0f, -1.796978f);
		yield return new WaitForSeconds(1f);
		LoadLevel();
	}
	
	void LoadLevel(){
		
		loadingTab.transform.position = new Vector3(0f, 0f, -1.796978f);
		
		if(playMovieObject){
			playMovieObject.SetActive(false);
		}
		
		Debug.Log(levelToLoad);
		
		Application.LoadLevel(levelToLoad);
	}
	
	void ClearMemory(){
			
		Material[] CachedMaterials = Resources.FindObjectsOfTypeAll(typeof(Material)) as Material[];
		
		foreach (Material mat in CachedMaterials) {		
			if (mat != null){
				if(mat.name == "HUD_MainMenu" ||
					mat.name == "MainMenuMap" ||
					mat.name == "MainMenu_01" ||
					mat.name == "HUD_MainMenu_02"){
					mat.mainTexture = null;
				}
			}
		}
	}
}
