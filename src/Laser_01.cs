/*
 * Builds a timed beam hazard. Start picks a ray direction from laserType and casts it from
 * emiterStar. It sizes an instantiated beam to reach the hit point and places a burn mark, a red
 * dot and a particle clone. It then hides them all by pushing them 1000 units along -z.
 * FixedUpdate adds up unpaused time in pauseTime and, with no button assigned, runs LaserTimer.
 * LaserTimer shows a thin warning beam half a second early, then sets laserOn. StartAnimLaser
 * widens the beam and enables its collider. After laserActionTime the visuals hide again and the
 * next firing is scheduled. A laserStopTime of zero shows the beam once and leaves it on.
 */
using UnityEngine;

public class Laser_01 : Machines {

    public enum LaserType {
        up = 0,
        right = 1,
        left = 2,
        fly = 3
    }
    public AudioClip soundAction;
    public AudioClip soundStart;
    public AudioClip soundEnd;
    public float laserStopTime;
    public float laserActionTime;
    public LaserType laserType;
    public Button_Ground_01 button;
    public GameObject particlePoint;
    public GameObject partiRedDot;
    public GameObject emiterStar;
    public Transform laserBeam;
    public Transform laserBurn;

    private bool canLaserStart = true;
    private bool laserActive = true;
    private bool isAction = true;
    private RaycastHit hit;
    private Ray ray;
    private bool laserOn = false;
    private bool stopLaser = false;
    private bool isLaserOn = false;
    private Vector3 dir;
    /// <summary>
    /// Holds the configured firing interval. StartAnimLaser copies it back into laserStopTime,
    /// which after each firing is moved on to an absolute pauseTime deadline.
    /// </summary>
    private float tempLaserTemp = 0;
    [HideInInspector]
    public GameObject tempRedDot;
    [HideInInspector]
    public GameObject clone;
    private float firingTime = 0;
    private float tempLaserActionTime;
    private float tempLaserStopTime;
    private Transform laserB;
    private Transform burn;
    /// <summary>
    /// Both flags are set true at the end of each firing and cleared inside StartAnimLaser, so that
    /// method runs once per firing.
    /// </summary>
    private bool canStarAnimLaser = true;
    private bool laserAnim = true;
    /// <summary>
    /// Lets HeadsUp run once per cycle; StartAnimLaser re-arms it.
    /// </summary>
    private bool headsUp = true;
    private Collider laserCollider;
    [HideInInspector]
    public GameObject laserGO;
    private float pauseTime;

    public override void Start() {
        base.Start();
        switch (laserType) {
            case Laser_01.LaserType.up:
                dir = -transform.up;
                break;
            case Laser_01.LaserType.right:
                dir =  -transform.right;
                break;
            case Laser_01.LaserType.left:
                dir = transform.right;
                break;
            case Laser_01.LaserType.fly:
                dir = -transform.up;
                break;
        }
        tempLaserTemp = laserStopTime;
        // If nothing is hit within 1000 units, hit keeps zero distance and point, and the beam
        // below is built 15 units long from those values.
        ray = new Ray(emiterStar.transform.position, dir);
        if (Physics.Raycast(ray, out hit, 1000)) {
            Debug.DrawLine(emiterStar.transform.position, hit.point, Color.red);
        }
        laserB = Instantiate(laserBeam, transform.position, transform.rotation) as Transform;
        laserCollider = laserB.gameObject.GetComponent<Collider>();
        laserGO = laserB.gameObject;
        switch (laserType) {
            case Laser_01.LaserType.up:
                // The beam centre sits halfway between emitter and hit point, and its y scale is
                // the hit distance plus 15. For example, a hit 40 units below puts the centre 20
                // below the emitter with a height of 55.
                setTemporaryVector(emiterStar.transform.position.x, emiterStar.transform.position.y - hit.distance/2, 10);
                laserB.transform.localPosition = temporaryVector;
                setTemporaryVector(10, hit.distance + 15, laserB.transform.localScale.z);
                laserB.transform.localScale = temporaryVector;
                // The burn mark goes 5 units below the hit point at z -1 and is parented to this
                // machine.
                setTemporaryVector(hit.point.x, hit.point.y - 5f, -1);
                burn = Instantiate(laserBurn, temporaryVector, transform.rotation) as Transform;
                burn.transform.parent = transform;
                // The red dot is the emitter position offset 1.1 up and 50 along -z.
                setTemporaryVector(emiterStar.transform.position, 0, 1.1f, -50);
                tempRedDot = (GameObject)Instantiate(partiRedDot, temporaryVector , transform.rotation);
            break;

        case Laser_01.LaserType.right:
                // Mirrors the up case along x: the beam extends toward -x, and the burn sits 4
                // units short of the hit point on that side.
                setTemporaryVector(emiterStar.transform.position.x - hit.distance/2, emiterStar.transform.position.y, 10);
                laserB.transform.localPosition = temporaryVector;
                setTemporaryVector(10, hit.distance + 15f, laserB.transform.localScale.z);
                laserB.transform.localScale = temporaryVector;
                burn = Instantiate(laserBurn, transform.position, Quaternion.Euler(0f, 0f, 270f)) as Transform;
                burn.transform.parent = transform;
                setTemporaryVector(hit.point.x - 4, hit.point.y, -1);
                burn.transform.position = temporaryVector;
                setTemporaryVector(emiterStar.transform.position, 1.1f, 0f, -50);
                tempRedDot = (GameObject)Instantiate(partiRedDot, temporaryVector, transform.rotation);
                // A quarter turn about z lays the vertically scaled beam along x.
                laserB.Rotate(Vector3.back * 90);
            break;

        case Laser_01.LaserType.left:
                setTemporaryVector(emiterStar.transform.position.x + hit.distance / 2, emiterStar.transform.position.y, 10);
                laserB.transform.localPosition = temporaryVector;
                setTemporaryVector(10, hit.distance + 15, laserB.transform.localScale.z);
                laserB.transform.localScale = temporaryVector;
                burn = Instantiate(laserBurn, transform.position, Quaternion.Euler(0f, 0f, 90f)) as Transform;
                burn.transform.parent = transform;
                setTemporaryVector(hit.point.x + 4, hit.point.y, -1);
                burn.transform.position = temporaryVector;
                setTemporaryVector(emiterStar.transform.position, 1.1f, 0f, -50);
                tempRedDot = (GameObject)Instantiate(partiRedDot, temporaryVector, transform.rotation);
                laserB.Rotate(Vector3.back * 90);
            break;
        // The fly type points down like the up type and is built the same way.
        case Laser_01.LaserType.fly:
                dir = -transform.up;
            goto case Laser_01.LaserType.up;
        }
        // Parenting to emiterStar makes the red dot follow the emitter.
        tempRedDot.transform.parent = emiterStar.transform;
        setTemporaryVector(hit.point.x,hit.point.y, -15);
        clone =(GameObject) Instantiate(particlePoint, temporaryVector, Quaternion.identity);
        if(IS_REMOVEABLE){
            Level_Manager.Instance().ListOfRemoveMachines.Add(this);
        }

        // Hiding is a shift of 1000 along -z and showing is the same shift back. Each push must be
        // matched by exactly one pull later, or the object stays 1000 units off.
        tempRedDot.transform.position -= Vector3.forward * 1000f;
        particlePoint.transform.position -= Vector3.forward * 1000f;
        laserB.transform.position -= Vector3.forward * 1000f;
        clone.transform.position -= Vector3.forward * 1000f;

    }

    void FixedUpdate() {
        if (!isPaused) {
            // Time only accumulates while unpaused; every deadline below is compared with this
            // total.
            pauseTime += Time.deltaTime;
            if (!stopLaser) { }
            // The timer drives the beam only when no button is assigned and isAction holds.
            if (button == null && isAction) {
                LaserTimer();
            }
            if (laserOn) {
                if (canStarAnimLaser && laserAnim) {
                    StartAnimLaser();
                }
                firingTime += Time.deltaTime;
                // At the end of a firing, everything hides again and the deadline moves on.
                // Example with interval 3 and firing 2: fire at 3, stop near 5, laserStopTime
                // becomes 3 + 5 = 8, so the warning shows at 7.5 and firing starts at 8.
                if (firingTime >= laserActionTime) {
                    laserAnim = true;
                    tempRedDot.transform.position -= Vector3.forward * 1000f;
                    particlePoint.transform.position -= Vector3.forward * 1000f;
                    laserB.transform.position -= Vector3.forward * 1000f;
                    clone.transform.position -= Vector3.forward * 1000f;
                    laserStopTime += pauseTime;
                    canLaserStart = true;
                    laserOn = false;
                    canStarAnimLaser = true;
                    firingTime = 0;
                }
            }
        }
    }

    /// <summary>
    /// Warning phase: brings the red dot, particlePoint and beam forward, but shrinks the beam's x
    /// scale to 2 and disables its collider, so the thin beam shows without colliding.
    /// </summary>
    void HeadsUp() {
        tempRedDot.transform.position += Vector3.forward * 1000f;
        particlePoint.transform.position += Vector3.forward * 1000f;
        laserB.transform.position += Vector3.forward * 1000f;
        setTemporaryVector(2, laserB.transform.localScale.y,laserB.transform.localScale.z);
        laserB.localScale = temporaryVector;
        laserCollider.enabled = false;
    }
    /// <summary>
    /// Enables the collider, restores full width 10 and shows the clone. It clears its own flags so
    /// it does not repeat until the firing ends.
    /// </summary>
    void StartAnimLaser() {
        laserCollider.enabled = true;
        laserAnim = false;
        headsUp = true;
        canLaserStart = false;
        laserStopTime = tempLaserTemp;
        clone.transform.position += Vector3.forward * 1000f;
        setTemporaryVector(10, laserB.transform.localScale.y, laserB.transform.localScale.z);
        laserB.localScale = temporaryVector;
        canStarAnimLaser = false;
    }

    /// <summary>
    /// While a firing is under way canLaserStart is false, so no new warning or start can begin.
    /// </summary>
    void LaserTimer() {

        if (laserActive && canLaserStart) {
            // Zero means a permanent beam.
            if (laserStopTime == 0) {
                LaserInfinity();
            } else {
                
                // From 0.5 before the deadline the warning shows once. Once headsUp is cleared,
                // the else branch sets laserOn at the deadline and keeps setting it until
                // StartAnimLaser clears canLaserStart.
                if (pauseTime >= laserStopTime- 0.5f && headsUp) {
                    HeadsUp();
                    headsUp = false;
                } else if (pauseTime >= laserStopTime) {
                    laserOn = true;
                }
            }
        }
    }

    /// <summary>
    /// Shows the clone, red dot and beam once and clears canLaserStart, so LaserTimer does nothing
    /// afterwards.
    /// </summary>
    void LaserInfinity() {
        canLaserStart = false;
        clone.transform.position += Vector3.forward * 1000f;
        tempRedDot.transform.position += Vector3.forward * 1000f;
        laserB.transform.position += Vector3.forward * 1000f;
    }

    /// <summary>
    /// Hides all four visuals and reschedules the next firing the same way as the end of a firing
    /// in FixedUpdate. It leaves laserOn and firingTime unchanged.
    /// </summary>
    void DisabledLaser() {
        tempRedDot.transform.position -= Vector3.forward * 1000f;
        particlePoint.transform.position -= Vector3.forward * 1000f;
        laserB.transform.position -= Vector3.forward * 1000f;
        clone.transform.position -= Vector3.forward * 1000f;
        laserStopTime += pauseTime;
        canLaserStart = true;
    }
}
