/*
 * Delegate type that takes one SelmeRenAPIResult and returns nothing.
 */
using UnityEngine;

namespace com.selmeren.client.nio.elritec {
								public delegate void SelmeRenAPICallback(SelmeRenAPIResult result);
}
