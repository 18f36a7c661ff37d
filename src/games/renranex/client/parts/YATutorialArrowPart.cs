/*
 * Tutorial arrow marker with a layer constant of 200 that always reports not moving.
 */
using UnityEngine;

namespace games.renranex.client.parts
{
    public class YATutorialArrowPart : MonoBehaviour
    {
        public static readonly int LAYER = 200;

        public bool isMove()
        {
            return false;
        }
    }
}
