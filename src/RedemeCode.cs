using UnityEngine;

public partial class RedemeCode : MonoBehaviour
{
  public UIButton redemeButton;

  public UILabel redemeButtonLabel;

  public UIInput redemeInput;

  /// <summary>
  /// Presumably set while a redemption is in progress; nothing here sets it.
  /// </summary>
  public bool redemeNow;
}
