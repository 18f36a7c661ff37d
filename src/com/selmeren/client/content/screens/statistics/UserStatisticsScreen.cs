/*
 * Declares an empty public statistics screen class with no members.
 */
using com.selmeren.client.data.player;
using com.selmeren.client.gui;

namespace com.selmeren.client.content.screens.statistics
{
    public class UserStatisticsScreen
    {
    }
}
