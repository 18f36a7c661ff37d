using com.selmeren.client.data;
using com.selmeren.client.data.achiev;
using UnityEngine;

namespace com.selmeren.client.content.screens.market
{
    /// <summary>
    /// Marker type with no members.
    /// </summary>
    public sealed class MarketPlaceScreen
    {
    }
}
