/*
 * Moves this object along its local -z axis, adds 0.02 to speed after each accumulated second of
 * play, and logs a message when it enters a trigger named Road.
 */
using UnityEngine;
using UnityEngine.UI;

public class LuMove2 : MonoBehaviour
{

    private Transform m_transform;
    public GameObject B;
    private Vector3 a;
    private float times;
    public float speed = 2;
	// Use this for initialization
	void Start () {
        m_transform = transform;

    }

    // Update is called once per frame
	void Update ()
	{
	    times += Time.deltaTime;
	    if (times >= 1)
	    {
	        times = 0;
	        speed += 0.02f;
	    }
		
	    if (transform.localPosition.z <= 406.7f)
	    {
	        // At local z 406.7 or below, the object jumps 397.5 world units forward in z, so the
	        // scrolling loops.
	        transform.position = new Vector3(transform.position.x, transform.position.y,transform.position.z+397.5f);

	    }
	        m_transform.Translate(new Vector3(0, 0, -1) * Time.deltaTime * speed);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Road")
        {
            Debug.Log("pengzhuang");
        }
    }
}
