using System;
using System.Collections.Generic;
using Assets.Scripts.lib.superTween;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.lib.textureFactory
{
    /// <summary>
    /// Puts sprites loaded through TextureFactory on UI Images. Dic holds the images still waiting
    /// for their sprite; when an image is asked for another sprite before the first arrives, only
    /// the last one is shown.
    /// </summary>
    public static class SpriteFactory
    {
        public static Dictionary<Image, string> Dic = new Dictionary<Image, string>();

        /// <summary>
        /// Time of the fade-in of a sprite shown with _alphaIn.
        /// </summary>
        private const float ALPHA_TIME = 0.2f;

        public static void SetSprite(Image _image, string _path, bool _doNotDispose, bool _autoReload, bool _alphaIn, Action _loadOverCallBack, Action _reloadOverCallBack)
        {
            Dic[_image] = _path;
            Action<Sprite> callBack = delegate (Sprite _sprite)
            {
                string path;
                if (!Dic.TryGetValue(_image, out path) || path != _path)
                {
                    return;
                }
                Dic.Remove(_image);
                if (_image == null)
                {
                    return;
                }
                _image.sprite = _sprite;
                if (_alphaIn)
                {
                    // Fades up to the alpha the image was made with.
                    float alpha = _image.color.a;
                    SuperTween.Instance.To(0, alpha, ALPHA_TIME, delegate (float _value)
                    {
                        if (_image != null)
                        {
                            Color color = _image.color;
                            color.a = _value;
                            _image.color = color;
                        }
                    }, null);
                }
                if (_loadOverCallBack != null)
                {
                    _loadOverCallBack();
                }
            };
            TextureFactory.Instance.GetTexture<Sprite>(_path, callBack, _doNotDispose);
        }
    }
}
