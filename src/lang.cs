using UnityEngine;

public enum lang 
{
	/// <summary>
	/// Values start at zero and count up in order, so their order is fixed.
	/// </summary>
	eng = 0,	// "English"
	pol,		// "Polski"
	spa,		// "Español"
	fra,		// "Français"
	ita,		// "Italiano"
	de,			// "Deutsch"
	bra,		// "Português"
	ru,			// "Русский"
	jap,		// "日本語"
	chin		// "简体中文"
}
