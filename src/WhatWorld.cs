/*
 * Four world versions, ver1 through ver4, valued zero to three.
 */
using UnityEngine;

public enum WhatWorld
{
	ver1, 
	ver2, 
	ver3, 
	ver4
};
