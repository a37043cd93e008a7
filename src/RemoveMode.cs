/*
 * While remove mode is on, pulses the sprite colour of every machine in Level_Manager's remove
 * list between opaque and half-transparent white. enterRemoveMode and exitRemoveMode switch the
 * shared Level_Manager and HUD flags, and exit puts every listed machine back to full opacity.
 */
using UnityEngine;

public class RemoveMode : MonoBehaviour {
    public float alpha;

    private float speed = 3.0f;
    private bool fade = true;
    private Color myColor;
    private Color aC = new Color(1.0f, 1.0f, 1.0f, 0.5f);
    private Color bC = new Color(1.0f, 1.0f, 1.0f, 1.0f);
    private Material machRend;

	
	// Update is called once per frame
	void Update () {
	    if (Level_Manager.Instance().isRemoveMode)
	    {
            // Alpha moves by 3 per second, so a sweep from 0 to 1 takes about a third of a second.
            // At either end the direction flips, and the opposite branch then runs in the same
            // frame, so an end value is never held for a whole frame.
            if (fade)
            {
                alpha += Time.deltaTime * speed;
                if (alpha > 1.0f)
                {
                    alpha = 1.0f;
                    fade = false;
                }
            }

            if (!fade)
            {
                alpha -= Time.deltaTime * speed;
                if (alpha < 0.0f)
                {
                    alpha = 0.0f;
                    fade = true;
                }
            }

            // Alpha 0 gives opaque white (bC) and alpha 1 gives half-transparent white (aC); at
            // alpha 0.5 the resulting colour's alpha is 0.75.
            myColor = Color.Lerp(bC, aC, alpha);
            for (int i = 0; i < Level_Manager.Instance().ListOfRemoveMachines.Count; i++)
            {
                Machines tempMachine = Level_Manager.Instance().ListOfRemoveMachines[i];
                if (tempMachine.spriteRenderer)
                {
                    tempMachine.spriteRenderer.color = myColor;
                }
            }
	    }
	}

    public void enterRemoveMode()
    {
        // Remove mode opens only from strategic mode and only if it is not already open.
        if (Level_Manager.Instance().isStrategicMode && !Level_Manager.Instance().isRemoveMode)
        { 
            InGameHUD.Instance().isRemoveMenuOpen = true;
            Level_Manager.Instance().isRemoveMode = true;
        }
    }

    public void exitRemoveMode()
    {
        // Colours are reset before the flag check, so even a call made outside strategic mode
        // leaves every listed machine opaque.
        for (int i = 0; i < Level_Manager.Instance().ListOfRemoveMachines.Count; i++)
        {
            Machines tempMachine = Level_Manager.Instance().ListOfRemoveMachines[i];
            if (tempMachine.spriteRenderer)
            {
                tempMachine.spriteRenderer.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            }
        }

        if (Level_Manager.Instance().isStrategicMode && Level_Manager.Instance().isRemoveMode)
        {
            InGameHUD.Instance().isRemoveMenuOpen = false;
            Level_Manager.Instance().isRemoveMode = false;
        }
    }

}
