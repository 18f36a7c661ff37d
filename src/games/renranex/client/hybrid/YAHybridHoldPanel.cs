/*
 * Hold panel for the hybrid layout. It gives dice positions fixed depths and colors the dice
 * holders by sprite name. A default color and an active color are stored, and each holder switches
 * between them per id. Per-cell particle effects restart on each hit.
 */
using com.selmeren.client.gui.ugui;
using games.renranex.client.parts;
using UnityEngine;
using UnityEngine.UI;
namespace games.renranex.client.hybrid {
    public class YAHybridHoldPanel : YAHoldPanel {
        [SerializeField]
        private Transform[] predefineCellTransforms;
        [SerializeField]
        public Button[] hitAreas;
        [SerializeField]
        private MultiImage[] holderColors;
        [SerializeField]
        public ParticleSystem[] hit_highlight;
        
        string activeColor;
        string defaultColor;
        
        public Vector3 getPredefinePositionByIndex(int index){
            // Calls the base method, not the override below, so x and y match the cell while z is
            // always -45; the override uses 35.
            var position = base.GetCellPosition(index);
            position.z = -45;
            return position;
        }

        public override Vector3 GetCellPosition(int index) {
            var res =  base.GetCellPosition(index);
            res.z = 35;
            return res;
        }
        
        /// <summary>
        /// Changes every holder's sprite without updating defaultColor, so a later
        /// SetHolderBorderVisible(id, false) reverts that holder to the stored default.
        /// </summary>
        public void ChangeHoldersColor(string color)
        {
			foreach (var cubHolder in holderColors)
			{
				cubHolder.SetSpriteName(color);
			}
		}
		
		public void SetDefaultDiceHolderColor(string color)
        {
            defaultColor = color;
			foreach (var cabHolder in holderColors)
			{
				cabHolder.SetSpriteName(defaultColor);
			}
		}

		/// <summary>
		/// Only stores the color; SetHolderBorderVisible applies it per holder.
		/// </summary>
		public void SetDiceHolderColor(string color)
        {
            activeColor = color;
		}

		/// <summary>
		/// id indexes holderColors, with visible choosing activeColor and hidden choosing
		/// defaultColor.
		/// </summary>
		public void SetHolderBorderVisible(int id, bool visible)
		{
			if (visible)
			{
                holderColors[id].SetSpriteName(activeColor);
            }
			else
			{
                holderColors[id].SetSpriteName(defaultColor);
			}
		}


		public void PlayHighlightAnimation(int index)
		{
            // Clearing live particles first makes rapid repeated hits restart the effect from the
            // beginning.
            if (hit_highlight[index].isPlaying)
            {
                hit_highlight[index].Clear();
            }

            hit_highlight[index].Play();
        }
    }
}
