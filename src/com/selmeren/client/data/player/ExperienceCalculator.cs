/*
 * Converts experience to a level and a level to its experience.
 */
using UnityEngine;

namespace com.selmeren.client.data.player {
										public interface ExperienceCalculator {
								int getLevel(long exp);
		long getLevelExp(int level);
	}
}
