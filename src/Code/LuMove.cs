using UnityEngine;
using UnityEngine.UI;

public class LuMove : MonoBehaviour
{

    private Transform m_transform;
    Vector3 startPos;
    public int speed = 9;
	// Use this for initialization
	void Start ()
	{
	    m_transform = transform;
	    startPos = transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
	    // Local z is tested, but the reset restores the world position saved in Start, so the
	    // object loops.
	    if (transform.localPosition.z <= 98.00037f)
	    {
	        transform.position = startPos;

	    }
	        m_transform.Translate(new Vector3(0,0, -9) * Time.deltaTime * speed);
    }
}
