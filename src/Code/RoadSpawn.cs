/*
 * Swpan clones lu at the position of Pos and parents the clone under this object; a static
 * instance set in Awake lets other scripts call it. In the editor only, Awake also writes the
 * string from Base64Any.AnyJson for one song path to Resources/text.txt, replacing that file.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class RoadSpawn : MonoBehaviour
{
    public static RoadSpawn _instance;
    public GameObject lu;
    public GameObject Pos;
    public int Speed = 1;
    void Awake()
    {
        _instance = this;
        string encode = Base64Any.AnyJson("song/0_10_Little_Indians");
        string path = Application.dataPath + "/Resources/text.txt";
        if (Application.isEditor) Save(path, encode);
    }

    public void Save(string Path, string information)
    {
        FileStream fs = new FileStream(Path, FileMode.Create);
        StreamWriter sw = new StreamWriter(fs);
        sw.Write(information);
        sw.Close();
        sw.Dispose();
    }

    public void Swpan()
    {
        GameObject road = Instantiate(lu, Pos.transform.position, Quaternion.identity);
        road.transform.parent = transform;
    }
}
