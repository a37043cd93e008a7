using UnityEngine;

public class animRotate : MonoBehaviour {

	Transform myTransform;
    public bool isRandomRotateSpeed;
	public float speed = 45.0f;
	// Use this for initialization
	void Start () {
	
		myTransform = transform;
        if(isRandomRotateSpeed)
        {
            // Random.Range is called with ints here, so the speed is a whole number from 30 to
            // 299.
            speed = Random.Range(30,300);
        }
	}
	// Update is called once per frame
	void Update () {
		myTransform.Rotate(Vector3.forward * Time.deltaTime*speed);
	}
}
