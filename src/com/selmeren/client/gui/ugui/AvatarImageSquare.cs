using com.selmeren.client.phone;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.gui.ugui
{
    /// <summary>
    /// A square avatar drawn from a part of a texture: a cell of the shared avatar atlas, or the
    /// whole of a texture of its own. It remembers whose avatar it shows, so the same avatar is
    /// not applied twice.
    /// </summary>
    public class AvatarImageSquare : RawImage
    {
        private string avatarName;

        /// <summary>
        /// Holds the atlas cell: while this image keeps the beacon, the cell is not given to
        /// another avatar.
        /// </summary>
        private AvatarManagerSquare.Beacon beacon;

        /// <summary>
        /// The name of the player whose avatar is shown, or null when none is.
        /// </summary>
        public new string name
        {
            get { return avatarName; }
        }

        /// <summary>
        /// Shows the size x size square at (x, y) of the texture.
        /// </summary>
        public void Init(string name, AvatarManagerSquare.Beacon beacon, Texture2D texture, int size, int x, int y)
        {
            avatarName = name;
            this.beacon = beacon;
            this.texture = texture;
            if (texture != null && texture.width > 0 && texture.height > 0)
            {
                float w = texture.width;
                float h = texture.height;
                uvRect = new Rect(x / w, y / h, size / w, size / h);
            }
        }

        /// <summary>
        /// Clears the image, so that no avatar is shown and the next one is applied anew.
        /// </summary>
        public void ResetAvatar()
        {
            avatarName = null;
            beacon = null;
            texture = null;
            uvRect = new Rect(0, 0, 1, 1);
        }
    }
}
