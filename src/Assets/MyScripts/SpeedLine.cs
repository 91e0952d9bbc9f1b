using UnityEngine;

public class SpeedLine : MonoBehaviour 
{
	public GameObject[] speedline;

	public Animator[] anim;

	/// <summary>
	/// Assigned in Start, so it is null until some instance's Start has run, and the last instance
	/// to start wins.
	/// </summary>
	public static SpeedLine _instance;

	float times;

	// Use this for initialization
	void Start () 
	{
		_instance = this;
	}

	public void ShowOneSpeedLIne()
	{
		speedline[0].SetActive(true);
		anim[0].SetBool("Show",true);
	}

	public void ShowtwoSpeedLine()
	{
		// speedline[1] serves only as a template; each call spawns a clone under this object that
		// removes itself after 0.3 seconds.
		var line = Instantiate(speedline[1],speedline[1].transform.position,Quaternion.identity);
		line.transform.SetParent(transform);
		line.transform.localPosition = new Vector3(252f,-594f,0);
		line.transform.localScale = new Vector3(1f,1f,1f);
		line.SetActive(true);
		Destroy(line,0.3f);
	}

	void ShowSpeedLiane()
	{
		speedline[1].SetActive(false);
	}

	public void HideSpeedLine()
	{
		// anim is indexed by speedline's length, so anim needs at least as many entries.
		for(int i = 0;i<speedline.Length;i++)
		{
			anim[i].SetBool("Hide",true);
			speedline[i].SetActive(false);
		}
	}
}
