/*
 * Holds a static event handler and a static video playback entry point.
 */
using System;
using UnityEngine;

public class Windows8Video : MonoBehaviour
{
    public static EventHandler PlayVidHandler;

    public static void PlayVideo(string videoName)
    {

    }
}
