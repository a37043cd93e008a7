/*
 * Base behaviour shared by level machines. Awake registers the machine in Level_Manager's
 * ListOfMachines and finds an AudioSource on the object or a child. It gives that source linear
 * 22–92 rolloff with no looping or auto-play, and adds a remove trigger for two named machine
 * kinds. Start mutes the source if SFX are off; an override keeps this only by calling base.Start.
 * Helpers swap blue and normal materials, toggle pause on animation and sound, and play or stop
 * clips on the machine's own source. One-off sounds play through a pool of reusable temporary
 * sources kept in Level_Manager.
 */
using UnityEngine;

public class Machines : MonoBehaviour {

    
    public enum WVersion {
        Ver1 = 0,
        Ver2 = 1,
        Ver3 = 2,
        Ver4 = 3
    }

    public WVersion WorldVersion;
    public bool isPaused = false;
    public bool IS_REMOVEABLE = true;
    public bool isMaterialChange = true;
    public GameObject RemoveTriggerPrefab;

    internal SmoothMoves.BoneAnimation anim;

    public Material normalMaterial;
    public Material blueMaterial;
    public string MachineName = string.Empty;
    [HideInInspector]
    public AudioSource myAudioSource;
    public SpriteRenderer spriteRenderer;
    private Renderer noAnimMat = null;
    /// <summary>
    /// Scratch vector written by both setTemporaryVector overloads and read right after by
    /// subclasses. Each call overwrites it, so a value must be used before the next call.
    /// </summary>
    protected Vector3 temporaryVector;

    public virtual void Awake() {



        anim = GetComponent<SmoothMoves.BoneAnimation>();
        // noAnimMat is kept only when the child renderer has a shared material and both swap
        // materials are assigned. Otherwise the renderer branches of SwapToBlue and SwapToNormal
        // do nothing.
        if (gameObject.GetComponentInChildren<Renderer>().sharedMaterial && blueMaterial && normalMaterial) {
            noAnimMat = gameObject.GetComponentInChildren<Renderer>();
        }
        myAudioSource = GetComponent<AudioSource>();
        Level_Manager.Instance().ListOfMachines.Add(this);
        // Falls back to a child source. The same settings are applied again below, which leaves
        // them unchanged.
        if (myAudioSource == null) {
            myAudioSource = GetComponentInChildren<AudioSource>();
            if (myAudioSource) {
                myAudioSource.rolloffMode = AudioRolloffMode.Linear;
                myAudioSource.minDistance = 22;
                myAudioSource.maxDistance = 92;
                myAudioSource.loop = false;
                myAudioSource.playOnAwake = false;
            }
        }
        if (myAudioSource) {
            myAudioSource.rolloffMode = AudioRolloffMode.Linear;
            myAudioSource.minDistance = 22;
            myAudioSource.maxDistance = 92;
            myAudioSource.loop = false;
            myAudioSource.playOnAwake = false;
        }
        if (IS_REMOVEABLE) {
            // Only machines named MachineLaser or MachineGun get the trigger, placed 50 units
            // along -z from the machine and parented to it.
            if (MachineName == "MachineLaser" || MachineName == "MachineGun" ) {
                setTemporaryVector(transform.position, 0,0,-50);
                GameObject removeTrigger = (GameObject)Instantiate(RemoveTriggerPrefab, temporaryVector, Quaternion.identity);
                removeTrigger.transform.parent = this.transform;
            }
        }
    }

    public virtual void Start() {
        // pause later changes mute only while SFX is on, so a mute set here stays.
        if (myAudioSource && !Level_Manager.Instance().soundStruc.playSFX) {
            myAudioSource.mute = true;
        }
    }

    #region Methods

    /// <summary>
    /// Snaps the zombie next to obj: x is offset by RightX or LeftX depending on facing, y by Y,
    /// and z is kept from the zombie. For example, obj at (10, 5), facing right, RightX 2, Y 1
    /// gives (12, 6).
    /// </summary>
    public void ZombieToObjectOffset(ZombieObject zombie, MonoBehaviour obj,float RightX, float LeftX, float Y) {
        Vector3 newPosition;
        float x;
        if (zombie.moveRight) {
            x = RightX;
        } else {
            x = LeftX;
        }
        newPosition = new Vector3(obj.transform.position.x + x,
                                obj.transform.position.y + Y,
                                zombie.transform.position.z);
        zombie.transform.position = newPosition;
    }

    /// <summary>
    /// With a bone animation, the swap needs normalMaterial set. Without one, the swap needs
    /// isMaterialChange and a renderer kept in Awake.
    /// </summary>
    public virtual void SwapToBlue() {
        if (anim != null) {
            if (normalMaterial != null) {
                anim.SwapMaterial(normalMaterial, blueMaterial);
            } else { return; }
        }else if (isMaterialChange && noAnimMat) {
            noAnimMat.sharedMaterial = blueMaterial;
        }
    }

    public virtual void SwapToNormal() {
        if (anim != null) {
            if (normalMaterial != null) {
                // Restores the animation's original materials, not normalMaterial itself.
                anim.RestoreOriginalMaterials();
            }
        } else if (isMaterialChange && noAnimMat) {
                noAnimMat.sharedMaterial = normalMaterial;
        }
    }

    public void setTemporaryVector(float x, float y, float z) {
        temporaryVector.x = x;
        temporaryVector.y = y;
        temporaryVector.z = z;
    }

    /// <summary>
    /// Offsets from baseV: base (5, 5, 0) with 0, 1.1, -50 gives (5, 6.1, -50).
    /// </summary>
    public void setTemporaryVector(Vector3 baseV, float x, float y, float z) {
        this.temporaryVector = baseV;
        this.temporaryVector.x += x;
        this.temporaryVector.y += y;
        this.temporaryVector.z += z;
    }

    /// <summary>
    /// Each call flips the state: speed 0 on every animation state freezes it, 1 resumes it.
    /// </summary>
    public virtual void pause() {
        if (isPaused) {
            if (anim != null) {
                foreach (SmoothMoves.AnimationStateSM state in anim) {
                    state.speed = 1;
                }
            }
            isPaused = false;
        } else {
            if (anim != null) {
                foreach (SmoothMoves.AnimationStateSM state in anim) {
                    state.speed = 0;
                }
            }
            isPaused = true;
        }
        // Mute follows the pause state only while SFX is on.
        if (myAudioSource != null && Level_Manager.Instance().soundStruc.playSFX) {
            myAudioSource.mute = isPaused;
        }
    }

    /// <summary>
    /// Plays on the machine's own source found in Awake, with volume reset to 1. pan false sets
    /// panLevel 0 (fully 2D), true sets 1 (fully 3D).
    /// </summary>
    public void PlayClip(AudioClip c, bool lopped, bool pan) {

        myAudioSource.volume = 1;
        if (pan == false) {
            myAudioSource.panLevel = 0;
        } else {
            myAudioSource.panLevel = 1;
        }
        if (lopped == true) {
            myAudioSource.loop = true;
        } else {
            myAudioSource.loop = false;
        }

        myAudioSource.clip = c;
        myAudioSource.Play();

    }

    public void PlayClipDelayed(AudioClip c, bool lopped,float delay) {
        myAudioSource.volume = 1;
        if (lopped == true) {
            myAudioSource.loop = true;
        } else {
            myAudioSource.loop = false;
        }

        myAudioSource.clip = c;
        myAudioSource.PlayDelayed(delay);

    }

    public void PlayClip(AudioClip[] c, bool lopped, bool pan) {

        myAudioSource.volume = 1;
        if (pan == false) {
            myAudioSource.panLevel = 0;
        } else {
            myAudioSource.panLevel = 1;
        }
        if (lopped == true) {
            myAudioSource.loop = true;
        } else {
            myAudioSource.loop = false;
        }

        // Integer Random.Range excludes its upper bound, so any index from 0 to Length-1 can be
        // chosen; the array must not be empty.
        myAudioSource.clip = c[UnityEngine.Random.Range(0, c.Length)];
        myAudioSource.Play();

    }

    /// <summary>
    /// Unlike PlayClip, this leaves volume as it is and always plays once.
    /// </summary>
    public void PlayOneClip(AudioClip c, bool pan) {

        if (pan == false) {
            myAudioSource.panLevel = 0;
        } else {
            myAudioSource.panLevel = 1;
        }
        myAudioSource.clip = c;
        myAudioSource.loop = false;
        myAudioSource.Play();
    }

    public void PlayOneClip(AudioClip[] c, bool pan) {

        if (pan == false) {
            myAudioSource.panLevel = 0;
        } else {
            myAudioSource.panLevel = 1;
        }
        myAudioSource.clip = c[UnityEngine.Random.Range(0, c.Length)];
        myAudioSource.loop = false;
        myAudioSource.Play();
    }

    public void StopClip(AudioClip c) {

        // Matches by clip name, so a different clip with the same name also stops the source.
        if (myAudioSource.clip != null && myAudioSource.clip.name == c.name) {
            myAudioSource.Stop();
        }
    }

    public void StopClip(AudioClip[] c) {
        for (int i = 0; i < c.Length; i++) {
            // Stops at the first name match in the array.
            if (myAudioSource.clip != null && myAudioSource.clip.name == c[i].name) {
                myAudioSource.Stop();
                return;
            }
        }
    }

    /// <summary>
    /// True only while the source is playing a clip whose name equals c's.
    /// </summary>
    public bool isClipPlaying(AudioClip c) {
        if (myAudioSource.isPlaying) {
            if (myAudioSource.clip.name == c.name) {
                return true;
            } else { return false; }
        } else { return false; }
    }
    #endregion
    #region Custom Audio Manager

    /// <summary>
    /// Returns null without playing when SFX is off. Otherwise it reuses the first pooled source
    /// that is not playing, or creates a TempAudio object (rolloff 12–60, no loop) and adds it to
    /// the pool. The pool therefore grows only when every pooled source is busy. Reused sources
    /// keep their earlier settings apart from position and clip.
    /// </summary>
    public AudioSource PlayClipAt(AudioClip clip, Vector3 pos) {
        if (!Level_Manager.Instance().soundStruc.playSFX) {
            return null;
        }
        AudioSource aPlay = null;
        GameObject spawnedAudio = null;
        if (Level_Manager.Instance().TempAudioPool.Count != 0) {
            foreach (AudioSource audioSource in Level_Manager.Instance().TempAudioPool) {
                if (!audioSource.isPlaying) {
                    spawnedAudio = audioSource.gameObject;
                    aPlay = audioSource;
                    break;
                }
            }
        }
        if (aPlay == null) {
            spawnedAudio = new GameObject("TempAudio");
            aPlay = spawnedAudio.AddComponent<AudioSource>();
            aPlay.minDistance = 12;
            aPlay.maxDistance = 60;
            aPlay.loop = false;
            Level_Manager.Instance().TempAudioPool.Add(aPlay);
        }
        spawnedAudio.transform.position = pos;
        aPlay.clip = clip;
        aPlay.Play();
        return aPlay;
    }
    /// <summary>
    /// Same as the single-clip version with a random clip chosen; the array must not be empty.
    /// </summary>
    public AudioSource PlayClipAt(AudioClip[] clip, Vector3 pos) {
        if (!Level_Manager.Instance().soundStruc.playSFX) {
            return null;
        }
        AudioSource aPlay = null;
        GameObject spawnedAudio = null;
        if (Level_Manager.Instance().TempAudioPool.Count != 0) {
            foreach (AudioSource audioSource in Level_Manager.Instance().TempAudioPool) {
                if (!audioSource.isPlaying) {
                    spawnedAudio = audioSource.gameObject;
                    aPlay = audioSource;
                    break;
                }
            }
        }
        if (aPlay == null) {
            spawnedAudio = new GameObject("TempAudio");
            aPlay = spawnedAudio.AddComponent<AudioSource>();
            aPlay.minDistance = 12;
            aPlay.maxDistance = 60;
            aPlay.loop = false;
            Level_Manager.Instance().TempAudioPool.Add(aPlay);
        }
        spawnedAudio.transform.position = pos;
        aPlay.clip = clip[UnityEngine.Random.Range(0, clip.Length)];
        aPlay.Play();
        return aPlay;
    }
    #endregion
}
