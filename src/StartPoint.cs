using UnityEngine;

/// <summary>
/// Punkt startowy legend. :)
/// </summary>
public class StartPoint : Machines
{
}
