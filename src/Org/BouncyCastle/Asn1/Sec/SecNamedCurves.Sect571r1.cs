/*
 * Builds the SEC 2 domain parameters for the binary-field curve sect571r1 from fixed constants:
 * coefficient a is one, b and the order come from hex, the cofactor is two, and the generator is
 * decoded against the curve object built from these values.
 */
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Utilities.Encoders;

namespace Org.BouncyCastle.Asn1.Sec
{
	/**
	 * table of the current named curves defined in SEC 2
	 */
	public sealed partial class SecNamedCurves
	{
		internal partial class Sect571r1Holder : X9ECParametersHolder
		{
			protected override X9ECParameters CreateParameters()
			{
				BigInteger SECT571R1_A = BigInteger.One;
				BigInteger SECT571R1_B = FromHex("02F40E7E2221F295DE297117B7F3D62F5C6A97FFCB8CEFF1CD6BA8CE4A9A18AD84FFABBD8EFA59332BE7AD6756A66E294AFD185A78FF12AA520E4DE739BACA0C7FFEFF7F2955727A");
				// The seed is only carried into the result; nothing here derives values from it.
				byte[] SECT571R1_S = Hex.Decode("2AA058F73A0E33AB486B0F610410C53A7F132310");
				BigInteger SECT571R1_N = FromHex("03FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFE661CE18FF55987308059B186823851EC7DD9CA1161DE93D5174D66E8382E9BB2FE84E47");
				// With cofactor 2, the curve holds 2·n points, and G generates the subgroup of
				// order n.
				BigInteger SECT571R1_H = BigInteger.ValueOf(2);
				ECCurve SECT571R1_curve = new F2mCurve(B, 2, 5, AAB, SECT571R1_A, SECT571R1_B, SECT571R1_N, SECT571R1_H);
				// The leading 04 marks an uncompressed point encoding under SEC 1.
				X9ECPoint SECT571R1_G = new X9ECPoint(SECT571R1_curve, Hex.Decode("040303001D34B856296C16C0D40D3CD7750A93D1D2955FA80AA5F40FC8DB7B2ABDBDE53950F4C0D293CDD711A35B67FB1499AE60038614F1394ABFA3B4C850D927E1E7769C8EEC2D19037BF27342DA639B6DCCFFFEB73D69D78C6C27A6009CBBCA1980F8533921E8A684423E43BAB08A576291AF8F461BB2A8B3531D2F0485C19B16E2F1516E23DD3C1A4827AF1B8AC15B"));

				return new X9ECParameters(SECT571R1_curve, SECT571R1_G, SECT571R1_N, SECT571R1_H, SECT571R1_S);
			}
		}
	}
}
