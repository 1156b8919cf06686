/*
 * Builds a readable signature name such as "SHA256withRSAandMGF1" or "SHA384withECDSA" from an
 * X.509 signature AlgorithmIdentifier. It reads the parameters only for RSASSA-PSS and
 * ECDSA-with-SHA2, and uses GetDigestAlgName to turn the digest OID inside them into a short name.
 */
using System;

using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Asn1.CryptoPro;
using Org.BouncyCastle.Asn1.Nist;
using Org.BouncyCastle.Asn1.Oiw;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.TeleTrust;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Crypto;

namespace Org.BouncyCastle.X509
{
	class X509SignatureUtilities
	{
		/// <summary>
		/// Lets an explicit ASN.1 NULL in the parameters be treated the same as absent parameters.
		/// </summary>
		private static readonly Asn1Null derNull = DerNull.Instance;

		internal static void SetSignatureParameters(
			ISigner signature,
			Asn1Encodable parameters)
		{
			if (parameters != null && !derNull.Equals(parameters))
			{
			}
		}

		internal static string GetSignatureName(AlgorithmIdentifier sigAlgId)
		{
			Asn1Encodable parameters = sigAlgId.Parameters;
			if (parameters != null && !derNull.Equals(parameters))
			{
				if (sigAlgId.Algorithm.Equals(PkcsObjectIdentifiers.IdRsassaPss))
				{
					RsassaPssParameters d = RsassaPssParameters.GetInstance(parameters);
					// The name always ends in "MGF1", whatever mask generation settings the PSS
					// parameters carry.
					return GetDigestAlgName(d.HashAlgorithm.Algorithm) + "withRSAandMGF1";
				}
				if (sigAlgId.Algorithm.Equals(X9ObjectIdentifiers.ECDsaWithSha2))
				{
					Asn1Sequence s = Asn1Sequence.GetInstance(parameters);
					// The first element of the parameter sequence is cast directly to an OID, so a
					// sequence whose first element is not an OID throws InvalidCastException.
					return GetDigestAlgName((DerObjectIdentifier)s[0]) + "withECDSA";
				}
			}
			// Other algorithms, and ones with absent or NULL parameters, come back as the dotted
			// OID string.
			return sigAlgId.Algorithm.Id;
		}

		static string GetDigestAlgName(
			DerObjectIdentifier digestAlgOid)
		{
			if (PkcsObjectIdentifiers.MD5.Equals(digestAlgOid))
			{
				return "MD5";
			}
			else if (OiwObjectIdentifiers.IdSha1.Equals(digestAlgOid))
			{
				return "SHA1";
			}
			else if (NistObjectIdentifiers.IdSha224.Equals(digestAlgOid))
			{
				return "SHA224";
			}
			else if (NistObjectIdentifiers.IdSha256.Equals(digestAlgOid))
			{
				return "SHA256";
			}
			else if (NistObjectIdentifiers.IdSha384.Equals(digestAlgOid))
			{
				return "SHA384";
			}
			else if (NistObjectIdentifiers.IdSha512.Equals(digestAlgOid))
			{
				return "SHA512";
			}
			else if (TeleTrusTObjectIdentifiers.RipeMD128.Equals(digestAlgOid))
			{
				return "RIPEMD128";
			}
			else if (TeleTrusTObjectIdentifiers.RipeMD160.Equals(digestAlgOid))
			{
				return "RIPEMD160";
			}
			else if (TeleTrusTObjectIdentifiers.RipeMD256.Equals(digestAlgOid))
			{
				return "RIPEMD256";
			}
			else if (CryptoProObjectIdentifiers.GostR3411.Equals(digestAlgOid))
			{
				return "GOST3411";
			}

			// An unmapped digest gives its dotted OID, so the caller builds a name like
			// "<oid>withECDSA".
			return digestAlgOid.Id;
		}
	}
}
