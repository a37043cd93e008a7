/*
 * Five colour choices, with red as the enum's default value.
 */
using UnityEngine;

public enum whatColor
{
	red,	//0
	green,//1
	pink,	//2
	yellow, //3
	blue //4

}
