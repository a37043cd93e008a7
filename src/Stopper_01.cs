/*
 * Spawns a stopper beam from an emitter to the first surface a ray hits and places a freeze effect
 * at that surface. Start picks the ray direction from type and tells the beam instance its type
 * through StoperBeam.myParentType. Then, per type, it centres and stretches the beam, rotates
 * sideways beams and positions the freeze effect.
 */
using UnityEngine;

/// <summary>
/// Przerwa czasowa. Podstawowy promien.
/// </summary>
public class Stopper_01 : Machines
{
	public Type type; //!< typ przerwy

	public enum Type
	{
		up,
		right,
		left
	}

	Vector3 dir;

	public GameObject emiter; //!< nadajnik
	public Transform stoperBeam; //!< promien
	public Transform freez; //!< efekt zamarzania

	RaycastHit hit; //!< hit
	Ray ray; //!< promien
	Transform beam; //!< instancja do promienia
	Transform freezFloor; //!< instancja do FXa

	public override void Start()
	{
		switch (type) {
			case Type.up:
				emiter.transform.localPosition = temporaryVector;
			dir = -transform.up;
			break;

			case Type.right:
			dir = -transform.right;
			break;

			case Type.left:
			dir = transform.right;
			break;
		}

		beam = Instantiate(stoperBeam, transform.position, transform.rotation) as Transform;
		beam.GetComponent<StoperBeam>().myParentType = type;
		ray = new Ray(emiter.transform.position, dir);
		
		if(Physics.Raycast(ray, out hit, 1000)) {
			Debug.DrawLine(emiter.transform.position, hit.point, Color.red);
		}

		// The beam is centred halfway to the hit point and lengthened by 15. Example: up type with
		// a hit 80 units away gives a centre 40 below the emitter, a y scale of 95 and a freeze
		// effect at (hit.x, hit.y - 5, -1).
		switch (type) {
			case Type.up:
				setTemporaryVector(emiter.transform.position.x,
				                   emiter.transform.position.y - hit.distance / 2, 10);
				beam.transform.localPosition = temporaryVector;
				setTemporaryVector(10, hit.distance + 15, beam.transform.localScale.z);
				beam.transform.localScale = temporaryVector;
				freezFloor = Instantiate(freez, transform.position,
				                         Quaternion.Euler(0, 0, 0)) as Transform;
				// Parenting makes the freeze effect follow the stopper and be destroyed with it;
				// its position is then set in world space.
				freezFloor.transform.parent = transform;
				setTemporaryVector(hit.point.x, hit.point.y - 5, -1);
				freezFloor.transform.position = temporaryVector;
			break;

			case Type.right:
				setTemporaryVector(emiter.transform.position.x - hit.distance / 2,
				                   emiter.transform.position.y, 10);
				beam.transform.localPosition = temporaryVector;
				setTemporaryVector(10, hit.distance + 15, beam.transform.localScale.z);
				beam.transform.localScale = temporaryVector;
				// Sideways freeze effects are turned 270 or 90 degrees about z and set 4 units
				// back from the hit point along x.
				freezFloor = Instantiate(freez, transform.position,
				                         Quaternion.Euler(0, 0, 270)) as Transform;
				freezFloor.transform.parent = transform;
	    		setTemporaryVector(hit.point.x - 4, hit.point.y, -1);
				freezFloor.transform.position = temporaryVector;
				beam.Rotate(Vector3.back * 270);
			break;

			case Type.left:
				setTemporaryVector(emiter.transform.position.x + hit.distance / 2,
				                   emiter.transform.position.y, 10);
				beam.transform.localPosition = temporaryVector;
				setTemporaryVector(10, hit.distance + 15, beam.transform.localScale.z);
				beam.transform.localScale = temporaryVector;
				freezFloor = Instantiate(freez, transform.position,
				                         Quaternion.Euler(0, 0, 90)) as Transform;
				freezFloor.transform.parent = transform;
		    	setTemporaryVector(hit.point.x + 4, hit.point.y, -1);
				freezFloor.transform.position = temporaryVector;
				beam.Rotate(Vector3.back * 90);
			break;
		}
	} // Start
}
