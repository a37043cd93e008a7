/*
 * After the base SFX mute check, renames spriteToReplace for world versions 1 and 2, then starts
 * its audio source looping.
 */
using UnityEngine;

public class Neutrals_Mach : Machines {

    public Material matToReplace;
    public Material Word01;
    public Material Word02;
    public Material Word03;
    public Material Word04;

    public Sprite spriteToReplace;
    public Sprite World01;
    public Sprite World02;
    public Sprite World03;
    public Sprite World04;



    public override void Start() {
        base.Start();

        switch (WorldVersion) {
            case WVersion.Ver1:
                    spriteToReplace.name = "W01_Went_01";
            break;
            case WVersion.Ver2:
                    spriteToReplace.name = "W04_Went_01";
            break;

            case WVersion.Ver3:
            break;

            case WVersion.Ver4:
            break;
        }

        // Playing after base.Start keeps any mute set there, so with SFX off the loop runs
        // silently.
        if (myAudioSource != null) {
            myAudioSource.loop = true;
            myAudioSource.Play();
        }
    }
}
