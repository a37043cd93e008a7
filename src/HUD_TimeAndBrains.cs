/*
 * Displays the level timer and the brain count. Awake moves six label objects to fixed local
 * positions, caches four UILabels and finds the TimerCS on the object named "Level_Manager". Start
 * writes the level's brain total and a zero count. InvokeRepeating then calls CusUpdate at once
 * and every second after to copy minutes and seconds from the timer.
 */
using UnityEngine;


public class HUD_TimeAndBrains : MonoBehaviour
{

    public GameObject timerMin;
    public GameObject timerSec;
    public GameObject brainCollected;
    public GameObject brainTotal;
    public GameObject timeComma;
    public GameObject brainSlash;
    private UILabel l_timerMin;
    private UILabel l_timerSec;
    private UILabel l_brainCollected;
    private UILabel l_brainTotal;

    void Awake()
    {
        timerMin.transform.localPosition = new Vector3(0.1282806f, 0.02f, 2f);
        timerSec.transform.localPosition = new Vector3(0.17f, 0.02f, 2f);
        timeComma.transform.localPosition = new Vector3(0.1551514f, 0.02528381f, 2f);
        brainCollected.transform.localPosition = new Vector3(-0.7025298f, 0.009521483f, 0f);
        brainTotal.transform.localPosition = new Vector3(-0.6456299f, 0.009521483f, 0f);
        brainSlash.transform.localPosition = new Vector3(-0.6735992f, 0.009521483f, 0f);

        l_timerMin = timerMin.GetComponent<UILabel>();
        l_timerSec = timerSec.GetComponent<UILabel>();
        l_brainCollected = brainCollected.GetComponent<UILabel>();
        l_brainTotal = brainTotal.GetComponent<UILabel>();
        // GameObject.Find only finds an active object named exactly "Level_Manager"; if none is
        // found, or it has no TimerCS, CusUpdate fails.
        timerScript = GameObject.Find("Level_Manager").GetComponent<TimerCS>();
    }

    private TimerCS timerScript;
    private int startBrain;

    void Start()
    {
        l_brainTotal.text = Level_Manager.Instance().brainsOnLevel.ToString();
        l_brainCollected.text = "0";
        // A 0 s delay and a 1 s repeat mean the timer labels update immediately and then once per
        // second, not every frame.
        InvokeRepeating("CusUpdate", 0, 1);
    }

    public void UpdateBrainPoints()
    {
        // The count is kept here and starts at 0; three calls show "3". It is not read back from
        // Level_Manager.
        startBrain++;
        l_brainCollected.text = startBrain.ToString();
    }

    void CusUpdate()
    {
        l_timerMin.text = timerScript.Min.ToString();
        // SecS is already a string and is shown as it is, while Min is converted with ToString.
        l_timerSec.text = timerScript.SecS;
    }


}
