/*
 * Draws three immediate-mode GUI debug buttons: load scene 0, load scene 1, or set the spawner's
 * spawn flag.
 */
using UnityEngine;

public class guitest : MonoBehaviour {
	
	public ZombieSpawner zs;
	
	void OnGUI (){
        if(GUI.Button(new Rect(10,20,100,60), "reboot")){
			Application.LoadLevel(0);
		}
       if(GUI.Button(new Rect(10,80,100,60), "restart")){
          Application.LoadLevel(1);
      }
	  if(GUI.Button(new Rect(10,160,100,60), "spawn \nzombie")){
		zs.spawn = true;
      }
}
}
