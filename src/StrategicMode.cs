/*
 * Switches the level between strategic mode and normal play. Awake wires this component into
 * Level_Manager, spawns helper objects and stamps the world version on every machine; a coroutine
 * then enters strategic mode at the end of the first frame. StrategicModeStatus sets which way
 * Update keeps zooming the orthographic camera and then calls ChangeStrategicModeStatus. That
 * method swaps fades, HUD panels, culling masks, materials, markers, music and camera control.
 * Leaving also releases any zombie still pending in ResurrectionMode, nudging it off nearby walls
 * first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StrategicMode : MonoBehaviour {
    // PUBLIC
    public float ZoomSpeed = 200f;
    /// <summary>
    /// Culling masks applied to the camera when leaving and when entering strategic mode.
    /// </summary>
    public LayerMask normalMask;
    public LayerMask strategicMask;

    // PRIVATE
    Color black = Color.black;
    Color strategic = new Color(0f, 0.31f ,0.47f);

    private RaycastHit hit;

    /// <summary>
    /// Spawned in Awake from zombiePanelAnimPrefab; leaving strategic mode moves it to z 1000.
    /// </summary>
    [HideInInspector]
    public GameObject s_ChooseSpawn_HUD;
    public GameObject zombiePanelAnimPrefab;

    public DragCamera dragCamera;
    public CameraFollow MainCamera;

    /// <summary>
    /// Set by StrategicModeStatus. While true, Update calls ZoomIn or ZoomOut every frame, until
    /// the size limit clears the flag.
    /// </summary>
    private bool isZoomIn = false;
    private bool isZoomOut = false;
    /// <summary>
    /// Stays false until strategic mode is first left. Until then, entry skips the strategic fade
    /// and panels, so the level-start entry keeps Awake's black fade.
    /// </summary>
    private bool canFadeStrategic = false;

    public GameObject teleportFadingPrefab;

    public UISprite leftGUIGame;
    public UISprite rightGUIGame;
    public UISprite panelLevelName;

    public UILabel txtLevelName;

    public Transform topPanel;
    public GameObject strategicInfoZombieButtons;
    public GameObject speedUpButton;
    public GameObject shopInGame;
	public GameObject shopInGame2;
	public GameObject shopInGame3;

    private SmoothMoves.BoneAnimation anim;
    /// <summary>
    /// Camera target saved on entering strategic mode; leaving restores it only if CameraFollow has
    /// no target by then.
    /// </summary>
    private Transform tempTarget;
    [HideInInspector]
    public CameraFade cameraFade;
    /// <summary>
    /// Camera position taken in Awake and used to pin the camera on whichever axes Level_Manager
    /// locks in strategic mode.
    /// </summary>
    private Vector3 mainCameraStartPosition;
    /// <summary>
    /// Background swappers found once in Awake and used on entry; leaving looks them up again.
    /// </summary>
    private MaterialBackGroundSwap[] sm;

    private Vector3 tempVect;

    void Awake()
    {
        cameraFade = MainCamera.GetComponent<CameraFade>();
        // Fades in from black over 2 seconds as the level opens.
        CameraFade.StartAlphaFade(black, true, 2.0f);
       
        // Takes the two characters at index 8 and 9 of the loaded scene name, so a name shorter
        // than ten characters throws. A name whose characters 8 and 9 are "07" shows "DAY 07".
        txtLevelName.text = "DAY " + Application.loadedLevelName.Substring(8, 2);

        mainCameraStartPosition = MainCamera.transform.position;

        // The fade object is placed 100 left, 50 up and 100 forward of the camera and parented to
        // it, so it moves with the camera. Its BoneAnimation goes to Level_Manager, and the object
        // itself is deactivated.
        GameObject teleportFading = Instantiate(teleportFadingPrefab, new Vector3(MainCamera.transform.position.x - 100f, MainCamera.transform.position.y + 50f, MainCamera.transform.position.z + 100f), Quaternion.identity) as GameObject;
        teleportFading.transform.parent = MainCamera.transform;

        Level_Manager.Instance().strategicMode = this;

        Level_Manager.Instance().refChangeModeAnimation = teleportFading.GetComponent<SmoothMoves.BoneAnimation>();
        teleportFading.SetActive(false);

        s_ChooseSpawn_HUD = Instantiate(zombiePanelAnimPrefab, transform.position, transform.rotation) as GameObject;

        sm = FindObjectsOfType(typeof(MaterialBackGroundSwap)) as MaterialBackGroundSwap[];
        Machines[] tempMachines = FindObjectsOfType(typeof(Machines)) as Machines[];

        // Each of the four world values maps to the machine version with the same number; any
        // other value leaves the machines' versions unchanged.
        if (Level_Manager.Instance().whatWorld == Level_Manager.WhatWorld.ver1)
        {
            foreach(Machines tempMyMachine in tempMachines)
            {
                tempMyMachine.WorldVersion = Machines.WVersion.Ver1;
            }
        }

        if (Level_Manager.Instance().whatWorld == Level_Manager.WhatWorld.ver2)
        {
            foreach (Machines tempMyMachine in tempMachines)
            {
                tempMyMachine.WorldVersion = Machines.WVersion.Ver2;
            }
        }

        if (Level_Manager.Instance().whatWorld == Level_Manager.WhatWorld.ver3)
        {
            foreach (Machines tempMyMachine in tempMachines)
            {
                tempMyMachine.WorldVersion = Machines.WVersion.Ver3;
            }
        }

        if (Level_Manager.Instance().whatWorld == Level_Manager.WhatWorld.ver4)
        {
            foreach (Machines tempMyMachine in tempMachines)
            {
                tempMyMachine.WorldVersion = Machines.WVersion.Ver4;
            }
        }
        // Entering strategic mode waits for the end of the first frame. This direct call does not
        // set isZoomOut, so only one zoom-out step happens then.
        StartCoroutine(DelayTemp());
    }

    IEnumerator DelayTemp()
    {
        yield return new WaitForEndOfFrame();
        ChangeStrategicModeStatus(true);
    }

    public void ZoomIn()
    {
        // Above size 105 the speed scales with the size, so large views shrink quickly. At size
        // 150 the speed is 900 per second, about 15 units per frame at 60 frames per second; at or
        // below 105 it is a fixed 200.
        if (MainCamera.camera.orthographicSize > 105f)
        {
            ZoomSpeed = MainCamera.camera.orthographicSize * 6;
        }
        else
        {
            ZoomSpeed = 200f;
        }

        MainCamera.camera.orthographicSize -= ZoomSpeed * Time.deltaTime;
        // Clamps at size 60 and ends the zoom.
        if (MainCamera.camera.orthographicSize <= 60f)
        {
            isZoomIn = false;
            MainCamera.camera.orthographicSize = 60f;
        }
    }

    public void ZoomOut() 
    {
        // Grows at a fixed 200 per second up to size 100, so going from 60 to 100 takes 0.2
        // seconds.
        ZoomSpeed = 200f;
        MainCamera.camera.orthographicSize += ZoomSpeed * Time.deltaTime;
        if (MainCamera.camera.orthographicSize >= 100f)
        {
            isZoomOut = false;
            MainCamera.camera.orthographicSize = 100f;
        }
    }


    void Update()
    {
        if(isZoomIn)
        {
            ZoomIn();
        }

        if (isZoomOut)
        {
            ZoomOut();
        }
    }

    /// <summary>
    /// Entering zooms out and leaving zooms in. The flags keep Update stepping the zoom after the
    /// single step that ChangeStrategicModeStatus takes itself.
    /// </summary>
    public void StrategicModeStatus(bool isON)
    {
        if (isON)
        {
            isZoomIn = false;
            isZoomOut = true;
        }
        else
        {
            isZoomIn = true;
            isZoomOut = false;
        }

        ChangeStrategicModeStatus(isON); 
    }

    public void ChangeStrategicModeStatus(bool isON)
    {
        if (isON)
        {
            // The strategic tint fade, info buttons and shop panels are shown only once
            // canFadeStrategic is set, which happens on the first exit.
            if (canFadeStrategic)
            {
                cameraFade.enabled = true;
                CameraFade.StartAlphaFade(strategic, true, 1f);

                NGUITools.SetActive(strategicInfoZombieButtons, true);
                InGameHUD.Instance().ShowZombieOnLevelStrategicPanel(true);
                NGUITools.SetActive(shopInGame, true);
				NGUITools.SetActive(shopInGame2, true);
				NGUITools.SetActive(shopInGame3, true);
                InGameHUD.Instance().ShowShopInGame(true); 
            }

            InGameHUD.Instance().ChangeModeButtonEnabled(true);

            if (LineManager.Instance())
            {
                LineManager.Instance().DisableAllLines02();
            }

            // Moves the audio listener to the spawn point's centre while in strategic mode.
            Level_Manager.Instance().SoundListener.transform.position = Level_Manager.Instance().startPoint.centerPoint.position;

            // Time scale is set back to 1 on both entry and exit, and the speed-up button is
            // hidden only while in strategic mode.
            Time.timeScale = 1f;
            NGUITools.SetActive(speedUpButton, false);

            leftGUIGame.spriteName = "GUI_Panel_Left_Strategic";
            rightGUIGame.spriteName = "GUI_Panel_Right_Strategic";
            panelLevelName.spriteName = "GUI_Panel_Top_Strategic";

            InGameHUD.Instance().ArrowStatus(false, false);

            // Detaches the camera from its target and turns on drag and zoom. The old target is
            // kept in tempTarget.
            tempTarget = MainCamera.target;
            MainCamera.target = null;

            MainCamera.X_follow = true;
            MainCamera.Y_follow = true;
           
            MainCamera.cameraZoom.ON();
            MainCamera.dragCamera.ON();

            ZoomOut();

            // A locked axis goes back to the Awake camera position, while the other axis keeps its
            // current value.
            if (Level_Manager.Instance().LockStrategicX)
            {
                MainCamera.transform.position = new Vector3(mainCameraStartPosition.x, MainCamera.transform.position.y, MainCamera.transform.position.z);
            }

            if (Level_Manager.Instance().LockStrategicY)
            {
                MainCamera.transform.position = new Vector3(MainCamera.transform.position.x, mainCameraStartPosition.y, MainCamera.transform.position.z);
            }

            // Switches to the strategic culling mask and stops the level's objects.
            MainCamera.camera.cullingMask = (int)strategicMask;
            Level_Manager.Instance().StopObjects();

            // Records whether any active zombie already has input or is neutral. If none does and
            // the list is not empty, the first active zombie is given input below.
            bool isBubbled = false;

            foreach (ZombieObject tempZom in Level_Manager.Instance().ListOfActiveZombies)
            {
                if (tempZom.freeInput || tempZom.isZombieNeutral)
                {
                    isBubbled = true;
                }
                tempZom.BluePrintMaterial();
                
                if (!tempZom.markerRef)
                {
                }
                else 
                {
                    tempZom.markerRef.SetActive(false);

                    // The zombie with input shows the strategic marker; every other zombie with a
                    // marker shows the other marker.
                    if (tempZom.freeInput)
                    {
                        tempZom.markerStrategicRef.SetActive(true);
                        tempZom.markerStrategicOtherRef.SetActive(false);
                        tempZom.ShowMarker();
                    }
                    else
                    {
                        tempZom.markerStrategicRef.SetActive(false);
                        tempZom.markerStrategicOtherRef.SetActive(true);
                        tempZom.ShowMarker();
                    }
                }
            }

            if (Level_Manager.Instance().ListOfActiveZombies.Count != 0 && !isBubbled)
            {
                Level_Manager.Instance().freeInputFor(Level_Manager.Instance().ListOfActiveZombies[0]);

                Level_Manager.Instance().ListOfActiveZombies[0].markerStrategicRef.SetActive(true);
                Level_Manager.Instance().ListOfActiveZombies[0].markerStrategicOtherRef.SetActive(false);
                Level_Manager.Instance().ListOfActiveZombies[0].ShowMarker();
            }

            // Dead zombies also switch to the blueprint material.
            foreach (ZombieObject tempZomDead in Level_Manager.Instance().ListOfDeadZombiesOnLevel)
            {
                tempZomDead.BluePrintMaterial();
            }
            // Spawn, finish and button markers are shown only once the spawn point's first launch
            // is over.
            if (!Level_Manager.Instance().startPoint.firstLaunch)
            {
                Level_Manager.Instance().startPoint.ShowMarker();
                Level_Manager.Instance().finishPoint.ShowMarker();
            }
          

            foreach(MaterialBackGroundSwap tempMaterSwap in sm)
            {
                tempMaterSwap.SwapToBlue();
            }

            // Background and machines switch to their blue variants.
            foreach (Machines tempMachine in Level_Manager.Instance().ListOfMachines)
            {
                tempMachine.SwapToBlue();
            }
            if (!Level_Manager.Instance().startPoint.firstLaunch)
            {
                foreach(Button_Ground_01 tempButton in Level_Manager.Instance().ListOfButtons)
                {
                    tempButton.ShowMarker();
                }
            }
           

            Level_Manager.Instance().PlayMusicClip(Level_Manager.Instance().soundStruc.soundStrategicTheme);
        }
        else
        {
            // Leaving strategic mode always fades with the strategic tint and sets
            // canFadeStrategic, so later entries fade and show their panels too.
            InGameHUD.Instance().canChangeModePC = true;

            cameraFade.enabled = true;
            CameraFade.StartAlphaFade(strategic, true, 1f);
            canFadeStrategic = true;

            Time.timeScale = 1f;
            NGUITools.SetActive(speedUpButton, true);
            NGUITools.SetActive(strategicInfoZombieButtons, false);
            NGUITools.SetActive(shopInGame, false);
			NGUITools.SetActive(shopInGame2, false);
			NGUITools.SetActive(shopInGame3, false);
            leftGUIGame.spriteName = "GUI_Panel_Left_Normal";
            rightGUIGame.spriteName = "GUI_Panel_Right_Normal";
            panelLevelName.spriteName = "GUI_Panel_Top_Normal";

            MainCamera.selectObject.ON();
            // Moves the spawn chooser HUD to z 1000 while playing.
            s_ChooseSpawn_HUD.transform.position = Vector3.forward * 1000f;

            InGameHUD.Instance().ArrowStatus();

            MainCamera.cameraZoom.OFF();
            MainCamera.dragCamera.OFF();

            // One zoom-in step; Update continues it when entry went through StrategicModeStatus.
            ZoomIn();
            // The camera takes CameraFollow's last target if there is one, and falls back to the
            // target saved on entry.
            if (CameraFollow.Instance().lastTarget != null)
            { 
                CameraFollow.Instance().target = CameraFollow.Instance().lastTarget;
            }

            if (CameraFollow.Instance().target == null)
            {
                MainCamera.target = tempTarget;
            }
            
            // Restores the normal culling mask and unpauses the level.
            MainCamera.camera.cullingMask = (int)normalMask;
            Level_Manager.Instance().Pause(false);
           
            // A resurrected copy that is still pending is released here. It is placed at z -2.1,
            // and if a downward ray from one unit above it hits anything, it is lifted by that one
            // unit.
            if (ResurrectionMode.Instance().zombieToRes != null)
            {
                tempVect.x = ResurrectionMode.Instance().zombieToRes.transform.position.x;
                tempVect.y = ResurrectionMode.Instance().zombieToRes.transform.position.y;
                tempVect.z = -2.1f;
                ResurrectionMode.Instance().zombieToRes.transform.position = tempVect;
                tempVect.y += 1f;
                Debug.DrawRay(tempVect, Vector3.down * 1f);
                if (Physics.Raycast(tempVect, Vector3.down))
                {
                   ResurrectionMode.Instance().zombieToRes.transform.position = tempVect;
                }

                bool isWallOnRight = false;
                bool isWallOnLeft = false;

                // How far the copy is pushed away from a wall found by the side rays.
                float delta = 0f;
                 
                // Gas zombies probe from 5 units higher. A 2-unit ray goes right from 3 units
                // right of the copy, then a 2-unit ray goes left from 3 units left of it; hits
                // tagged Zombie do not count as walls.
                if (ResurrectionMode.Instance().zombieToRes.zombieName == "ZombieGas")
                {
                    tempVect.y += 5f;
                    tempVect.x += 3f;
                    delta = 4f;

                    Debug.DrawRay(tempVect, Vector3.right * 2f);
                    if (Physics.Raycast(tempVect, Vector3.right, out hit, 2f))
                    {
                        if (!hit.transform.CompareTag("Zombie"))
                        {
                            isWallOnRight = true;
                        }
                    }

                    tempVect.x -= 6f;
                    Debug.DrawRay(tempVect, Vector3.left * 2f);
                    if (Physics.Raycast(tempVect, Vector3.left, out hit, 2f))
                    {
                        if (!hit.transform.CompareTag("Zombie"))
                        {
                            isWallOnLeft = true;
                        }
                    }
                }
                 

                // Sleepwalkers and runners probe from 4 units higher with 2-unit rays. Moving
                // right, the rays start at x+4 and x-1; otherwise they start at x+1 and x-4. Other
                // types skip the wall check.
                if (ResurrectionMode.Instance().zombieToRes.zombieName == "ZombieSleepwalker" || ResurrectionMode.Instance().zombieToRes.zombieName == "ZombieRunner")
                {
                    tempVect.y += 4f;
                    delta = 2f; 

                    if (ResurrectionMode.Instance().zombieToRes.moveRight)
                    {
                        tempVect.x += 4f;
                    }
                    else
                    {
                        tempVect.x += 1f;
                    } 
              
                    Debug.DrawRay(tempVect, Vector3.right * 2f);
                    if (Physics.Raycast(tempVect, Vector3.right, out hit, 2f))
                    {
                        if (!hit.transform.CompareTag("Zombie"))
                        {
                            isWallOnRight = true;
                        }
                    }

                    tempVect.x -= 5f; 
                     
                    Debug.DrawRay(tempVect, Vector3.left * 2f);
                    if (Physics.Raycast(tempVect, Vector3.left, out hit, 2f))
                    {
                        if (!hit.transform.CompareTag("Zombie"))
                        {
                            isWallOnLeft = true;
                        }
                    }
                }

                // The push starts from the copy's current position. A right wall moves it left by
                // delta and a left wall moves it right by delta, so walls on both sides cancel
                // out. For example, a runner with only a right wall moves 2 units left.
                if (isWallOnRight || isWallOnLeft)
                {
                    tempVect = ResurrectionMode.Instance().zombieToRes.transform.position;
                   
                    if (isWallOnRight)
                    {
                        tempVect.x -= delta;
                    }
                    if (isWallOnLeft)
                    {
                        tempVect.x += delta;
                    }
                    ResurrectionMode.Instance().zombieToRes.transform.position = tempVect;
                }

                // A restriction-beam death handed over in RespAtPoint is carried out now.
                if (ResurrectionMode.Instance().zombieToRes.delayedDeath)
                {
                    ResurrectionMode.Instance().zombieToRes.delayedRA.delayedShot();
                }

                // The copy leaves the current list, and ResurrectionMode's reference is cleared,
                // so a later cancel no longer removes it.
                Level_Manager.Instance().curZombies.Remove(ResurrectionMode.Instance().zombieToRes);
                ResurrectionMode.Instance().zombieToRes = null;
            } 

            // Closes resurrection mode if it is still flagged open.
            if (Level_Manager.Instance().isResurrectionMode)
            {
                ResurrectionMode.Instance().exitResurrectionMode();
            }

            foreach (ZombieObject tempZom in Level_Manager.Instance().ListOfActiveZombies)
            {
                tempZom.NormalMaterial();
				// The camera follows the zombie with input; if several have input, the last one in
				// the list wins.
				if (tempZom.freeInput) 
				{
					CameraFollow.Instance().target = tempZom.transform;
				}

                // Both strategic markers are hidden unless IS_CRASHED_ALL is true for that zombie.
                if (!tempZom.markerRef)
                {
                }
                else if (!tempZom.IS_CRASHED_ALL()) 
                {
                        tempZom.markerStrategicRef.SetActive(false);
                        tempZom.markerStrategicOtherRef.SetActive(false);
                }  
             }

            foreach (ZombieObject tempZomDead in Level_Manager.Instance().ListOfDeadZombiesOnLevel)
            {
                tempZomDead.NormalMaterial();
            }

            // Swappers are looked up again here rather than taken from the array cached in Awake.
            MaterialBackGroundSwap[] sm = FindObjectsOfType(typeof(MaterialBackGroundSwap)) as MaterialBackGroundSwap[];
            foreach (MaterialBackGroundSwap tempMaterSwap in sm)
            {
                tempMaterSwap.SwapToNormal();
            }

            foreach (Machines tempMachine in Level_Manager.Instance().ListOfMachines)
            {
                tempMachine.SwapToNormal();
            }

            

            // Switches back to the arcade music.
            Level_Manager.Instance().PlayMusicClip(Level_Manager.Instance().soundStruc.soundArcadeTheme);
        }
    }
}
