/*
 * Handles trigger contacts on an obstacle or gem object. A MissCollider contact schedules its
 * removal after one second. A Player contact switches the collider off so it cannot count twice,
 * then either adds a saved gem or takes health. It also signals the left or right side, chosen by
 * the ball's local x.
 */
using UnityEngine;
/// <summary>
/// 障碍物和钻石预制体上：小球撞到障碍物扣血，吃到钻石加一个钻石
/// </summary>
public class ZhuangaiwuAndDiamond : MonoBehaviour
{
    public bool IsDiamond;
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("MissCollider"))
        {
            Destroy(this.gameObject, 1);
        }
        if (!other.gameObject.CompareTag("Player")) return;
        this.gameObject.GetComponent<Collider>().enabled = false;
        // The side is left only when x is below zero, so exactly 0 counts as right.
        bool left = PlayerMove._instance.transform.localPosition.x < 0;
        if (IsDiamond)
        {
            TheScoreHp._instance.CollidrDiamonds++;
            TheTilizuanshi.zuanshi++;
            TheTilizuanshi._instance.SaveNum();
            if (left) TheScoreHp._instance.LeftAddTODiamondscontrol();
            else TheScoreHp._instance.RightAddTODiamondscontrol();
            this.gameObject.SetActive(false);
        }
        else
        {
            TheScoreHp._instance.SubHpValue();
            if (left) TheScoreHp._instance.LeftSubTOEnemyscontrol();
            else TheScoreHp._instance.RightSubTOEnemyscontrol();
        }
        // Both cases are destroyed one second later; a collected gem is already hidden.
        Destroy(this.gameObject, 1);
    }
}
