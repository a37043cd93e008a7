using UnityEngine;
//skrypt kozystajacy z kolizji
//wlaczajacy MenuPanel jezeli wejdziemy w jego trigger

public class MenuCheckPanel : MonoBehaviour {
	/// <summary>
	/// Only objects tagged menuPanel that have a UIButtonMessage are clickable, and only while
	/// inside this trigger.
	/// </summary>
	void OnTriggerEnter(Collider other){
        if(other.CompareTag ("menuPanel") && other.GetComponent<UIButtonMessage>())
		    other.GetComponent<UIButtonMessage>().enabled = true; //bierzemy go
	}
	void OnTriggerExit(Collider other)
	{
        if (other.CompareTag("menuPanel") && other.GetComponent<UIButtonMessage>())
            other.GetComponent<UIButtonMessage>().enabled = false;
	}
}
