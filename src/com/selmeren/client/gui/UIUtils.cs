/*
 * Turns money amounts, stored as whole ten-thousandths, into display text, with an optional
 * currency label and B/M/K abbreviations; it also holds small UI helpers for rectangle hit tests,
 * markup stripping, % templates, integer lists, colour gradients, solid and rescaled textures, and
 * canvas and input coordinates. All money formatting goes through the three-argument
 * moneyToString. That method formats with the shared nfc, built once in the static constructor,
 * and cuts a number of trailing characters set by fractionDigits. initMoneyFormat sets
 * fractionDigits from Env, and until it runs the cut stays at 2. The abbreviation methods scale
 * the amount down and route back into moneyToString.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using com.selmeren.client.data;
using com.selmeren.client.gui.scripts;
using com.selmeren.util.geom;
using com.selmeren.util.support;

using Color = com.selmeren.util.support.Color;
using System.Text;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace com.selmeren.client.gui
{
    public static class UIUtils
    {
        /// <summary>
        /// Currency format shared by every money call; the currency symbol comes first and the
        /// output always has exactly four decimals.
        /// </summary>
        static readonly NumberFormatInfo nfc;
	    /// <summary>
	    /// Count of trailing characters cut from the four-decimal string when cents are kept: 2
	    /// leaves two decimals, and 5 removes the separator plus all four digits.
	    /// </summary>
	    static int fractionDigits = 2;

	    /// <summary>
	    /// Builds nfc so that the decimal and group separators are each "." or "," and never the
	    /// same character.
	    /// </summary>
	    static UIUtils() {
		    nfc = new NumberFormatInfo();
		    nfc.CurrencyDecimalDigits = 4;
		    // Negative pattern 2 puts the symbol before the minus sign, so Substring(1) in
		    // moneyToString removes the symbol for negative amounts as well.
		    nfc.CurrencyNegativePattern = 2;

		    string sep = nfc.CurrencyDecimalSeparator;
		    if (sep != "." && sep != ",") {
			    nfc.CurrencyDecimalSeparator = ".";
		    }
		    sep = nfc.CurrencyGroupSeparator;
		    if (sep != "." && sep != ",") {
			    if (nfc.CurrencyDecimalSeparator == ".") {
				    nfc.CurrencyGroupSeparator = ",";
			    } else {
				    nfc.CurrencyGroupSeparator = ".";
			    }
		    }

	    }

	    /// <summary>
	    /// Reads Env, so it only takes effect for calls made after it runs.
	    /// </summary>
	    public static void initMoneyFormat() {
		    if (Env.GetBoolean (DefaultKeySet.ENABLE_CENTS_DISPLAYING, false)) {
			    fractionDigits = 2;
		    } else {
			    fractionDigits = 5;
		    }
	    }

	    public static string moneyToStringC (long money, Boolean forceRemoveCents = false) {
		    return moneyToString(money, true, forceRemoveCents);
	    }

	    public static string moneyToString (long money, Boolean forceRemoveCents = false) {
		    return moneyToString(money, false, forceRemoveCents);
	    }

	    /// <summary>
	    /// money is in ten-thousandths: 1234500 becomes "123.4500", and then "123.45" with
	    /// fractionDigits 2 or "123" with 5.
	    /// </summary>
	    public static string moneyToString (long money, Boolean showCentsSymbol, Boolean forceRemoveCents) {
		    if (Env.GetBoolean(DefaultKeySet.FORCE_REMOVE_CENTS, true))
			    forceRemoveCents = true;

		    // Substring(1) drops the one-character currency symbol and keeps any group separators,
		    // for example "1,234.5000".
		    string mMoneyStrF = ((double)money / 10000.0).ToString ("C", nfc).Substring(1);

		    // If the first two decimals are "00", the cents are dropped: 1230000 gives "123.0000",
		    // whose prefix "123.00" ends in "00", so the result is "123".
		    if (!forceRemoveCents && mMoneyStrF.Substring(0, mMoneyStrF.Length - 2).EndsWith("00"))
			    forceRemoveCents = true;

		    // Cutting 5 characters removes the separator and all four decimals, and the optional
		    // label is followed by one space.
		    return (showCentsSymbol ? Env.GetString(DefaultKeySet.LB_CURRENCY) + ' ' : string.Empty)
			    + mMoneyStrF.Substring(0, mMoneyStrF.Length - (forceRemoveCents ? 5 : fractionDigits));
	    }

	    /// <summary>
	    /// 10000000000000 raw is one billion in display units, so B starts at 1e9 and M at 1e6. The
	    /// fraction is always cut: 30000000000000 becomes 30000, which is "3.0000", giving "3B".
	    /// </summary>
	    public static string moneyToAbrreviatedString (long amount) {
		    if (amount >= 10000000000000) {
			    return UIUtils.moneyToString (amount / 1000000000, true) + "B";
		    } else if (amount >= 10000000000) {
			    return UIUtils.moneyToString (amount / 1000000, true) + "M";
		    } else {
			    return UIUtils.moneyToString (amount, true);
		    }
	    }

	    /// <summary>
	    /// K applies from 10000000 raw, which is 1000 in display units: 25000000 becomes 25000,
	    /// which is "2.5000", giving "2K". Amounts of 10000000000 and above go to the B/M form.
	    /// </summary>
	    public static string moneyToAbrreviatedStringK (long amount) {
		    if (amount >= 10000000000) {
			    return UIUtils.moneyToAbrreviatedString (amount);
		    } else if (amount >= 10000000) {
			    return UIUtils.moneyToString (amount / 1000, true) + "K";
		    } else {
			    return UIUtils.moneyToString (amount, true);
		    }
	    }

	    public static T LoadResource<T>(string path) where T : UnityEngine.Object {
		    return (T)Resources.Load(path, typeof(T));
	    }

        #region small static methods

        public static Boolean contains(Rect r, Int32 x, Int32 y)
		{
			return contains(r.x, r.y, r.width, r.height, x, y);
		}
		
		public static Boolean contains(Rect r, Point p)
		{
			return contains(r.x, r.y, r.width, r.height, p.x, p.y);
		}

		public static Boolean contains(Single x, Single y, Single w, Single h, Point p)
		{
			return contains(x, y, w, h, p.x, p.y);
		}

		public static Boolean contains(Single x, Single y, Single w, Single h, Single x2, Single y2)
		{
			// Negative sizes and points left of or above the origin are rejected before the right
			// and bottom edges are checked.
			if (w < 0 || h < 0) {
				return false;
			}
			if (x2 < x || y2 < y) {
				return false;
			}
			// After the additions, w and h hold the right and bottom edges. Those edges are
			// exclusive: for the rect (0,0,10,10), the point (10,5) fails and the point (9.5,5)
			// passes.
			w += x;
			h += y;
			return ((w < x || w > x2) &&
					(h < y || h > y2));
		}

		/// <summary>
		/// Line breaks are always turned into "\n"; the other tag rewrites run only when the text
		/// starts with "&lt;html&gt;".
		/// </summary>
		public static String StripSomeTags(String source)
		{
			StringBuilder sb = new StringBuilder (source);

			sb = sb.Replace ("<br>", "\n");
			sb = sb.Replace ("<br/>", "\n");
			sb = sb.Replace ("<br />", "\n");

			// "<font color" becomes Unity rich-text "<color", so "<font color=#ff0000>x</font>"
			// turns into "<color=#ff0000>x</color>".
			if (source.StartsWith ("<html>")) {
				sb.Replace("<html>", string.Empty)
					.Replace ("</html>", string.Empty)
					.Replace ("<font color", "<color")
					.Replace ("</font>", "</color>")
					.Replace ("<p>", string.Empty)
					.Replace ("<p align=center>", string.Empty)
					.Replace ("</p>", string.Empty)
					.Replace ("<center>", string.Empty)
					.Replace ("</center>", string.Empty)
					.Replace ("<u>", string.Empty)
					.Replace ("</u>", string.Empty);
			}

			return sb.ToString ();
		}

		/// <summary>
		/// Removes everything from '&lt;' through the next '&gt;': "a&lt;b&gt;c" gives "ac". Any
		/// lone '&gt;' is also dropped, and an unclosed '&lt;' removes the rest of the text.
		/// </summary>
		public static string StripTagsCharArray(string source)
		{
			source = source.Replace("<br>", "\n");
			// The output never grows, so a buffer the length of the source is enough and the
			// trimmed length comes from arrayIndex.
			char[] array = new char[source.Length];
			int arrayIndex = 0;
			bool inside = false;
			
			for (int i = 0; i < source.Length; i++) {
				char let = source[i];
				if (let == '<') {
					inside = true;
					continue;
				}
				if (let == '>') {
					inside = false;
					continue;
				}
				if (!inside) {
					array [arrayIndex] = let;
					arrayIndex++;
				}
			}
			return new string (array, 0, arrayIndex);
		}
		
		/**
		 * Replaces the first occurrence of % in template with the given
		 * snippet. If % doesn't exist in template, appends string to
		 * template.
		 */
		public static string insert(string template, string snippet) 
		{
			int pos = template.IndexOf('%');
			if(pos != -1) {
				return string.Concat(JavaHelper.substring(template, 0, 
				                                        pos), 
				                                        snippet, 
				                                        template.Substring(pos + 1));
			}else {
				// When the template has no %, a space is placed between the template and the
				// snippet.
				return string.Concat(template, ' ', snippet);
			}
		}
		
		/**
		 * Performs two insertions, replacing the first two occurrences
		 * of % with snippet1 and snippet2. 
		 */
		public static string insert(string template, string snippet1, string snippet2) 
		{
			// Each pass replaces the first % still left, so a % inside snippet1 is what snippet2
			// replaces: ("% of %", "50%", "x") gives "50x of %".
			return insert(insert(template, snippet1), snippet2);
		}

		/**
		 * Performs three insertions, replacing the first three occurrences
		 * of % with snippet1, snippet2 and snippet3. 
		 */
		public static string insert(string template, string snippet1, string snippet2, string snippet3) 
		{
			return insert(insert(insert(template, snippet1), snippet2), snippet3);
		}
		
		/**
		 * Performs four insertions, replacing the first four occurrences
		 * of % with snippet1, snippet2, snippet3 and snippet4. 
		 */
		public static string insert(string template, string snippet1, string snippet2, string snippet3, string snippet4) 
		{
			return insert(insert(insert(insert(template, snippet1), snippet2), snippet3), snippet4);
		}

		/**
		 * Performs five insertions, replacing the first five occurrences
		 * of % with snippet1, snippet2, snippet3, snippet4 and snippet5. 
		 */
		public static string insert(string template, string snippet1, string snippet2, string snippet3, string snippet4, string snippet5) 
		{
			return insert(insert(insert(insert(insert(template, snippet1), snippet2), snippet3), snippet4), snippet5);
		}
		
		/// <summary>
		/// keyValue holds key/value pairs. A trailing key without a value is ignored, and pairs run
		/// in order, so later keys can match text that earlier values inserted.
		/// </summary>
		public static string format(string template, params string[] keyValue)
		{
			for(int i = 0; i < keyValue.Length - 1; i += 2)
			{
				template = template.Replace(keyValue[i], keyValue[i+1]);
			}
			return template;
		}
		
		public static List<int> getSeriesOfInt(string str)
		{
			List<int> series = new List<int> ();
			StringTokenizer st = new StringTokenizer (str, ";d ");
			while (st.hasMoreTokens()) {
				try{
					// Tokens that throw FormatException are logged and skipped; the others keep
					// their order.
					series.Add ( Int32.Parse (st.nextToken()) );
				}catch (System.FormatException e) {
					com.selmeren.util.Logger.warn(e, "Wrong number format during parsing integer from string");
				}
			}
			return series;
		}
		
		public static string MakeString<T> (T[] array)
		{
			return string.Join(", ", System.Array.ConvertAll(array, input => input.ToString()));
		}
		
		public static string MakeString<T> (List<T> list)
		{
			return string.Join(", ", list.ConvertAll(input => input.ToString()).ToArray());
		}

        /// <summary>
        /// Fills output with a gradient in ARGB space: output[0] is rgb1, and each later entry
        /// moves 1/length of the way toward rgb2, so rgb2 itself is never reached.
        /// </summary>
        public static void interpolate(int rgb1, int rgb2, int[] output)
        {
            int a, r, g, b, a1, r1, g1, b1;
            float d = 1.0f/(float) output.Length;
            a  = (rgb1 >> 24) & 0xff;
            r  = (rgb1 >> 16) & 0xff;
            g  = (rgb1 >> 8)  & 0xff;
            b  = (rgb1)       & 0xff;
            a1 = ((rgb2 >> 24) & 0xff) - a;
            r1 = ((rgb2 >> 16) & 0xff) - r;
            g1 = ((rgb2 >> 8)  & 0xff) - g;
            b1 = ((rgb2)       & 0xff) - b;
            int length = output.Length;
            for (int i = 0; i < length; i++)
            {
                // The +0.5 rounds each channel. For length 2 and a channel going from 0 to 255,
                // the entries are 0 and 128.
                output[i] = (((int)(a + i*a1*d+0.5)) << 24) |
                            (((int)(r + i*r1*d+0.5)) << 16) |
                            (((int)(g + i*g1*d+0.5)) << 8 ) |
                            ((int)(b + i*b1*d+0.5));                
            }
        }
		
		#endregion

        /// <summary>
        /// Negates y so that upward world coordinates become downward screen coordinates; z is
        /// discarded.
        /// </summary>
        public static Vector2 ConvertTo2DScreenSpace(Vector3 pos)
        {
            return new Vector2 {x = pos.x, y = -pos.y};
        }
        
        public static Vector2 WorldToCanvas(this Canvas canvas, Vector3 world_position, Camera camera = null)
        {
            if (camera == null) camera = Camera.main;
        
            var viewportPosition = camera.WorldToViewportPoint(world_position);
            var canvas_rect = canvas.GetComponent<RectTransform>();
        
            // Maps viewport 0..1 to coordinates centred on the canvas: on an 800-wide canvas,
            // viewport x 0.5 gives 0 and x 1 gives 400.
            return new Vector2(
                (viewportPosition.x * canvas_rect.sizeDelta.x) - (canvas_rect.sizeDelta.x * 0.5f),
                (viewportPosition.y * canvas_rect.sizeDelta.y) - (canvas_rect.sizeDelta.y * 0.5f));
        }

        public static Texture2D createTransparentTexture(int width, int height, bool useScaleMultiplier = true)
        {
            return createTexture(width, height, Color.transparent, useScaleMultiplier);
        }

        public static Texture2D createTexture(int width, int height, Color color, bool useScaleMultiplier = true)
        {
            if (useScaleMultiplier)
            {
                // When the atlas multiplier is not 1, the sizes are scaled and truncated: 100 at
                // 1.5 becomes 150.
                float atlasMultiplier = global::ScreenUtils.GetAtlasMultiplier();
                if (Math.Abs(atlasMultiplier - 1.0f) > 0.0f)
                {
                    width = (int)(width * atlasMultiplier);
                    height = (int)(height * atlasMultiplier);
                }
            }

            Texture2D res = new Texture2D(width, height, TextureFormat.ARGB32, false);

            UnityEngine.Color[] pixels = new UnityEngine.Color[width * height];
            for (int i = 0; i < pixels.Length; i++)
            {
                pixels[i] = color;
            }

            res.SetPixels(pixels);
            res.Apply();

            return res;
        }

        /// <summary>
        /// incX reduces to 1/targetWidth. Pixel px is row-major at column px % targetWidth and row
        /// px / targetWidth, and it samples the source at those normalised coordinates; with width
        /// 4, px 5 samples (0.25, 1/targetHeight).
        /// </summary>
        public static Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight)
        {

            Texture2D result = new Texture2D(targetWidth, targetHeight, source.format, true);
            UnityEngine.Color[] rpixels = result.GetPixels(0);

            float incX = (1.0f / source.width) * ((float)source.width / targetWidth);
            float incY = (1.0f / source.height) * ((float)source.height / targetHeight);


            for (int px = 0; px < rpixels.Length; px++)
            {
                rpixels[px] = source.GetPixelBilinear(incX * ((float)px % targetWidth),
                                    incY * ((float)Mathf.Floor(px / targetWidth)));
            }

            // Only mip level 0 is written; Apply with its default arguments rebuilds the other mip
            // levels from it.
            result.SetPixels(rpixels, 0);
            result.Apply();

            return result;

        }

        public static void SetOnClickListener(this Button button, UnityEngine.Events.UnityAction action)
        {
            if (button != null)
            {
                // Clearing the runtime listeners first means repeated calls replace the action
                // instead of stacking it; listeners added in the Inspector are not removed.
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(action);
            }
            else
            {
                Debug.LogError("Cancel add click listener coz button null");
            }
        }

        public static bool ScreenPointToLocal(Vector2 screenPoint, RectTransform parent, out Vector2 localPoint)
        {
            // Looks up the active object named "Main Canvas" on every call; screenPoint is
            // multiplied by that canvas's scaleFactor before conversion.
            float canvasMultiplier = GameObject.Find("Main Canvas").GetComponent<Canvas>().scaleFactor;
            return RectTransformUtility.ScreenPointToLocalPointInRectangle(parent, screenPoint * canvasMultiplier, Camera.main, out localPoint);
        }

        public static Vector2 GetCanvasSize()
        {
            return
                ((RectTransform)
                 GameObject.Find("Main Canvas").GetComponent<Canvas>().transform).sizeDelta;
        }

        public static bool IsInputInsideRect(Transform transform)
        {
            // The cast throws when the transform is not a RectTransform.
            return IsInputInsideRect((RectTransform) transform);
        }

        public static bool IsInputInsideRect(RectTransform rectTransform)
        {
            return RectTransformUtility.RectangleContainsScreenPoint(rectTransform, InputPositionManager.LastInputPos, Camera.main);
        }

        /// <summary>
        /// Returns true on every platform, so callers always take their touch path.
        /// </summary>
        public static bool IsTouchDevice()
        {
            return true;
        }
    }
}
