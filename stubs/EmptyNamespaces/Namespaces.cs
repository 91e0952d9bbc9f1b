// Stand-in for libraries whose namespaces the scripts import but whose types they never use: empty namespaces.
namespace LitJson { }            // LitJSON, a JSON library
namespace EasyRoads3Dv3 { }      // EasyRoads3D v3, a road-building editor tool
namespace Facebook.Unity { }     // the Facebook SDK for Unity
namespace UnityEngine.Events { } // Unity's UnityEvent / UnityAction
