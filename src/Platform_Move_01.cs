/*
 * Moves the platform back and forth along one axis between two marker objects, pausing at each end
 * before reversing, and carries zombies that land on it. Start turns the axis and start direction
 * into a unit vector, caches the markers' coordinates as limits and starts the looping sound.
 * Update then moves, clamps and waits using the shared dir and platformTimer.
 */
using UnityEngine;

/// <summary>
/// Ruchoma platforma.
/// </summary>
public class Platform_Move_01 : Machines 
{
	public startDirection startDirection; //!< kierunek startowy
	public whatAxis whatAxis; //!< kierunek ruchu
	public float movingSpeed = 50.0f; //!< predkosc ruchu
	public GameObject left_GO; //!< punkt zwrotny lewo/gora
	public GameObject right_GO; //!< punkt zwrotny prawo/dol

 	Transform myTransform; //!< transform obiektu
    float left_GO_POS_X; //!< punkt zwrotny lewo
    float right_GO_POS_X; //!< punkt zwrotny prawo
    float left_GO_POS_Y; //!< punkt zwrotny dol
    float right_GO_POS_Y; //!< punkt zwrotny gora

    int direction; //!< aktualny kierunek
    bool isVer; //!< czy ruch pionowy/poziomy
 	public Vector3 dir; //!< wektor kierunku
	public AudioClip soundMoveIdle; //! dzwiek platformy
	public float stopTime = 1.0f; //! czas zatrzymania przy krawedziach
	public float platformTimer; //! licznik zatrzymania przy krawedziach

	public override void Start ()
	{
		base.Start();
	
		switch (whatAxis) {
			case whatAxis.horizontal:
			isVer = false;
			break;

			case whatAxis.vertical:
			isVer = true;
			break;
		}

		switch (startDirection) {
			case startDirection.left:
			if(!isVer) {
				dir = -Vector3.right;
			} else {
				dir = -Vector3.up;
			}
			break;

			case startDirection.right:
			if(!isVer) {
				dir = Vector3.right;
			} else {
				dir = Vector3.up;
			}
			break;
		}

		// Limits are read once, so moving the markers later has no effect; on the vertical axis
		// right_GO supplies the lower limit and left_GO the upper.
		left_GO_POS_X = left_GO.transform.position.x;
		right_GO_POS_X = right_GO.transform.position.x;
		left_GO_POS_Y = right_GO.transform.position.y;
		right_GO_POS_Y = left_GO.transform.position.y;
		myTransform = transform;
		PlayClip(soundMoveIdle, true, true);
		platformTimer = stopTime;
	}

	void Update ()
	{
		if(isPaused)
			return;

		if(!isVer) {
			if(myTransform.position.x <= left_GO_POS_X ||
			   myTransform.position.x >= right_GO_POS_X) {
				// At or past a limit the platform is clamped back to it and holds still while
				// platformTimer counts down from stopTime. Once the timer drops below zero, dir
				// flips and movement resumes in the same frame; with stopTime 1 the pause lasts
				// about one second.
				if(platformTimer >= 0) {
					if(myTransform.position.x < left_GO_POS_X) {
						setTemporaryVector(left_GO_POS_X,
						                   myTransform.position.y, myTransform.position.z);
						myTransform.position = temporaryVector;
					}
					if(myTransform.position.x > right_GO_POS_X) {
						setTemporaryVector(right_GO_POS_X, 
						                   myTransform.position.y, myTransform.position.z);
						myTransform.position = temporaryVector;
					}
					platformTimer -= Time.deltaTime;
					return;
				} else {
					if(dir == Vector3.right) {
						dir = -Vector3.right;
					} else {
						dir = Vector3.right;
					}
				}
			}
			// The timer is refilled only once the platform is more than 1 unit inside both limits,
			// so it stays negative while leaving an end.
			if(myTransform.position.x > left_GO_POS_X + 1) {
				if(myTransform.position.x < right_GO_POS_X - 1) {
					platformTimer = stopTime;
				}
			}
		} else {
			if(myTransform.position.y <= left_GO_POS_Y ||
			   myTransform.position.y >= right_GO_POS_Y) {

				if(platformTimer >= 0) {
					if(myTransform.position.y < left_GO_POS_Y) {
						setTemporaryVector(myTransform.position.x, left_GO_POS_Y,
						                   myTransform.position.z);
						myTransform.position = temporaryVector;
					}
					if(myTransform.position.y > right_GO_POS_Y) {
						setTemporaryVector(myTransform.position.x, right_GO_POS_Y, 
						                   myTransform.position.z);
						myTransform.position = temporaryVector;
					}
					platformTimer -= Time.deltaTime;
					return;
				} else {
					if(dir == Vector3.up) {
						dir = -Vector3.up;
					} else {
						dir = Vector3.up;
					}
				}
			}
			// Unlike the horizontal case, there is no 1-unit margin here.
			if(myTransform.position.y > left_GO_POS_Y) {
				if(myTransform.position.y < right_GO_POS_Y) {
					platformTimer = stopTime;
				}
			}
		}
		// Translate uses the platform's local axes by default while the limits are world x and y,
		// so the two agree only for an unrotated platform.
		myTransform.Translate(dir * movingSpeed * Time.deltaTime);
	}

	void OnCollisionEnter(Collision collision)
	{
		if(collision.transform.CompareTag("Zombie")) {
			// Only a first contact whose normal has y at or below -0.9 parents the zombie, which
			// then moves along with each Translate.
			if(collision.contacts[0].normal.y <= -0.9f) {
				collision.transform.parent = transform;
	        }	 
		}
	} // OnCollisionEnter

	void OnCollisionExit(Collision collision)
	{
		if(collision.transform.CompareTag("Zombie")) {
			// Any zombie leaving is unparented, even one that was never attached here.
			collision.transform.parent = null;
		}
	} // OnCollisionExit
}
