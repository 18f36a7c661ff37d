using System.Collections;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.gui.scripts
{
    /// <summary>
    /// Counts the amount shown in its label from one value to another when the label is shown, as
    /// when a gift moves into the balance.
    /// </summary>
    [RequireComponent(typeof(Graphic))]
    public class MoneyCountDown : MonoBehaviour
    {
        public long from;
        public long to;

        /// <summary>
        /// Seconds the count takes.
        /// </summary>
        [SerializeField] private float duration = 1f;

        /// <summary>
        /// Seconds to wait before counting.
        /// </summary>
        [SerializeField] private float delay;

        private void OnEnable()
        {
            if (from != to)
            {
                StartCoroutine(Count());
            }
        }

        private IEnumerator Count()
        {
            Graphic label = GetComponent<Graphic>();
            label.SetText(UIUtils.moneyToString(from, false));
            if (delay > 0)
            {
                yield return new WaitForSeconds(delay);
            }
            float start = Time.time;
            while (Time.time - start < duration)
            {
                float t = (Time.time - start) / duration;
                label.SetText(UIUtils.moneyToString(from + (long) ((to - from) * t), false));
                yield return null;
            }
            label.SetText(UIUtils.moneyToString(to, false));
        }
    }
}
