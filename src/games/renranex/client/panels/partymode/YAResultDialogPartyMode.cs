/*
 * MonoBehaviour with no fields or behaviour of its own.
 */
using UnityEngine;

namespace games.renranex.client.panels.partymode
{
    public class YAResultDialogPartyMode : MonoBehaviour
    {
    }
}
