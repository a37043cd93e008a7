/*
 * Declares a Machines subclass that adds no members of its own.
 */
using UnityEngine;

public class DoorTop_01 : Machines {
}
