/*
 * Acts as a singleton that loads ICOX.png from persistent data into a sprite for three images. On
 * Android the load runs at Start and runs once more about three seconds later from Update; on
 * other platforms it does nothing. A coroutine-based WWW path is also offered, and it sets only
 * two of the images. Pressing W logs the current sprite's name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using DG.Tweening;
public class loadText : MonoBehaviour
{
    public static loadText _instance;
    public Image image;
    // Start is called before the first frame update
    void Start()
    {
        LoadByIO();     
    }

    private void Awake()
    {
        // Assigned in Awake so the instance exists before any Start runs.
        _instance = this;
    }
    float loadTimer;
    private void Update()
    {
        loadTimer += Time.deltaTime;
        // After 3 seconds the reload fires once; resetting to -9999 means the timer would need
        // another 10002 seconds, about 2.8 hours, to reach 3 again.
        if(loadTimer>=3)
        {
            loadTimer = -9999;
            LoadByIO();
        }
        if (Input.GetKeyDown(KeyCode.Q))
        {
        }
        if(Input.GetKeyDown(KeyCode.W))
        {
            // Logged at error level; throws if image has no sprite.
            Debug.LogError(image.sprite.name);
        }
    }
    public void LoadByIO()
    {
        double startTime = Time.time;

        // On any other platform this method has no effect.
        if (Application.platform == RuntimePlatform.Android)
        {
            //文件流 读取本地文件，不需要下面的协程了，打包也不需要放streamingassetspath里面了
            FileStream filestream = new FileStream(Application.persistentDataPath + "/ICOX.png", FileMode.Open, FileAccess.Read);
            //seek是定位文件中数据流的开始位置，帮助找到起始点
            filestream.Seek(0, SeekOrigin.Begin);
            //得到要读取的内联数组的长度,创建二进制数组，在通过二进制数据把文件读取出来
            byte[] bytes = new byte[filestream.Length];
            filestream.Read(bytes, 0, (int)filestream.Length);

            filestream.Close();
            filestream.Dispose();
            filestream = null;
            //加载texture对象
            int width = 100;
            int height = 100;
            Texture2D texture = new Texture2D(width, height);
            texture.LoadImage(bytes);//解析图片
            Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            image.sprite = sprite;
            FaceBookImages.sprite = sprite;
            User_ImgeA.sprite = sprite;
            // Any exception from the log append is swallowed; the three images are already set by
            // then, and the timing is still logged.
            try
            {
                Fackbooks._instance.FriendsText.text += "替换缓存的头像：\n";
            }
            catch
            {

            }
            startTime = Time.time - startTime;
            Debug.Log("IO加载用时:" + startTime);
        }
        else
        {
        }
    }
    public Image FaceBookImages;
    public Image User_ImgeA;
    /// <summary>
    /// Starts the WWW coroutine; unlike LoadByIO, it has no platform check.
    /// </summary>
    public void LoadByWWW()
    {
        //调用协程
        StartCoroutine(Load());
    }

    IEnumerator Load()
    {
        Debug.LogError(1);
        double startTime = Time.time;
        WWW www = new WWW(Application.persistentDataPath + "/ICOX.png");
        // Suspends until the request finishes.
        yield return www;
        // An empty error string means the load succeeded; on failure nothing is assigned.
        if (www != null && string.IsNullOrEmpty(www.error))
        {
            Texture2D texture = www.texture;
            Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            image.sprite = sprite;
            // User_ImgeA is not updated on this path.
            FaceBookImages.sprite = sprite;
            startTime = Time.time - startTime;
            Debug.Log("WWW加载用时:" + startTime);
        }
    }
}
