/*
 * Holds thirteen near-identical components, each of which polls its own local x position every
 * fifth frame. While that x lies in the band from -200 to 200, the component writes a fixed value
 * into shared state. Music1 to Music5 write a TheImages member into the ImagesEmum singleton, and
 * zhangjie1 to zhangjie8 write a Zhangjie member into the static SelectMusicLeftAndRight.zhangjies
 * field. In effect, whichever object currently sits in the central band decides the shared
 * selection. If several objects are in the band at once, the one whose Update runs last in that
 * frame wins.
 */
using UnityEngine;
/// <summary>
/// Writes TheImages.Images1 while this object is inside the central band.
/// </summary>
public class Music1 : MonoBehaviour {
    void Update()
    {
        // Checks only on frames whose count is a multiple of 5, such as 5, 10 and 15, so the
        // shared value can lag the position by up to four frames.
        if(Time.frameCount%5==0)
        {
            // Both bounds are inclusive, so x = 200 or x = -200 still counts as inside.
            if(transform.localPosition.x>=-200&&transform.localPosition.x<=200)
            {
                // Writes through the singleton instance; the value stays set after the object
                // leaves the band, until another object overwrites it.
                ImagesEmum._instance.theImages=TheImages.Images1;
            }
        }
    }
}
/// <summary>
/// Same check as Music1, writing Images2.
/// </summary>
public class Music2 : MonoBehaviour
{
    void Update()
    {
        if (Time.frameCount % 5 == 0)
        {
            if (transform.localPosition.x >= -200 && transform.localPosition.x <= 200)
            {
                ImagesEmum._instance.theImages = TheImages.Images2;
            }
        }
    }
}
/// <summary>
/// Same check, writing Images3.
/// </summary>
public class Music3 : MonoBehaviour
{
    void Update()
    {
        if (Time.frameCount % 5 == 0)
        {
            if (transform.localPosition.x >= -200 && transform.localPosition.x <= 200)
            {
                ImagesEmum._instance.theImages = TheImages.Images3;
            }
        }
    }
}
/// <summary>
/// Same check, writing Images4.
/// </summary>
public class Music4 : MonoBehaviour
{
    void Update()
    {
        if (Time.frameCount % 5 == 0)
        {
            if (transform.localPosition.x >= -200 && transform.localPosition.x <= 200)
            {
                ImagesEmum._instance.theImages = TheImages.Images4;
            }
        }
    }
}
/// <summary>
/// Same check, writing Images5.
/// </summary>
public class Music5 : MonoBehaviour
{
    void Update()
    {
        if (Time.frameCount % 5 == 0)
        {
            if (transform.localPosition.x >= -200 && transform.localPosition.x <= 200)
            {
                ImagesEmum._instance.theImages = TheImages.Images5;
            }
        }
    }
}
/// <summary>
/// Same polling and band test, but the target is a static field reached through the type name, so
/// no instance is involved.
/// </summary>
public class zhangjie1 : MonoBehaviour
{
    void Update()
    {
        if (Time.frameCount % 5 == 0)
        {
            if (transform.localPosition.x >= -200 && transform.localPosition.x <= 200)
            {
                // Each zhangjieN class differs only in which Zhangjie member it assigns here.
                SelectMusicLeftAndRight.zhangjies = Zhangjie.zhangjie1;
            }
        }
    }
}
/// <summary>
/// Writes zhangjie2 while inside the band.
/// </summary>
public class zhangjie2 : MonoBehaviour
{
    void Update()
    {
        if (Time.frameCount % 5 == 0)
        {
            if (transform.localPosition.x >= -200 && transform.localPosition.x <= 200)
            {
                SelectMusicLeftAndRight.zhangjies = Zhangjie.zhangjie2;
            }
        }
    }
}
/// <summary>
/// Writes zhangjie3 while inside the band.
/// </summary>
public class zhangjie3 : MonoBehaviour
{
    void Update()
    {
        if (Time.frameCount % 5 == 0)
        {
            if (transform.localPosition.x >= -200 && transform.localPosition.x <= 200)
            {
                SelectMusicLeftAndRight.zhangjies = Zhangjie.zhangjie3;
            }
        }
    }
}
/// <summary>
/// Writes zhangjie4 while inside the band.
/// </summary>
public class zhangjie4 : MonoBehaviour
{
    void Update()
    {
        if (Time.frameCount % 5 == 0)
        {
            if (transform.localPosition.x >= -200 && transform.localPosition.x <= 200)
            {
                SelectMusicLeftAndRight.zhangjies = Zhangjie.zhangjie4;
            }
        }
    }
}
/// <summary>
/// Writes zhangjie5 while inside the band.
/// </summary>
public class zhangjie5 : MonoBehaviour
{
    void Update()
    {
        if (Time.frameCount % 5 == 0)
        {
            if (transform.localPosition.x >= -200 && transform.localPosition.x <= 200)
            {
                SelectMusicLeftAndRight.zhangjies = Zhangjie.zhangjie5;
            }
        }
    }
}
/// <summary>
/// Writes zhangjie6 while inside the band.
/// </summary>
public class zhangjie6 : MonoBehaviour
{
    void Update()
    {
        if (Time.frameCount % 5 == 0)
        {
            if (transform.localPosition.x >= -200 && transform.localPosition.x <= 200)
            {
                SelectMusicLeftAndRight.zhangjies = Zhangjie.zhangjie6;
            }
        }
    }
}
/// <summary>
/// Writes zhangjie7 while inside the band.
/// </summary>
public class zhangjie7 : MonoBehaviour
{
    void Update()
    {
        if (Time.frameCount % 5 == 0)
        {
            if (transform.localPosition.x >= -200 && transform.localPosition.x <= 200)
            {
                SelectMusicLeftAndRight.zhangjies = Zhangjie.zhangjie7;
            }
        }
    }
}
/// <summary>
/// Writes zhangjie8 while inside the band.
/// </summary>
public class zhangjie8 : MonoBehaviour
{
    void Update()
    {
        if (Time.frameCount % 5 == 0)
        {
            if (transform.localPosition.x >= -200 && transform.localPosition.x <= 200)
            {
                SelectMusicLeftAndRight.zhangjies = Zhangjie.zhangjie8;
            }
        }
    }
}
