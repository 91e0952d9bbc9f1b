using UnityEngine;
using UnityEngine.UI;

public class LuMove : MonoBehaviour
{

    private Transform m_transform;
    Vector3 a;
    public int speed = 9;
	// Use this for initialization
	void Start ()
	{
	    m_transform = transform;
	    a = transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
	    if (transform.localPosition.z <= 98.00037f)
	    {
	        transform.position = a;

	    }
	        m_transform.Translate(new Vector3(0,0, -9) * Time.deltaTime * speed);
    }
}
