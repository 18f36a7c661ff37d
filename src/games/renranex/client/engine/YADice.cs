
using UnityEngine;

using games.renranex.common;

namespace games.renranex.client.engine
{
	internal class YADice : MonoBehaviour
	{
		public const int DICE_COUNT = 5;
		public static int DIE_R = 60; //Резмер кубика
		public static int DIE_X0 = 250; //Расположение центра кубика при анимации
		public static int DIE_Y0 = -350;
		public static int DIE_X1 = 450; //Расположение центра кубика после анимации
		public static int DIE_Y1 = -540;
		public static int DIE_FLY_Y0 = 640;
		public static int MISS_KIND_DX = 10;
		public static int DICE_HELPER_DICES_INTERVAL = 2;

		public static int DIE_WIDTH = 45;
		public static int DIE_HEIGHT = 51; //Размеры

		/// <summary>
		/// Midpoint of the start and end positions: (450 + 250) / 2 = 350.
		/// </summary>
		public static int DIE_X0_PERK = (DIE_X1 + DIE_X0) / 2; //Расположение центра кубика после анимации
		/// <summary>
		/// Vertical midpoint raised by 99: (-540 + -350) / 2 + 99 = -445 + 99 = -346.
		/// </summary>
		public static int DIE_Y0_PERK = (DIE_Y1 + DIE_Y0) / 2 + 99; //Расположение центра кубика после анимации

		public static int DIE_OPP_X0 = 250; //Расположение центра кубика при анимации
		public static int DIE_OPP_Y0 = -350;
		public static int DIE_OPP_X1 = 450; //Расположение центра кубика после анимации
		public static int DIE_OPP_Y1 = -540;
		public static int DIE_OPP_FLY_Y0 = 640;

		private YAEngine engine;
		protected int[] holdBoxes = new int[DICE_COUNT];
		/// <summary>
		/// Seven slots so die faces 1 to 6 can be used directly as indices.
		/// </summary>
		protected int[] kindX = new int[7];
		protected int[] dieY = new int[DICE_COUNT];
		protected int[] dieValues = new int[DICE_COUNT];
		protected int[] countOfKindTmp = new int[7];
		private bool needToUpdateCard;
	}
}
