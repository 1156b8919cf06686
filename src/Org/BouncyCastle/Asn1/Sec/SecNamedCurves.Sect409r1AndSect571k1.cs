/*
 * Supplies SEC 2 binary-field curve parameters through holder subclasses. The first builds the
 * curve, base point, order, cofactor and seed from fixed values in CreateParameters. The second
 * exposes one shared instance.
 */
using System;

using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Utilities;
using Org.BouncyCastle.Utilities.Encoders;

namespace Org.BouncyCastle.Asn1.Sec
{
	/**
	 * A Holder for named Curves defined in SEC 2 as Object Identifiers.
	 */
	public sealed partial class SecNamedCurves
	{
		internal partial class Sect409r1Holder
			: X9ECParametersHolder
		{
			protected override X9ECParameters CreateParameters()
			{
				BigInteger A = BigInteger.One;

				BigInteger B = FromHex(
						"0021A5C2C8EE9FEB5C4B9A753B7B476B7FD6422EF1F3DD674761FA99D6AC27C8"
						+ "A9A197B272822F6CD57A55AA4F50AE317B13545F");

				byte[] S = Hex.Decode("4099B5A457F9D69F79213D094C4BCD4D4262210B");

				BigInteger N = FromHex("010000000000000000000000000000000000000000000000000001E2AAD6A612F33307BE5FA47C3C9E052F838164CD37D9A21173");
				BigInteger H = BigInteger.ValueOf(2);

				// Sect409r1Holder.B names the int field, because the local BigInteger B hides it.
				// With AB, it gives the field degree 409 and reduction term 87.
				ECCurve curve = new F2mCurve(Sect409r1Holder.B, AB, A, B, N, H);

				// The leading 04 marks an uncompressed encoding: the x coordinate followed by the
				// y coordinate.
				X9ECPoint G = new X9ECPoint(curve, Hex.Decode(
						"04"
						+ "015D4860D088DDB3496B0C6064756260441CDE4AF1771D4DB01FFE5B34E59703DC255A868A1180515603AEAB60794E54BB7996A70061B1CFAB6BE5F32BBFA78324ED106A7636B9C5A7BD198D0158AA4F5488D08F38514F1FDF4B4F40D2181B3681C364BA0273C706"));

				return new X9ECParameters(curve, G, N, H, S);
			}

			private Sect409r1Holder() {
			}

			private const int B = 409;
			private const int AB = 87;
		}

		internal partial class Sect571k1Holder
			: X9ECParametersHolder
		{
			private const int ReferenceConstant_ = 571;
			private const int ReferenceConstants_ = 2;
			private const int ReferenceConstants__ = 5;
			private const int ReferenceConstantss_ = 10;

			private Sect571k1Holder() {
			}

			/// <summary>
			/// The constructor is private, so this is the only instance.
			/// </summary>
			internal static readonly X9ECParametersHolder Instance = new Sect571k1Holder();
		}
	}
}
