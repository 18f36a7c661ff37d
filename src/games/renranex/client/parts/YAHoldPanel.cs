using UnityEngine;

namespace games.renranex.client.parts
{
    /// <summary>
    /// Hold cells for the dice, one cell Transform each, in the local space of the dice. A held
    /// die takes a free cell and gives it back when it is released.
    /// </summary>
    public class YAHoldPanel : MonoBehaviour, IYAHoldPanel
    {
        [SerializeField]
        protected Transform[] cells;

        private bool[] taken;

        private bool[] Taken
        {
            get
            {
                if (taken == null)
                {
                    taken = new bool[cells.Length];
                }
                return taken;
            }
        }

        public virtual Vector3 GetCellPosition(int index)
        {
            return cells[index].localPosition;
        }

        /// <summary>
        /// Marks the first free cell as taken and returns its index, or -1 when every cell is
        /// taken.
        /// </summary>
        public int GetFreeCell()
        {
            for (int i = 0; i < Taken.Length; i++)
            {
                if (!Taken[i])
                {
                    Taken[i] = true;
                    return i;
                }
            }
            return -1;
        }

        public void SetFreeCell(int index)
        {
            if (index >= 0 && index < Taken.Length)
            {
                Taken[index] = false;
            }
        }

        public void SetVisible(bool visible)
        {
            gameObject.SetActive(visible);
        }
    }
}
