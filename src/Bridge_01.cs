/*
 * Declares a subclass of Machines that adds nothing, so all its behaviour is inherited.
 */
using UnityEngine;

public class Bridge_01 : Machines {
	
}
