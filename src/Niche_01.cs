/*
 * Adds nothing of its own; all behaviour comes from Machines.
 */
using UnityEngine;

public class Niche_01 : Machines {
}
