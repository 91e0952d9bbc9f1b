/*
 * Shows the loading overlay for the first two seconds of the scene, and keeps IsTouch false until
 * the overlay is hidden again.
 */
using System.Collections;
using UnityEngine;
/// <summary>
/// 场景加载时显示加载画面，加载完成后才能点击
/// </summary>
public class LoadingControl : MonoBehaviour
{
    public static LoadingControl _instance;
    public GameObject Loadingobj;
    [HideInInspector]
    public bool IsTouch;
    void Awake()
    {
        _instance = this;
        IsTouch = false;
    }
    IEnumerator Start()
    {
        Loadingobj.SetActive(true);
        //等待音符生成点先走在小球前面
        yield return new WaitForSeconds(2f);
        Loadingobj.SetActive(false);
        IsTouch = true;
    }
}
