/*
 * Fills a player avatar slot from player info data, or turns the slot into a "+N" counter for
 * friends who do not fit. SetData picks the path through UpdateImage: download from a URL the data
 * already carries, or first ask the Facebook Graph API for the profile picture URL. Both paths end
 * in the DownloadImage coroutine, which creates the shared texture, fills it once the download
 * completes and shows the raw image. Pending downloads are stopped when the object is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Sources.SG.Client.QHS.Services.Server.Response.DataObject;

namespace RENNOTIA.Client.QHS
{
    public class QHSPlayerImageViewController : QHSViewController
    {
        private const int IMAGE_SIZE = 128;
        [SerializeField] private RawImage SocialUserImage;
        [SerializeField] private Image ExtraFriendsImage;
        [SerializeField] private Text AmountOfExtraFriendsText;
        private Texture2D UserImageTex2D;
        public IQHSBasePlayerInfoData SocialUserInfoData { get; set; }


        public void SetData(IQHSBasePlayerInfoData socialUserInfoData)
        {
            SocialUserInfoData = socialUserInfoData;
            UpdateImage(socialUserInfoData);
            if (ExtraFriendsImage != null)
            {
                ExtraFriendsImage.gameObject.SetActive(false);
            }
            // DownloadImage runs up to its first yield inside StartCoroutine, so a direct URL
            // download has already created the texture. It is still null only when no download has
            // started on this component, for example while the Facebook lookup is pending, and the
            // image then stays hidden until a download completes.
            if (UserImageTex2D == null)
            {
                SocialUserImage.gameObject.SetActive(false);
            }
        }


        public void SetExtraData(int amount)
        {
            // Used for the last slot of a full row; for example, amount 4 shows "+4" in place of
            // an avatar.
            SocialUserImage.gameObject.SetActive(false);
            ExtraFriendsImage.gameObject.SetActive(true);
            AmountOfExtraFriendsText.text = string.Format("+{0}", amount);
        }

        private void UpdateImage(IQHSBasePlayerInfoData socialUserInfoData)
        {
            // A non-null URL wins even when it is empty. Otherwise named non-guest players go
            // through the Facebook lookup, and anyone else gets no image.
            if (socialUserInfoData.FriendsImageURL != null)
            {
                StartCoroutine(DownloadImage(socialUserInfoData, socialUserInfoData.FriendsImageURL));
            }
            else if (!string.IsNullOrEmpty(socialUserInfoData.FirstName) && socialUserInfoData.FirstName != "Guest")
            {
                GetProfileImageURL_FBApi(socialUserInfoData);
            }
            else
            {
                SocialUserImage.gameObject.SetActive(false);
            }
        }


        private void GetProfileImageURL_FBApi(IQHSBasePlayerInfoData socialUserInfoData)
        {
            string facebookID = null;
            // For the local player, the Facebook id comes from the account rather than from the
            // passed data.
            if (socialUserInfoData.ID == Client.Account.PlayerInfo.ID)
            {
                facebookID = Client.Account.PlayerInfo.FacebookId;
            }
            else if (!string.IsNullOrEmpty(socialUserInfoData.FacebookId))
            {
                facebookID = socialUserInfoData.FacebookId;
            }
            else
            {
                SocialUserImage.gameObject.SetActive(false);
            }

            Client.Facebook.API(CreateProfileImageQuery(facebookID, width: IMAGE_SIZE, height: IMAGE_SIZE), Facebook.HttpMethod.GET, result =>
            {
                if (result.Error != null)
                {
                    Client.Logger.LogError(result.Error);
                    return;
                }

                // With redirect=false the picture endpoint answers with JSON holding the image
                // URL, which is read here and then downloaded.
                var friendsImageUrlJsonData = Client.Serializer.Deserialize<QHSFacebookData.FBFriendProfileJsonData>(result.Text);
                string profileImageURL = friendsImageUrlJsonData.FbFriendProfileUrlData.URL;
                StartCoroutine(DownloadImage(socialUserInfoData, profileImageURL));
            });
        }

        private string CreateProfileImageQuery(string facebookID, int? width = null, int? height = null, string type = null)
        {
            // The options always include redirect=false, so the query always gets the "?g" suffix;
            // for example, id "42" at 128 by 128 gives
            // "42/picture?g&width=128&height=128&redirect=false".
            string query = string.Format("{0}/picture", facebookID);

            string options = width.HasValue ? "&width=" + width : string.Empty;
            options += height.HasValue ? "&height=" + height : string.Empty;
            options += type != null ? "&type=" + type : string.Empty;
            options += "&redirect=false";

            if (options != string.Empty)
            {
                query += "?g" + options;
            }

            return query;
        }


        private IEnumerator DownloadImage(IQHSBasePlayerInfoData socialUserInfoData, string imageUrl)
        {
            // Zero-sized placeholder that LoadImageIntoTexture resizes to the downloaded image;
            // each call replaces the shared texture field.
            UserImageTex2D = new Texture2D(0, 0, TextureFormat.ARGB4444, false, true);
            UserImageTex2D.filterMode = FilterMode.Bilinear;

            using (WWW www = new WWW(imageUrl))
            {
                yield return www;
                www.LoadImageIntoTexture(UserImageTex2D);
                SocialUserImage.texture = UserImageTex2D;
                SocialUserImage.gameObject.SetActive(true);
            }
        }


        private void OnDestroy()
        {
            // Stops pending downloads so that no texture is assigned to a destroyed image.
            StopAllCoroutines();
        }
    }
}
