/*
 * Puts the Kuang marker on the ball whose index PlayerPrefs "Key_TheBallNum" holds, on the first
 * Update and on each later SelectKuangControl call.
 */
using UnityEngine;
/// <summary>
/// 选球界面：把选中框放在当前选的小球上
/// </summary>
public class SelectBall : MonoBehaviour
{
    public static SelectBall _instance;
    //选中框
    public GameObject Kuang;
    //Ball1..Ball13
    public GameObject[] Balls;
    //界面打开后的帧数
    [HideInInspector]
    public int k;
    void Awake()
    {
        _instance = this;
    }
    void Update()
    {
        k++;
        if (k == 1)
        {
            SelectKuangControl();
        }
    }
    public void SelectKuangControl()
    {
        // The stored index must lie within Balls, or the lookup throws.
        Kuang.transform.position = Balls[PlayerPrefs.GetInt("Key_TheBallNum")].transform.position;
    }
}
