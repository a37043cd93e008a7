using UnityEngine;

// axis types 
// for valid function axis it's return axis value 
// in which direction and what type of button it's execute, horizontal or vertical

public enum whatAxis
{
	horizontal,
	vertical
}
