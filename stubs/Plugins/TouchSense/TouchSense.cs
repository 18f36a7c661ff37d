// Stand-in for Immersion's TouchSense haptics SDK, TouchSense: there is no vibration motor, so
// the effects asked for are written to the log while haptics are enabled.
using UnityEngine;

public class TouchSense
{
    private static TouchSense _instance;

    public static TouchSense instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new TouchSense();
            }
            return _instance;
        }
    }

    private bool enabled = true;

    public bool hapticsEnabled
    {
        get { return enabled; }
        set
        {
            if (enabled != value)
            {
                Debug.Log("[TouchSense stand-in] haptics " + (value ? "on" : "off"));
            }
            enabled = value;
        }
    }

    public void playBuiltinEffect(int effectId)
    {
        if (enabled)
        {
            Debug.Log("[TouchSense stand-in] effect " + effectId);
        }
    }

    public void stopPlayingBuiltinEffect()
    {
        if (enabled)
        {
            Debug.Log("[TouchSense stand-in] effect stopped");
        }
    }
}
