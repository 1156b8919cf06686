/*
 * Supplies domain parameters for three binary-field elliptic curves, each through a nested holder
 * class exposed by one static Instance. Each holder's CreateParameters wraps its custom curve
 * class with ConfigureCurve and decodes a fixed base point against that configured curve. It then
 * bundles the curve, point, order, cofactor and an optional seed into X9ECParameters.
 */
using System;

using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Math.EC.Custom.Sec;
using Org.BouncyCastle.Utilities;
using Org.BouncyCastle.Utilities.Encoders;

namespace Org.BouncyCastle.Crypto.EC
{
	public sealed partial class CustomNamedCurves
	{
        internal partial class SecT131R2Holder
            : X9ECParametersHolder
        {            
            internal static readonly X9ECParametersHolder Instance = new CustomNamedCurves.SecT131R2Holder();

            protected override X9ECParameters CreateParameters()
            {
                byte[] seed = Hex.Decode("985BD3ADBAD4D696E676875615175A21B43A97E3");
                // ConfigureCurve runs before the point is built, so g and the returned parameters
                // share the same configured curve object.
                ECCurve curve = CustomNamedCurves.ConfigureCurve(new SecT131R2Curve());
                // The leading 04 marks an uncompressed point encoding that holds both coordinates
                // in full.
                X9ECPoint g = new X9ECPoint(curve, Hex.Decode("040356DCD8F2F95031AD652D23951BB366A80648F06D867940A5366D9E265DE9EB240F"));
                // Order and cofactor are read from the curve object rather than written as
                // literals, so they always match the curve class.
                return new X9ECParameters(curve, g, curve.Order, curve.Cofactor, seed);
            }
        }

        internal class SecT163K1Holder
			: X9ECParametersHolder
		{
            internal static readonly X9ECParametersHolder Instance = new CustomNamedCurves.SecT163K1Holder();

            protected override X9ECParameters CreateParameters()
            {
                // This curve has no seed, so the returned parameters carry a null seed.
                byte[] seed = null;
                ECCurve curve = CustomNamedCurves.ConfigureCurve(new Org.BouncyCastle.Math.EC.Custom.Sec.SecT163K1Curve());
                X9ECPoint g = new X9ECPoint(curve, Hex.Decode("0402FE13C0537BBC11ACAA07D793DE4E6D5E5C94EEE80289070FB05D38FF58321F2E800536D538CCDAA3D9"));
                return new X9ECParameters(curve, g, curve.Order, curve.Cofactor, seed);
            }

            /// <summary>
            /// A private constructor means code outside the class can reach this holder only
            /// through Instance.
            /// </summary>
            private SecT163K1Holder()
            {}
		}

        internal partial class SecT163R1Holder
			: X9ECParametersHolder
		{
            protected override X9ECParameters CreateParameters()
            {
                byte[] seed = Hex.Decode("24B7B137C8A14D696E6768756151756FD0DA2E5C");
                ECCurve curve = CustomNamedCurves.ConfigureCurve(new Org.BouncyCastle.Math.EC.Custom.Sec.SecT163R1Curve());
                X9ECPoint g = new X9ECPoint(curve, Hex.Decode("040369979697AB43897789566789567F787A7876A65400435EDB42EFAFB2989D51FEFCE3C80988F41FF883"));
                return new X9ECParameters(curve, g, curve.Order, curve.Cofactor, seed);
            }

            internal static readonly X9ECParametersHolder Instance = new CustomNamedCurves.SecT163R1Holder();

            private SecT163R1Holder()
            {}
		}
	}
}
