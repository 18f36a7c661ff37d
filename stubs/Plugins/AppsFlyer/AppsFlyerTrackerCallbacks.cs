// Stand-in for the AppsFlyer SDK, AppsFlyerTrackerCallbacks: the object that receives the SDK's
// answers. The stand-in sends none.
using UnityEngine;

public class AppsFlyerTrackerCallbacks : MonoBehaviour
{
}
