/*
 * Reversibly turns strings into Base64 text using TripleDES in ECB mode with PKCS7 padding, keyed
 * by the MD5 hash of the _key constant. Mask and UnMask derive the same key, so UnMask restores
 * what Mask produced. UnMask returns null instead of throwing when its input can't be decoded.
 * Logs show at most the first three characters of a masked value.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Bralavia.Core.Interfaces.Logger;
using Bralavia.Core.Interfaces;

namespace Bralavia.Core.Helpers
{
    public class MaskHelper : IMaskHelper
    {
        private ILogger _logger;
        public const string _key = "<mask-key>";

        public MaskHelper(ILogger logger)
        {
            _logger = logger;
        }

        public string Mask(string itemToMask)
        {
            _logger?.Debug("Enter MaskHelper.Mask");
            byte[] ToEncryptArray = UTF8Encoding.UTF8.GetBytes(itemToMask);

            using (MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider())
            {
                // The 16-byte MD5 digest is used directly as a two-key TripleDES key.
                byte[] keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(_key));

                using (TripleDESCryptoServiceProvider tDes = new TripleDESCryptoServiceProvider() { Key = keyArray, Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 })
                {
                    ICryptoTransform cTransform = tDes.CreateEncryptor();
                    // PKCS7 pads to whole 8-byte blocks, so even an empty string yields 8 bytes
                    // and 12 Base64 characters, which is enough for the Substring in the log line
                    // below.
                    byte[] data = cTransform.TransformFinalBlock(ToEncryptArray, 0, ToEncryptArray.Length);
                    itemToMask = Convert.ToBase64String(data, 0, data.Length);
                }
            }
            _logger?.Debug($"Leave MaskHelper.Mask - [itemMasked => {itemToMask.Substring(0, 3)}...]");
            return itemToMask;
        }

        public string UnMask(string itemToUnMask)
        {
            _logger?.Debug($"Enter MaskHelper.UnMask - [itemToUnMask => {itemToUnMask?.Substring(0, Math.Min(3, itemToUnMask.Length))}...]");
            try
            {
                byte[] ToBlob = Convert.FromBase64String(itemToUnMask);
                using (MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider())
                {
                    byte[] keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(_key));

                    using (TripleDESCryptoServiceProvider tDes = new TripleDESCryptoServiceProvider() { Key = keyArray, Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 })
                    {
                        ICryptoTransform cTransform = tDes.CreateDecryptor();
                        byte[] resultArray = cTransform.TransformFinalBlock(ToBlob, 0, ToBlob.Length);
                        itemToUnMask = UTF8Encoding.UTF8.GetString(resultArray);
                    }
                }
            }
            catch (Exception)
            {
                // Null input, text that isn't Base64 and data whose padding doesn't check out all
                // end here with a null result.
                itemToUnMask = null;
            }
            _logger?.Debug($"Leave MaskHelper.UnMask - [result => {(itemToUnMask == null ? "null" : "unmasked")}]");

            return itemToUnMask;
        }
    }
}
