/*
 * Offers a code-redemption button only for store 2, Polish language and no earlier redemption. The
 * first button press opens the input; the next press accepts an eight-character entry contained in
 * a stored code, grants 100 skulls and hides the controls.
 */
using UnityEngine;

public partial class RedemeCode : MonoBehaviour {
    public UIButton redemeButton;
    public UILabel redemeButtonLabel;
    public UIInput redemeInput;
	public bool redemeNow;
    string code;
    string[] codes= {"<CODE_1>","<CODE_2>"};
        
	void Start () {
	    if((PlayerPrefs.GetInt("currActiveStore") == 2)  && Localization.instance.currentLanguage == "Polish" && (PlayerPrefs.GetInt("redemeCodeTrue") == 0))
        {
            redemeButton.gameObject.SetActive(true);
        }
	}
	
    void redemeCode()
    {
		// Until the input is opened, a press only opens it; both hide methods reset this flag.
		if (!redemeNow){
			redemeButtonLabel.text = "AKTYWUJ";
			redemeInput.gameObject.SetActive(true);
			redemeInput.selected  = redemeNow= true;
		}else if((code = redemeInput.label.text).Length == 8){
			for(int i=0;i<codes.Length;i++){
				if(codes[i].Contains(code)){
                    print(code + "dziala");
                    // Saving this flag keeps Start from showing the button again.
                    PlayerPrefs.SetInt("redemeCodeTrue", 1);
                    Game_Manager.AddSkulls(100);
                    MM_Manager.Instance().InfoPanel();
                    MM_Manager.Instance().PlayPartiAddSkull();
                    hideRedemeCode();
                    break;
				}    
			}
		}
    }
	public void hideRedemeCode()
	{
		redemeButton.gameObject.SetActive(false);
		redemeInput.gameObject.SetActive(false);
		redemeNow = false;
	}
	
	public void cancelRedeme()
	{
		redemeButtonLabel.text = "WPROWADŹ\nKOD";
		redemeInput.gameObject.SetActive(false);
		redemeNow = false;
	}
}
