/*
 * A single cell of the called-balls overview. Create loads the prefab, SetNumber writes the same
 * number to both text labels, and ShowMark shows or hides the mark over the cell.
 */
namespace com.selmeren.bingotournament.client.content.screens.game.view
{
    using com.selmeren.client;
    using com.selmeren.client.gui.ugui;
    using com.selmeren.util;
    using UnityEngine;
    using UnityEngine.UI;

    internal sealed class CellOverview : RectTransformPanel
    {
        [SerializeField] Text text1;
        [SerializeField] Text text2;

        [SerializeField] Transform mark;

        public static CellOverview Create(BTBallOverviewView presenter)
        {
            var view = Env.GetPrefab2<CellOverview>("Game/cellOverview");
            return view;
        }

        public void SetNumber(int n)
        {
            text1.text = n.ToString();
            text2.text = n.ToString();
        }

        public void ShowMark(bool visible)
        {
            mark.SetVisible(visible);
        }
    }
}
