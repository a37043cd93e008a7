/*
 * Spawns a restriction beam from an emitter, stretched to the first surface a ray hits, and marks
 * which kind of zombie it bans. Start derives the ray direction from type, then sizes and turns
 * the beam instance. It then sets one flag on the beam's RestrictionBeam component and starts the
 * idle sound loop.
 */
using UnityEngine;

/// <summary>
/// Strefa zakazu. Punkt startowy promienia.
/// </summary>
public class RestrictionZone : Machines
{
	public Type type; //!< typ strefy
	public RestrictionType restrictionType; //!< typ zakazu (Zasada "BAN BAN BAN!")

	public enum Type
	{
		up,
		right,
		left
	}

	public enum RestrictionType
	{
		runner,
		crawler,
		gas,
		sleep
	}

	public GameObject emiter; //!< nadajnik
	public Transform Beam; //!< promien

	RaycastHit hit;
	Ray ray;
	Transform beam;
	Vector3 dir;

	public AudioClip soundIdle; //! dzwiek

	public override void Start()
	{
		base.Start();

		switch(type) {
			case Type.up:
			dir = -transform.up;
			break;

			case Type.right:
			dir = -transform.right;
			break;

			case Type.left:
			dir = transform.right;
			break;
		}

		beam = Instantiate(Beam, transform.position, transform.rotation) as Transform;
		ray = new Ray(emiter.transform.position, dir);
		
		// The ray reaches at most 1000 units; the drawn line is only a debug visual.
		if(Physics.Raycast(ray, out hit, 1000)) {
			Debug.DrawLine(emiter.transform.position, hit.point, Color.red);
		}
		beam.transform.localPosition = new Vector3(emiter.transform.position.x,
		                                           emiter.transform.position.y - hit.distance / 2,
		                                           10);
		beam.transform.localScale = new Vector3(10, hit.distance + 15, beam.transform.localScale.z);

		// The beam is centred halfway between the emitter and the hit point on world axes and
		// lengthened by 15. Example: a hit 100 units away on an up zone puts the centre 50 below
		// the emitter with a y scale of 115. Sideways beams are then rotated 270 or 90 degrees
		// about the back axis.
		switch(type) {
			case Type.up:
				setTemporaryVector(emiter.transform.position.x, 
				                   emiter.transform.position.y - hit.distance / 2, 10);
				beam.transform.localPosition = temporaryVector;
				setTemporaryVector(10, hit.distance + 15, beam.transform.localScale.z);
				beam.transform.localScale = temporaryVector;
			break;

			case Type.right:
				setTemporaryVector(emiter.transform.position.x - hit.distance / 2,
				                   emiter.transform.position.y, 10);
				beam.transform.localPosition = temporaryVector;
				setTemporaryVector(10, hit.distance + 15, beam.transform.localScale.z);
				beam.transform.localScale = temporaryVector;
				beam.Rotate(Vector3.back * 270);
			break;

			case Type.left:
				setTemporaryVector(emiter.transform.position.x + hit.distance / 2,
				                   emiter.transform.position.y, 10);
				beam.transform.localPosition = temporaryVector;
				setTemporaryVector(10, hit.distance + 15, beam.transform.localScale.z);
				beam.transform.localScale = temporaryVector;
				beam.Rotate(Vector3.back * 90);
			break;
		}

		// Only one flag is set; the others keep the prefab's values.
		switch(restrictionType) {
			case RestrictionType.runner:
			beam.GetComponent<RestrictionBeam>().isRunner = true;
			break;

			case RestrictionType.crawler:
			beam.GetComponent<RestrictionBeam>().isCrawler = true;
			break;

			case RestrictionType.gas:
			beam.GetComponent<RestrictionBeam>().isGas = true;
			break;

			case RestrictionType.sleep:
			beam.GetComponent<RestrictionBeam>().isSleep = true;
			break;
		}

		PlayClip(soundIdle, true, true);
	} // Start
}
