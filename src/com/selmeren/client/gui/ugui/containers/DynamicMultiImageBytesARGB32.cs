using UnityEngine;

namespace com.selmeren.client.gui.ugui.containers
{
    /// <summary>
    /// A DynamicMultiImage whose sprites are kept as image bytes (a TextAsset per path) and
    /// decoded into an ARGB32 texture when shown.
    /// </summary>
    public class DynamicMultiImageBytesARGB32 : DynamicMultiImage
    {
        protected override Sprite LoadSprite(string path)
        {
            TextAsset asset = Resources.Load<TextAsset>(path);
            if (asset == null)
            {
                return null;
            }
            Texture2D texture = new Texture2D(4, 4, TextureFormat.ARGB32, false);
            texture.LoadImage(asset.bytes);
            Sprite s = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            s.name = path.Substring(path.LastIndexOf('/') + 1);
            return s;
        }
    }
}
