using System;
using System.Text;
using UnityEngine;

// The song files of Resources are Base64 text of their JSON.
public static class Base64Any
{
    public static string AnyJson(string path)
    {
        return Encoding.UTF8.GetString(Convert.FromBase64String(Resources.Load(path).ToString()));
    }
}
