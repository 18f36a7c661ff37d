/*
 * An empty MonoBehaviour with no fields or behaviour of its own.
 */
using UnityEngine;

namespace games.renranex.client.panels
{
    public sealed class YAResultDialog : MonoBehaviour
    {
    }
}
