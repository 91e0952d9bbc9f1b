/*
 * Keeps the camera aimed at a target and, in its first seconds, shifts tagobj up or down until the
 * camera's tilt falls inside a per-chapter window. Start reads the chapter from PlayerPrefs and
 * sets the window. Update does the shifting and a short mouse-wheel zoom. LateUpdate re-aims the
 * camera after the frame's other movement.
 */
using UnityEngine;
using DG.Tweening;
public class MoveTo : MonoBehaviour
{
    public static MoveTo _instance;
    public Transform target;
    private Transform m_transform;
    public float distanceUp = 15f;
    public float distanceAway = 10f;
    public float smooth = 2f;
    public float camDepthSmooth = 5f;
    public GameObject tagobj;
    private int chapter;
    private float maxangle;
    private float minangle;
    private  float time;
    private move moves;
    public GameObject Movesb;
    private move moveb;
    private MoveTo moveto;
    void Awake()
    {
        _instance = this;
    }
    // Use this for initialization
    void Start()
    {
        moves = GetComponent<move>();
        moveto = GetComponent<MoveTo>();
        moveb = Movesb.GetComponent<move>();
        // Chapters outside 0–5 leave both bounds at 0, so any nonzero tilt counts as above the
        // window.
        chapter = PlayerPrefs.GetInt("Key_Inwhichchapter");
        m_transform = transform;
        m_transform.DOLocalMove(new Vector3(0, 0, 0), 0.001f);
        if (chapter==0)
        {
            maxangle = 14.6f;
            minangle = 14.2f;
        }else if (chapter==1)
        {
            maxangle = 14.65f;
            minangle = 14.35f;
        }else if (chapter==2)
        {
            maxangle = 16f;
            minangle = 15.6f;
        }else if (chapter==3)
        {
            maxangle = 14.9f;
            minangle = 14.75f;
        }else if (chapter==4)
        {
            maxangle = 14.7f;
            minangle = 14.4f;
        }else if (chapter==5)
        {
            maxangle = 14.0f;
            minangle = 13.7f;
        }
    }
    public void ControlMove()
    {
    }
    private float offect;
    private float offecttime;
    private float oldoffect;
    private float sub;
    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        // Correction runs only before the player begins and within 5 seconds of start. Unity
        // reports localEulerAngles.x in 0–360, so a slight upward tilt reads near 359 and takes
        // the above-window branch.
        if (PlayerMove._instance.IsBegin == false&&time<=5)
        {
            if (m_transform.localEulerAngles.x >= minangle && m_transform.localEulerAngles.x <= maxangle)
            {
            }
            else if (m_transform.localEulerAngles.x < minangle)
            {
                // Each frame below the window moves tagobj down 0.012 units, so the frame rate
                // sets the overall speed.
                tagobj.transform.localPosition = new Vector3(tagobj.transform.localPosition.x, tagobj.transform.localPosition.y - 0.012f, tagobj.transform.localPosition.z);
            }
            else if (m_transform.localEulerAngles.x > maxangle)
            {
                tagobj.transform.localPosition = new Vector3(tagobj.transform.localPosition.x, tagobj.transform.localPosition.y + 0.012f, tagobj.transform.localPosition.z);
            }
            else
            {
            }
        }
        // Wheel zoom works only between 0.1 and 2 seconds. Example: delta 1, camDepthSmooth 5 and
        // deltaTime 0.02 add 0.1 degrees. The bounds are checked before the step, so the field of
        // view can end just past 3 or 80.
        if (time>=0.1f&&time<=2)
        {
            try
            {
                if (Input.mouseScrollDelta.y < 0 && Camera.main.fieldOfView >= 3 ||
                    Input.mouseScrollDelta.y > 0 && Camera.main.fieldOfView <= 80)
                {
                    Camera.main.fieldOfView += Input.mouseScrollDelta.y * camDepthSmooth * Time.deltaTime;
                }
            }
            catch
            {
                Debug.Log("鼠标轴控制相机的远近错误");
            }
        }
	}
    private void ChangeObjY()
    {
        
        // offecttime is never reset, so after one second every call logs the tilt change since the
        // last call.
        offecttime+=Time.deltaTime;
        if (offecttime>=1)
        {
            offect = m_transform.localEulerAngles.x;
            sub = offect - oldoffect;
            oldoffect = offect;
            if (oldoffect!=0)
            {
                Debug.LogError(sub);
            }
        }
    }
    void LateUpdate()
    {
        // This runs in LateUpdate, so the look direction uses the target position already updated
        // this frame.
        m_transform.LookAt(target.position);
    }
}
