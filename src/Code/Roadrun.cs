/*
 * Scrolls a road piece along local -z at a speed chosen from the Key_TheMusicImages pref, moving
 * only while IsrunRoad is true and PlayerMove reports IsBegin. When local z reaches 40.83 or less,
 * it jumps forward 65.88 world units so the road loops.
 */
using UnityEngine;

public class Roadrun : MonoBehaviour
{
    public static Roadrun _instance;
    private Transform m_transform;
    Vector3 a;
    float times;
    [HideInInspector]
    public float speed = 2;
    int zhangjienandu;
    [HideInInspector]
    public bool IsrunRoad = true;
	// Use this for initialization
    void Awake()
    {
        _instance = this;
    }
	void Start ()
	{
	    IsrunRoad = true;
            zhangjienandu = PlayerPrefs.GetInt("Key_TheMusicImages");
            m_transform = transform;
            // Pref values map 0 to 2.4, 1 to 3.0, 2 to 3.5, and 3 or any other value to 3.9; a
            // missing key reads as 0 and gives 2.4, replacing the field default of 2.
            if (zhangjienandu == 0)
            {
                speed = 2.4f;
            }
            else if (zhangjienandu == 1)
            {
                speed = 3.0f;
            }
            else if (zhangjienandu == 2)
            {

                speed = 3.5f;
            }
            else if (zhangjienandu == 3)
            {

                speed = 3.9f;
            }
            else
            {

                speed = 3.9f;
            }

  
 
    }
	
	// Update is called once per frame
	void Update () {
	    if (IsrunRoad)
	    {
	        if (PlayerMove._instance.IsBegin)
	        {
	            if (m_transform.localPosition.z <= 40.83f)
	            {
	                m_transform.position = new Vector3(m_transform.position.x, m_transform.position.y, m_transform.position.z + 65.88f);
	            }
	            m_transform.Translate(new Vector3(0, 0, -1.0f) * Time.deltaTime * speed);
	        }
	    }
    }
}
