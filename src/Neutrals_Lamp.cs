/*
 * Start swaps the Lamp_01 base bone texture to the variant for WorldVersion, forces animation
 * event 0, 0 and removes the lamp from the machine list.
 */
using UnityEngine;

public class Neutrals_Lamp : Machines {

	public override void Start() {
		switch (WorldVersion) {
            case WVersion.Ver1:
                anim.SwapBoneTexture("Base","Lamp_01","lamp_Base","Lamp_01","lamp_Base_04");
                break;
            case WVersion.Ver2:
                anim.SwapBoneTexture("Base", "Lamp_01", "lamp_Base", "Lamp_01", "lamp_Base");
                break;
            case WVersion.Ver3:
                anim.SwapBoneTexture("Base", "Lamp_01", "lamp_Base", "Lamp_01", "lamp_Base_03");
                break;
            case WVersion.Ver4:
                anim.SwapBoneTexture("Base", "Lamp_01", "lamp_Base", "Lamp_01", "lamp_Base_02");
                break;
        }
        anim.ForceAnimationEvent(0, 0);
        // Undoes the ListOfMachines registration made in Machines.Awake.
        Level_Manager.Instance().ListOfMachines.Remove(this);

    }

}
