/*
 * Loads a picked image file into the avatar RawImage, and can upload that image or ask the server
 * to remove the avatar. SetSpriteObject must register the target object first, because SetAvatar
 * and SetAlphaZero read it without a null check. Upload and removal both build the shared static
 * avatarForm and then start avatarUploadRemoveResponce on the client's parentBehaviour, since a
 * static method cannot start a coroutine by itself. All state is static, so every instance and
 * caller shares one image path, one form and one target.
 */
using com.selmeren.client;
using com.selmeren.client.gui;
using com.selmeren.client.data;
using com.selmeren.util;

namespace Plugins
{
    using UnityEngine;
    using System;
    using System.Collections;
    using System.IO;
    using UnityEngine.UI;

    public class ImagePickerListener : MonoBehaviour
    {
        /// <summary>
        /// Set by SetAvatar. startUploadAvatar reads the file again from this path instead of
        /// reusing the bytes already loaded.
        /// </summary>
        public static string imagePath;
        private static WWW avatarRequest;
        private static WWWForm avatarForm;
        private static GameObject currentAvatarObj;
        private static RawImage rawImg;
        public static bool autoUpload = false;

        public void SetAvatar(String pathImage)
        {
            if (string.IsNullOrEmpty(pathImage))
            {
                Logger.debug("Image path is invalid!");
                return;
            }

            imagePath = pathImage;
            byte[] avatarTextureBytes;
            try
            {
                // If opening or reading the file fails, a warning is logged and the avatar is left
                // unchanged.
                var fileStream = File.Open(imagePath, FileMode.Open, FileAccess.Read);
                avatarTextureBytes = new byte[fileStream.Length];
                fileStream.Read(avatarTextureBytes, 0, avatarTextureBytes.Length);
                fileStream.Flush();
                fileStream.Close();
            }
            catch (Exception)
            {
                Logger.warn("Read image file error!");
                return;
            }
            if (avatarTextureBytes.Length > 0)
            {
                // LoadImage replaces this starting size with the decoded image's own size, so
                // ScaleTexture then brings the texture to the full avatar size times the atlas
                // multiplier.
                Texture2D takePic = new Texture2D(DefaultKeySet.AvatarSize.FULL_SIZE.getWidth() * ScreenUtils.GetAtlasMultiplier(), DefaultKeySet.AvatarSize.FULL_SIZE.getHeight() * ScreenUtils.GetAtlasMultiplier());
                takePic.LoadImage(avatarTextureBytes);
                takePic.Apply();
                Texture2D scaledTakenPic = UIUtils.ScaleTexture(takePic, DefaultKeySet.AvatarSize.FULL_SIZE.getWidth() * ScreenUtils.GetAtlasMultiplier(),
                                                                     DefaultKeySet.AvatarSize.FULL_SIZE.getHeight() * ScreenUtils.GetAtlasMultiplier());

                // Only an object that carries a RawImage gets the new texture. Its color is reset
                // to opaque white, so an earlier SetAlphaZero no longer hides it.
                if (currentAvatarObj.GetComponent<RawImage>())
                {
                    rawImg = currentAvatarObj.GetComponent<RawImage>();
                    rawImg.texture = scaledTakenPic;
                    rawImg.color = new Color(1f, 1f, 1f, 1f);
                }

                // When autoUpload is set, picking an image also sends it, using the stored name
                // and encrypted password.
                if (autoUpload)
                {
                    startUploadAvatar(Env.GetMe().getName(), Env.GetString(DefaultKeySet.PASSWORD_ENCRYPTED));
                }
            }
            else
            {
                Logger.debug("Avatar size = 0!");
                return;
            }
        }

        public static void startUploadAvatar(string username, string pass)
        {
            if (string.IsNullOrEmpty(imagePath))
            {
                return;
            }

            avatarForm = new WWWForm();
            byte[] avatarTextureBytes;
            try
            {
                var fileStream = File.Open(imagePath, FileMode.Open, FileAccess.Read);
                avatarTextureBytes = new byte[fileStream.Length];
                fileStream.Read(avatarTextureBytes, 0, avatarTextureBytes.Length);
                fileStream.Flush();
                fileStream.Close();
            }
            catch
            {
                Logger.warn("Read image file error!");
                return;
            }
            if (avatarTextureBytes.Length > 0)
            {
                avatarForm.AddBinaryData("avatar", avatarTextureBytes);
                avatarForm.AddField("userName", username);
                avatarForm.AddField("password", pass);
                // Unity runs a coroutine up to its first yield inside StartCoroutine, so the WWW
                // request is created with this form right away.
                Env.GetClient().parentBehaviour.StartCoroutine(avatarUploadRemoveResponce());
            }
            else
            {
                Logger.debug("Avatar size = 0!");
                return;
            }
        }

        public static IEnumerator avatarUploadRemoveResponce()
        {
            Logger.debug("Uploading... Wait please!");
            // Upload and removal post to the same URL and differ only in their form fields.
            WWW avatarRequest = new WWW(Env.GetString(DefaultKeySet.URL_AVATAR_UPLOAD_PATH), avatarForm);
            yield return avatarRequest;
            if (string.IsNullOrEmpty(avatarRequest.error))
            {
                // Only a response body of exactly "1" counts as success. Any other body is logged
                // as a failure.
                if (avatarRequest.text == "1")
                {
                    Logger.debug("Upload/remove succeeded");
                }
                else
                {
                    Logger.warn("Something wrong! Try again.");
                }
            }
            else
            {
                Logger.warn("Error : " + avatarRequest.error);
            }
            avatarRequest.Dispose();
        }

        public static void SetSpriteObject(GameObject obj)
        {
            if (obj != null)
            {
                currentAvatarObj = obj;
            }
        }

        public static void RemoveAvatar(string username, string pass)
        {
            if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(pass))
            {
                Logger.warn("Remove avatar: user/pass is incorrect");
                return;
            }
            avatarForm = new WWWForm();
            avatarForm.AddField("avatarRemove", "true");
            avatarForm.AddField("userName", username);
            avatarForm.AddField("password", pass);
            Env.GetClient().parentBehaviour.StartCoroutine(avatarUploadRemoveResponce());
            // The avatar is hidden at once, without waiting for the server's reply.
            SetAlphaZero();
        }

        public static void SetAlphaZero()
        {
            rawImg = currentAvatarObj.GetComponent<RawImage>();
            if (rawImg)
            {
                // This color is fully transparent, so the image keeps its place but shows nothing
                // until SetAvatar restores opaque white.
                rawImg.color = new Color(0, 0, 0, 0);
            }
        }
    }
}
