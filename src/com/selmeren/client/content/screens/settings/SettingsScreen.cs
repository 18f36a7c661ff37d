/*
 * Declares an empty sealed settings screen class, which holds no state or behaviour.
 */
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using com.selmeren.util.geom;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace com.selmeren.client.content.screens.settings
{
    public sealed class SettingsScreen
    {
    }
}
