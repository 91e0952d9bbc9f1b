/*
 * Fills a grid of cross-promotion slots from the lists held by MoreGameControl, and opens the
 * store page of the game a player taps. Start shows one slot per known ID and hides the rest. A
 * coroutine then gives each shown slot its title and downloads its icons one at a time. The
 * per-slot click handlers look up the package name for their index and pass it to
 * Application_link, which sends an Android view intent to the Play Store app.
 * MoreGameControl._instance must already hold its ID list and lookup dictionaries when Start runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ShowMoreGame : MonoBehaviour {
    public GameObject[] Moregamesobj;
    public Image[] Maorgames;
    public Text[] moreganems;
    /// <summary>
    /// Number of promoted IDs, read once in Start; slots at or beyond it stay hidden and ShowTatels
    /// skips them.
    /// </summary>
    int count;
    string[] ID = new string[20];
    string[] name = new string[20];
    Sprite[] avator = new Sprite[20];
    // Use this for initialization
    void Start () {
        // With 4 IDs and 9 slots, slots 0–3 are shown and 4–8 hidden; if there are more IDs than
        // slots, the extra IDs are never shown.
        count = MoreGameControl._instance.MoreGame_AndroidID.Count;
        for (int i = 0; i < Moregamesobj.Length; i++)
        {
            if (i < count)
            {
                Moregamesobj[i].SetActive(true);
            }
            else
            {
                Moregamesobj[i].SetActive(false);
            }
        }
        StartCoroutine(ShowTatels());
    }
    /// <summary>
    /// 显示标题
    /// </summary>
    /// <returns></returns>
    IEnumerator ShowTatels()
    {
        
           // Each yield waits for the previous request, so slot i's icon appears only after all
           // earlier icons have finished. moreganems and Maorgames need an entry for every shown
           // slot.
           for(int i=0;i<Moregamesobj.Length;i++)
            {
            
            //显示标题
            if (i<count)
            {
                string name;

                // TryGetValue leaves the title null when the ID has no entry.
                MoreGameControl._instance.Dic_AppTitle.TryGetValue(MoreGameControl._instance.MoreGame_AndroidID[i], out name);
                moreganems[i].text = name;
                string Avator;
                MoreGameControl._instance.Dic_AppIcon_ImgaePath.TryGetValue(MoreGameControl._instance.MoreGame_AndroidID[i], out Avator);
                WWW www_Image = new WWW("http://www.gamepromo.example/promotion/" + Avator);
                // Yielding the WWW object suspends the coroutine until the request finishes, so
                // the branch below normally finds isDone true.
                yield return www_Image;
                if (www_Image.isDone)
                {
                    Texture2D Img = www_Image.texture;
                    // The sprite covers the whole texture, with its pivot at the bottom-left
                    // corner (0,0).
                    Sprite sprite = Sprite.Create(Img, new Rect(0, 0, Img.width, Img.height), new Vector2(0, 0));
                    Maorgames[i].sprite = sprite;
                }
                else
                {
                    // Polls once a second until the request completes, then stores the texture
                    // under this ID in Dic_App_Image instead of putting it on the slot.
                    // Dictionary.Add throws if that ID is already stored.
                    while (true)
                    {
                        yield return new WaitForSeconds(1.0f);
                        if (www_Image.isDone)
                        {
                            MoreGameControl._instance.Dic_App_Image.Add(MoreGameControl._instance.MoreGame_AndroidID[i], www_Image.texture);
                            break;
                        }
                    }

                }
                www_Image.Dispose();
            }
          
        }
    }
    /// <summary>
    /// Ignores the marketPkg argument and always targets the Play Store package. In the editor it
    /// returns at once, because no Android activity exists. On a device it builds an ACTION_VIEW
    /// intent whose data is the market details URI for appPkg, limits it to that store package and
    /// starts it from Unity's current activity.
    /// </summary>
    public void Application_link(string appPkg, string marketPkg)//打开商店页面
    {
       marketPkg ="com.android.vending";
        if (Application.isEditor) return;
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_VIEW"));
        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "market://details?id=" + appPkg);//应用的包名
        intentObject.Call<AndroidJavaObject>("setData", uriObject);
        intentObject.Call<AndroidJavaObject>("setPackage", marketPkg);////打开应用对应的应用市场--包名
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }
    /// <summary>
    /// 分别点击后跳转游戏
    /// </summary>
    public void OneGame()
    {
        // Each slot handler reads the ID at its fixed index (0 here, up to 8 in NineGame), looks
        // up its package name and opens that store page. The index must exist in
        // MoreGame_AndroidID, or the list indexer throws. A missing package name is passed on as
        // null. Only this handler logs the looked-up title.
        string name;
        MoreGameControl._instance.Dic_AppTitle.TryGetValue(MoreGameControl._instance.MoreGame_AndroidID[0], out name);
        string packname;
        MoreGameControl._instance.DIC_AppPackageName.TryGetValue(MoreGameControl._instance.MoreGame_AndroidID[0], out packname);
        Debug.LogError(name+" "+packname );
        Application_link(packname, "com.android.vending");
    }
    public void twoGame()
    {
        string name;
        MoreGameControl._instance.Dic_AppTitle.TryGetValue(MoreGameControl._instance.MoreGame_AndroidID[1], out name);
        string packname;
        MoreGameControl._instance.DIC_AppPackageName.TryGetValue(MoreGameControl._instance.MoreGame_AndroidID[1], out packname);
        Application_link(packname, "com.android.vending");
    }
    public void threeGame()
    {
        string name;
        MoreGameControl._instance.Dic_AppTitle.TryGetValue(MoreGameControl._instance.MoreGame_AndroidID[2], out name);

        string packname;
        MoreGameControl._instance.DIC_AppPackageName.TryGetValue(MoreGameControl._instance.MoreGame_AndroidID[2], out packname);
        Application_link(packname, "com.android.vending");
    }
    public void fourGame()
    {
        string name;
        MoreGameControl._instance.Dic_AppTitle.TryGetValue(MoreGameControl._instance.MoreGame_AndroidID[3], out name);
        string packname;
        MoreGameControl._instance.DIC_AppPackageName.TryGetValue(MoreGameControl._instance.MoreGame_AndroidID[3], out packname);
        Application_link(packname, "com.android.vending");
    }
    public void fiveGame()
    {
        string name;
        MoreGameControl._instance.Dic_AppTitle.TryGetValue(MoreGameControl._instance.MoreGame_AndroidID[4], out name);
        string packname;
        MoreGameControl._instance.DIC_AppPackageName.TryGetValue(MoreGameControl._instance.MoreGame_AndroidID[4], out packname);
        Application_link(packname, "com.android.vending");
    }
    public void sixGame()
    {
        string name;
        MoreGameControl._instance.Dic_AppTitle.TryGetValue(MoreGameControl._instance.MoreGame_AndroidID[5], out name);
        string packname;
        MoreGameControl._instance.DIC_AppPackageName.TryGetValue(MoreGameControl._instance.MoreGame_AndroidID[5], out packname);
        Application_link(packname, "com.android.vending");
    }
    public void SevenGame()
    {
        string name;
        MoreGameControl._instance.Dic_AppTitle.TryGetValue(MoreGameControl._instance.MoreGame_AndroidID[6], out name);
        string packname;
        MoreGameControl._instance.DIC_AppPackageName.TryGetValue(MoreGameControl._instance.MoreGame_AndroidID[6], out packname);
        Application_link(packname, "com.android.vending");
    }
    public void EightGame()
    {
        string name;
        MoreGameControl._instance.Dic_AppTitle.TryGetValue(MoreGameControl._instance.MoreGame_AndroidID[7], out name);
        string packname;
        MoreGameControl._instance.DIC_AppPackageName.TryGetValue(MoreGameControl._instance.MoreGame_AndroidID[7], out packname);
        Application_link(packname, "com.android.vending");
    }
    public void NineGame()
    {
        string name;
        MoreGameControl._instance.Dic_AppTitle.TryGetValue(MoreGameControl._instance.MoreGame_AndroidID[8], out name);
        string packname;
        MoreGameControl._instance.DIC_AppPackageName.TryGetValue(MoreGameControl._instance.MoreGame_AndroidID[8], out packname);
        Application_link(packname, "com.android.vending");
    }
}
