/*
 * Seven button kinds: four setters, an exit button and two arrows.
 */
using UnityEngine;


public enum WhatButton 
{
	setRunner,
	
	setCrawler,
	
	setGas,
	
	setSleep,
	
	buttonExit,
	
	buttonRightArrow,
	
	buttonLeftArrow
}
