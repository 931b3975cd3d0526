/*
 * Encrypts activation requests as JSON with an RSA public key and decrypts them with the private
 * key, both given as XML key strings. The builder collects either key, from a string or from a
 * file, and needs at least one before it creates the activator.
 */
using System;
using System.Security.Cryptography;
using Newtonsoft.Json;

using System.Text;
using System.IO;
using NLog;
using Microsoft.Win32;
using System.Management;


namespace ZenmeBex.Web.License
{
	public class LicenseActivator
	{
		#region Lifecycle

		#endregion
		#region Properties
		public string PrivateKey { get; internal set; }
		public string PublicKey { get; internal set; }
		#endregion

		public string EncryptRequest(object request)
		{
			var rsa = new RSACryptoServiceProvider();
			rsa.FromXmlString(PublicKey);
			var content = JsonConvert.SerializeObject(request);
			// Uses PKCS#1 v1.5 padding on ASCII bytes in a single block, so JSON longer than the
			// key size minus 11 bytes makes Encrypt throw.
			var bytes = rsa.Encrypt(Encoding.ASCII.GetBytes(content), false);
			return Convert.ToBase64String(bytes);
		}
		public LicenseActivationRequest DecryptRequest(string encryptedBase64data)
		{
			var rsa = new RSACryptoServiceProvider();
			rsa.FromXmlString(PrivateKey);
			var bytes = Convert.FromBase64String(encryptedBase64data);
			var decrypted = rsa.Decrypt(bytes, false);

			// The bytes are read back as ASCII JSON, the same encoding used on the encrypting
			// side.
			return JsonConvert.DeserializeObject<LicenseActivationRequest>(Encoding.ASCII.GetString(decrypted));
		}
	}

	public class LicenseActivatorBuilder
	{
		string _publicKey;
		string _privateKey;

		public LicenseActivatorBuilder PrivateKey(string key)
		{
			_privateKey = key;
			return this;
		}
		public LicenseActivatorBuilder PrivateKeyFile(string file)
		{
			_privateKey = File.ReadAllText(file);
			return this;
		}
		public LicenseActivatorBuilder PublicKey(string key)
		{
			_publicKey = key;
			return this;
		}
		public LicenseActivatorBuilder PublicKeyFile(string file)
		{
			_publicKey = File.ReadAllText(file);
			return this;
		}

		public LicenseActivator ToActivator()
		{
			// Having only one key is allowed; the activator then works only in the direction that
			// key serves.
			if (string.IsNullOrEmpty(_publicKey) && string.IsNullOrEmpty(_privateKey))
			{
				throw new ArgumentOutOfRangeException("private or public key must be set before creating activator");
			}

			return new LicenseActivator { PrivateKey = _privateKey, PublicKey = _publicKey };
		}
	}


}
