/*
 * Sets up a fixed beam. Start picks a ray direction from type, instantiates the beam prefab and
 * gives its MutatorBeam the type. It casts a ray from emiter up to 1000 units, then stretches the
 * beam from the emitter to the hit point and places an on-floor marker there. Last, it sets the
 * one MutatorBeam flag matching mutatorType.
 */
using UnityEngine;

public class Mutator : Machines {

    public enum MutatorType {
        runner = 0,
        crawler = 1,
        gas = 2,
        sleep = 3
    }

    public enum Type {
        up = 0,
        right = 1,
        left = 2
    }

    public Type type;
    private Vector3 dir;
    public MutatorType mutatorType;
    public GameObject emiter;
    public Transform mutatorBeam;
    public Transform onFloorPrefab;
    private RaycastHit hit;
    private Ray ray;
    private Transform beam;
    private Transform onFloor;

    public override void Start() {

        switch (type) {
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
            // The beam prefab must carry a MutatorBeam component; it is fetched again for each
            // flag set below.
            beam = Instantiate(mutatorBeam, transform.position, transform.rotation) as Transform;
            beam.GetComponent<MutatorBeam>().myType = type;
            ray = new Ray(emiter.transform.position, dir);
            // If nothing is hit, hit keeps zero distance and point, and the placement below uses
            // those values.
            if (Physics.Raycast(ray, out hit, 1000)) {
                Debug.DrawLine(emiter.transform.position, hit.point, Color.red);
         }
        #region Non Activated Setup
        // Vertical defaults; each Type case below overwrites both position and scale.
        beam.transform.localPosition = new Vector3(emiter.transform.position.x, emiter.transform.position.y - hit.distance/2,10);
        beam.transform.localScale = new Vector3(10, hit.distance + 15, beam.transform.localScale.z);
        switch (type) {
            case Type.up:
                // Centre halfway to the hit point, length equal to the hit distance plus 15. A hit
                // 30 below gives a centre 15 below the emitter and a y scale of 45. The floor
                // marker sits 5 below the hit at z -1.
                setTemporaryVector(emiter.transform.position.x, emiter.transform.position.y - hit.distance / 2, 10);
                beam.transform.localPosition = temporaryVector;
                setTemporaryVector(10, hit.distance + 15, beam.transform.localScale.z);
                beam.transform.localScale = temporaryVector;
                onFloor = Instantiate(onFloorPrefab, transform.position , Quaternion.Euler(0f,0f,0f))as Transform;
                onFloor.transform.parent = this.transform;
                setTemporaryVector(hit.point.x, hit.point.y - 5f ,-1);
                onFloor.transform.position = temporaryVector;
                break;

            case Type.right:
                setTemporaryVector(emiter.transform.position.x - hit.distance/2, emiter.transform.position.y, 10);
                beam.transform.localPosition = temporaryVector;
                setTemporaryVector(10, hit.distance + 15, beam.transform.localScale.z);
                beam.transform.localScale = temporaryVector;
                onFloor = Instantiate(onFloorPrefab, transform.position, Quaternion.Euler(0f, 0f, 270f)) as Transform;
                onFloor.transform.parent = this.transform;
                setTemporaryVector(hit.point.x - 4, hit.point.y, -1);
                onFloor.transform.position = temporaryVector;
                // The right case turns the beam 270 degrees about -z and the left case 90, so it
                // lies along x. The marker sits 4 units short of the hit point on the beam's side.
                beam.Rotate(Vector3.back * 270);
                break;

            case Type.left:
                setTemporaryVector(emiter.transform.position.x + hit.distance / 2, emiter.transform.position.y, 10);
                beam.transform.localPosition = temporaryVector;
                setTemporaryVector(10, hit.distance + 15, beam.transform.localScale.z);
                beam.transform.localScale = temporaryVector;
                onFloor = Instantiate(onFloorPrefab, transform.position, Quaternion.Euler(0f, 0f, 90f)) as Transform;
                onFloor.transform.parent = this.transform;
                setTemporaryVector(hit.point.x + 4, hit.point.y, -1);
                onFloor.transform.position = temporaryVector;
                beam.Rotate(Vector3.back * 90);
                break;
            }
        #endregion

        // Exactly one flag is set, matching mutatorType.
        switch (mutatorType) {
            case MutatorType.runner:
                beam.GetComponent<MutatorBeam>().isRunner = true;
            break;
            case MutatorType.crawler:
                beam.GetComponent<MutatorBeam>().isCrawler = true;
            break;
            case MutatorType.gas:
                beam.GetComponent<MutatorBeam>().isGas = true;
            break;
            case MutatorType.sleep:
                beam.GetComponent<MutatorBeam>().isSleep = true;
            break;
        }
    }

}
