/*
 * Two star states, Close and Open, with Close as default zero.
 */
using UnityEngine;

public enum StarState
{
	Close,
	Open
};
