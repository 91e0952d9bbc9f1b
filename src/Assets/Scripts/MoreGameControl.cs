/*
 * Downloads a promotion list as XML and indexes it by app id. Start is itself a coroutine: it
 * fetches from the first URL, retries with the second on error, and passes the text to ParseXML.
 * ParseXML fills the id lists and per-app dictionaries and starts DownImage for each new icon
 * path, so textures arrive in Dic_App_Image over time. Callers should check GetIsLoaded and expect
 * images to appear after the other data.
 */
using System.Collections;
using System.Xml;
using UnityEngine;

public class MoreGameControl : MonoBehaviour {
    //单例实例化
    public static MoreGameControl _instance;


    private WWW www;
    private bool IsLoaded=false;
    private int APPID;
    private string mPackagename;
    private string mTitle;
    private string mIcon_ImagePath;

    private readonly string Url1 = "http://gifts.example/gamegiftpng.xml";
   
    readonly string Url2="http://gifts.example/gamegiftpng.xml";

    //第一个数据，是安卓
    public readonly System.Collections.Generic.List<int> MoreGame_AndroidID=new System.Collections.Generic.List<int>();
    //第二个数据，是IOS
    public readonly System.Collections.Generic.List<int> MoreGame_IosID=new System.Collections.Generic.List<int>(); 
    
    //应用标示和它的包名，1个
    public readonly System.Collections.Generic.Dictionary<int,string> DIC_AppPackageName=new System.Collections.Generic.Dictionary<int, string>();
    //应用标示和标题1个
    public readonly System.Collections.Generic.Dictionary<int,string> Dic_AppTitle=new System.Collections.Generic.Dictionary<int, string>();
    //应用标示件和图片的路径
    public readonly System.Collections.Generic.Dictionary<int,string> Dic_AppIcon_ImgaePath=new System.Collections.Generic.Dictionary<int, string>();
    //App的标示和他的信息
    public readonly System.Collections.Generic.Dictionary<int,System.Collections.Generic.List<string> > DIC_AppInfo=new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>>();

    /// <summary>
    /// Only DownImage fills this, with one entry per app whose icon downloaded without error.
    /// </summary>
    public readonly System.Collections.Generic.Dictionary<int, Texture2D> Dic_App_Image = new System.Collections.Generic.Dictionary<int, Texture2D>();

    /// <summary>
    /// A single cached two-second wait, reused by every polling loop in DownImage.
    /// </summary>
    readonly WaitForSeconds delay = new WaitForSeconds(2f);


    public bool GetIsLoaded
    {
        get
        {
            // This is set before parsing, so it reports that the text was fetched, not that
            // ParseXML finished.
            return this.IsLoaded;
        }
    }
    /// <summary>
    /// 启动就进入加载xml文件并且转到新的文档。
    /// </summary>
    /// <returns></returns>
    IEnumerator Start()
    {
        // _instance is assigned here rather than in Awake, so it stays null until this Start runs.
        _instance = this;
        this.www = new WWW(this.Url1);
        yield return this.www;
        // A failed first request falls back to the second. If both fail, the error is only logged
        // and nothing is parsed.
        if (!string.IsNullOrEmpty(this.www.error))
        {
            this.www = new WWW(this.Url2);
            yield return www;
            if (!string.IsNullOrEmpty(this.www.error))
            {
                Debug.Log(this.www.error);
                this.IsLoaded = false;

            }
            else
            {
                this.IsLoaded = true;
                this.ParseXML(this.www.text);
            }
        }else
        {
            this.IsLoaded = true;
            this.ParseXML(this.www.text);
        }
    }


    /// <summary>
    /// 解析xml文档
    /// </summary>
    /// <param name="xml"></param>
    public void ParseXML(string xml) {

        XmlDocument xmldoc = new XmlDocument();
        // With no resolver, external resources referenced by the XML are not fetched.
        xmldoc.XmlResolver = null;
        xmldoc.LoadXml(xml);
        // Expects a giftList root, and every child node is cast to XmlElement. Children whose id
        // attribute is 1 are read as Android entries; all others are read as iOS.
        XmlNodeList xmlnodelist = xmldoc.SelectSingleNode("giftList").ChildNodes;
        foreach (XmlElement data in xmlnodelist) {
            if (data.GetAttribute("id") == "1") {
                foreach (XmlElement data2 in data.ChildNodes)
                {
                    // Fields are read in document order, and appid sets the current APPID, so it
                    // must come first. int.Parse throws on non-numeric text. A repeated id is
                    // added to the list again, while the dictionaries keep their first value.
                    if (data2.Name == "appid")
                    {
                        APPID = int.Parse(data2.InnerText);
                        this.MoreGame_AndroidID.Add(this.APPID);

                    }
                    else if (data2.Name == "packagename")
                    {
                        if (!this.DIC_AppPackageName.ContainsKey(APPID)) {
                            this.DIC_AppPackageName.Add(APPID, data2.InnerText);
                        }
                        mPackagename = data2.InnerText;
                    }

                    else if (data2.Name == "title")
                    {
                        if (!this.Dic_AppTitle.ContainsKey(APPID))
                        {
                            this.Dic_AppTitle.Add(APPID, data2.InnerText);
                        }
                        mTitle = data2.InnerText;
                    }
                    else
                    {
                        // Any element other than appid, packagename or title is taken as the icon
                        // path. Its download starts only the first time an id gets a path, so
                        // DownImage never adds the same key twice.
                        if (!this.Dic_AppIcon_ImgaePath.ContainsKey(APPID))
                        {
                            this.Dic_AppIcon_ImgaePath.Add(APPID, data2.InnerText);

                            StartCoroutine(DownImage(APPID, data2.InnerText));
                        }
                        mIcon_ImagePath = data2.InnerText;
                  
                        // The info list uses the last packagename and title seen. These must come
                        // before the icon element in the same entry, or the previous app's values
                        // are used.
                        if (!this.DIC_AppInfo.ContainsKey(APPID)) {
                            this.DIC_AppInfo.Add(APPID, new System.Collections.Generic.List<string>() { "Android", this.mPackagename, this.mTitle, this.mIcon_ImagePath });
                        }
                    }
                }

            }
            else
            {
                foreach (XmlElement data2 in data.ChildNodes)
                {
                    if (data2.Name == "appid")
                    {
                        APPID = int.Parse(data2.InnerText);
                        this.MoreGame_IosID.Add(this.APPID);

                    }
                    else if (data2.Name == "packagename")
                    {
                        if (!this.DIC_AppPackageName.ContainsKey(APPID))
                        {
                            this.DIC_AppPackageName.Add(APPID, data2.InnerText);
                        }
                        mPackagename = data2.InnerText;
                    }

                    else if (data2.Name == "title")
                    {
                        if (!this.Dic_AppTitle.ContainsKey(APPID))
                        {
                            this.Dic_AppTitle.Add(APPID, data2.InnerText);
                        }
                        mTitle = data2.InnerText;
                    }
                    else
                    {
                        if (!this.Dic_AppIcon_ImgaePath.ContainsKey(APPID))
                        {
                            this.Dic_AppIcon_ImgaePath.Add(APPID, data2.InnerText);
                            StartCoroutine(DownImage(APPID, data2.InnerText));
                        }
                        mIcon_ImagePath = data2.InnerText;
                      
                        if (!this.DIC_AppInfo.ContainsKey(APPID))
                        {
                            this.DIC_AppInfo.Add(APPID, new System.Collections.Generic.List<string>() { "IOS", this.mPackagename, this.mTitle, this.mIcon_ImagePath });
                        }
                    }
                }
            }
        }
    }

    private IEnumerator DownImage(int appID, string imagePath)
    {
        // imagePath is appended to a fixed base address.
        var www_Image = new WWW("http://www.studio.example/promotion/" + imagePath);

        yield return www_Image;
        // Yielding a WWW normally waits until it is done; otherwise this polls every two seconds
        // until it is. A failed download leaves no entry.
        if (www_Image.isDone)
        {
            if (string.IsNullOrEmpty(www_Image.error))
                Dic_App_Image.Add(appID, www_Image.texture);
        }
        else
        {
            while (true)
            {
                yield return delay;
                if (www_Image.isDone)
                {
                    if (string.IsNullOrEmpty(www_Image.error))
                        Dic_App_Image.Add(appID, www_Image.texture);
                    break;
                }
            }

        }
        yield return null;
    }
}
