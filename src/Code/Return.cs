/*
 * Closes the ranking view: clears its panels through RankingControl, then hides RankingObj.
 */
using UnityEngine;

public class Return : MonoBehaviour
{
    public GameObject RankingObj;

    public void ReturnSetting()
    {
        RankingControl._instance.DesRankPlane();
        RankingObj.SetActive(false);
    }
}
