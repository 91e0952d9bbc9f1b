/*
 * At start, reads ICOX.png from the persistent data folder into a byte array and decodes it into a
 * texture. It wraps the whole texture in a centre-pivoted sprite, assigns that sprite to both
 * images, and logs the time taken.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;
public class loadSprite : MonoBehaviour {
    // Use this for initialization
    public UnityEngine.UI.Image AT0;
    public UnityEngine.UI.Image AT1;
    void Start() {
        LoadByIO();
    }
    /// <summary>
    /// The stream is opened with FileMode.Open, so a missing file throws here and no sprite is
    /// assigned.
    /// </summary>
    public void LoadByIO()
    {
        double startTime = Time.time;
        //文件流 读取本地文件，不需要下面的协程了，打包也不需要放streamingassetspath里面了
        FileStream filestream = new FileStream(Application.persistentDataPath + "/ICOX.png", FileMode.Open, FileAccess.Read);
        //seek是定位文件中数据流的开始位置，帮助找到起始点
        filestream.Seek(0, SeekOrigin.Begin);
        //得到要读取的内联数组的长度,创建二进制数组，在通过二进制数据把文件读取出来
        byte[] bytes = new byte[filestream.Length];
        // Reads the whole file in one call into a buffer sized to the file length.
        filestream.Read(bytes, 0, (int)filestream.Length);

        filestream.Close();
        filestream.Dispose();
        filestream = null;
        //加载texture对象
        int width = 100;
        int height = 100;
        // The 100x100 size is only a starting value; LoadImage resizes the texture to the decoded
        // image's dimensions.
        Texture2D texture = new Texture2D(width, height);
        texture.LoadImage(bytes);//解析图片
        Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        AT0.sprite = sprite;
        AT1.sprite = sprite;
        // Time.time does not advance within a frame, so this normally logs 0.
        startTime = Time.time - startTime;
        Debug.Log("IO加载用时:" + startTime);
    }
}
