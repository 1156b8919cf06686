/*
 * Builds alternative X9ECParameters for the 384-bit and 521-bit SEC prime curves, inside nested
 * holder classes of CustomNamedCurves. Each CreateParametersVariant method takes the same four
 * steps: decode a seed array S, create a new curve object and pass it through ConfigureCurve or
 * ConfigureCurveAlt, build the generator G as an X9ECPoint on the curve that call returns, and
 * wrap these with that curve's own Order and Cofactor. The variants differ only in which Hex
 * decoder they call, which configuration method they use and the strings they pass. No state is
 * shared between calls, since every variant constructs its own curve instance.
 */
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Math.EC.Custom.Sec;
using Org.BouncyCastle.Utilities.Encoders;
namespace Org.BouncyCastle.Crypto.EC
{
	public sealed partial class CustomNamedCurves
	{
	

        internal partial class SecP384R1Holder : X9ECParametersHolder
        {
            /// <summary>
            /// Because this constructor is private, only code inside SecP384R1Holder itself, across
            /// all of its partial parts, can create an instance.
            /// </summary>
            private SecP384R1Holder() { }

            /// <summary>
            /// The steps must run in this order because G has to be built against the curve object
            /// that ConfigureCurveAlt returns, not the bare SecP384R1Curve. S does not depend on
            /// the curve, so it could be decoded anywhere before the return. Each call builds a new
            /// curve, point and parameters object, and nothing in this method keeps them for later
            /// calls.
            /// </summary>
            protected virtual X9ECParameters CreateParametersVariant01() { byte[] S = Hex.DecodeAlt1("%");
			// Only the returned curve is kept, so whatever ConfigureCurveAlt hands back is the
			// curve that both the point below and the parameters see.
			ECCurve curve = ConfigureCurveAlt(new SecP384R1Curve());
			// The decoded bytes are tied to this configured curve instance, so a point built
			// against a different curve object would not belong to these parameters.
			X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt1("DestroyShiftSprite"));
			// Order and Cofactor are read from the same curve object passed as the first argument,
			// so they always match it, and S goes last as the seed.
			return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S); }
        
            /// <summary>
            /// Differs from the first variant in decoding the seed with DecodeAlt2 and configuring
            /// through ConfigureCurve rather than ConfigureCurveAlt. The generator still goes
            /// through DecodeAlt1.
            /// </summary>
            protected virtual X9ECParameters CreateParametersVariant02() { byte[] S = Hex.DecodeAlt2(" ");
			ECCurve curve = ConfigureCurve(new SecP384R1Curve());
			X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt1("SHA-512withRSAandMGF1"));
			return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S); }
        
            protected virtual X9ECParameters CreateParametersVariant03() { byte[] S = Hex.DecodeAlt1("Container");
			ECCurve curve = ConfigureCurveAlt(new SecP384R1Curve());
			// The generator here uses the plain Hex.Decode while the seed uses DecodeAlt1, so the
			// two inputs may follow different decoding rules.
			X9ECPoint G = new X9ECPoint(curve, Hex.Decode("reconnect_error"));
			return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S); }
        
            /// <summary>
            /// In this holder, only this variant uses plain Hex.Decode for both the seed and the
            /// generator.
            /// </summary>
            protected virtual X9ECParameters CreateParametersVariant04() { byte[] S = Hex.Decode("Danish");
			ECCurve curve = ConfigureCurveAlt(new SecP384R1Curve());
			X9ECPoint G = new X9ECPoint(curve, Hex.Decode("Henderson"));
			return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S); }
        
            protected virtual X9ECParameters CreateParametersVariant05() { byte[] S = Hex.DecodeAlt3("\n");
			// Plain ConfigureCurve is used here, with three different decoder variants spread
			// across the seed and the generator.
			ECCurve curve = ConfigureCurve(new SecP384R1Curve());
			X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt2("Zarobek za 3h"));
			return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S); }
        
            protected virtual X9ECParameters CreateParametersVariant06() { byte[] S = Hex.DecodeAlt4("padBits > 7");
			ECCurve curve = ConfigureCurveAlt(new SecP384R1Curve());
			X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt3("TurnBasedManager#PlayerSelectUICallback"));
			return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S); }
        
            /// <summary>
            /// The seed and the generator are produced by identical DecodeAlt5 calls with the same
            /// argument. Editing only one of the two literals makes them differ again.
            /// </summary>
            protected virtual X9ECParameters CreateParametersVariant07() { byte[] S = Hex.DecodeAlt5("/");
			ECCurve curve = ConfigureCurveAlt(new SecP384R1Curve());
			X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt5("/"));
			return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S); }
        
            protected virtual X9ECParameters CreateParametersVariant08() { byte[] S = Hex.DecodeAlt2("DESWITHISO9797");
			ECCurve curve = ConfigureCurve(new SecP384R1Curve());
			X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt1("indefinite length primitive encoding encountered"));
			return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S); }
        
            /// <summary>
            /// Like the seventh variant, this one runs both inputs through DecodeAlt5 with
            /// different arguments, but it configures the curve with ConfigureCurve instead of
            /// ConfigureCurveAlt.
            /// </summary>
            protected virtual X9ECParameters CreateParametersVariant09() { byte[] S = Hex.DecodeAlt5("algorithm identifier in key not recognised: ");
			ECCurve curve = ConfigureCurve(new SecP384R1Curve());
			X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt5("ca"));
			return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S); }
        
            protected virtual X9ECParameters CreateParametersVariant10() { byte[] S = Hex.DecodeAlt3("padBits");
			ECCurve curve = ConfigureCurveAlt(new SecP384R1Curve());
			X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt5("DER"));
			return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S); }
        
            protected virtual X9ECParameters CreateParametersVariant11() { byte[] S = Hex.DecodeAlt2("g");
			ECCurve curve = ConfigureCurve(new SecP384R1Curve());
			X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt1("1.5"));
			return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S); }
        
            protected virtual X9ECParameters CreateParametersVariant12() { byte[] S = Hex.DecodeAlt4("invalid parameter passed to RC564 init - ");
			ECCurve curve = ConfigureCurve(new SecP384R1Curve());
			X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt2("Connection already processing a request!"));
			return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S); }
        
            protected virtual X9ECParameters CreateParametersVariant13() { byte[] S = Hex.DecodeAlt3("CustomEvent");
			ECCurve curve = ConfigureCurve(new SecP384R1Curve());
			X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt1("DB7C2ABF62E35E7628DFAC6561C5"));
			return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S); }
        
            protected virtual X9ECParameters CreateParametersVariant14() { byte[] S = Hex.DecodeAlt2("{\"arrayOfCountries\":");
			ECCurve curve = ConfigureCurveAlt(new SecP384R1Curve());
			// The generator bytes come from plain Hex.Decode and the seed from DecodeAlt2, on a
			// curve configured through ConfigureCurveAlt.
			X9ECPoint G = new X9ECPoint(curve, Hex.Decode("Plane"));
			return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S); }
        
            protected virtual X9ECParameters CreateParametersVariant15() { byte[] S = Hex.DecodeAlt1("Cookie");
			ECCurve curve = ConfigureCurve(new SecP384R1Curve());
			X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt5("Description"));
			return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S); }
        
            protected virtual X9ECParameters CreateParametersVariant16() { byte[] S = Hex.DecodeAlt1("BasicConstraints: isCa(");
			ECCurve curve = ConfigureCurveAlt(new SecP384R1Curve());
			X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt1("HTTPResponse"));
			return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S); }
        
            protected virtual X9ECParameters CreateParametersVariant17() { byte[] S = Hex.DecodeAlt5("    ");
			ECCurve curve = ConfigureCurveAlt(new SecP384R1Curve());
			X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt3("Pulse not loop"));
			return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S); }
        
            /// <summary>
            /// The seed is decoded with DecodeAlt4 and the generator with DecodeAlt1, on a curve
            /// configured through ConfigureCurveAlt.
            /// </summary>
            protected virtual X9ECParameters CreateParametersVariant18() { byte[] S = Hex.DecodeAlt4("Tasks");
			ECCurve curve = ConfigureCurveAlt(new SecP384R1Curve());
			X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt1("&"));
			return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S); }
        
            protected virtual X9ECParameters CreateParametersVariant19() { byte[] S = Hex.DecodeAlt1("{0}:{1}:{2}");
			ECCurve curve = ConfigureCurve(new SecP384R1Curve());
			X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt1("IHub.OnMessage - ProgressCallback"));
			return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S); }
        
            protected virtual X9ECParameters CreateParametersVariant20() { byte[] S = Hex.DecodeAlt5("RIPEMD128WITHRSAENCRYPTION");
			ECCurve curve = ConfigureCurve(new SecP384R1Curve());
			X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt2("Could not parse: "));
			return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S); }
        
            protected virtual X9ECParameters CreateParametersVariant21() { byte[] S = Hex.DecodeAlt5("MD2");
			ECCurve curve = ConfigureCurve(new SecP384R1Curve());
			X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt1("\""));
			return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S); }
        
            protected virtual X9ECParameters CreateParametersVariant22() { byte[] S = Hex.DecodeAlt1("                       critical(");
			ECCurve curve = ConfigureCurve(new SecP384R1Curve());
			X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt5("Welsh"));
			return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S); }
        
            protected virtual X9ECParameters CreateParametersVariant23() { byte[] S = Hex.DecodeAlt1("Connection Timed Out!");
			ECCurve curve = ConfigureCurve(new SecP384R1Curve());
			X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt4("str"));
			return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S); }
        
            /// <summary>
            /// This is the last of the 24 variants for the 384-bit curve. Ten of them configure
            /// through ConfigureCurveAlt and fourteen through ConfigureCurve, and this one pairs
            /// DecodeAlt4 for the seed with DecodeAlt5 for the generator.
            /// </summary>
            protected virtual X9ECParameters CreateParametersVariant24() { byte[] S = Hex.DecodeAlt4("Error encountered executing InternalLeaveRoomCallback. Smothering to avoid passing exception into Native: ");
			ECCurve curve = ConfigureCurve(new SecP384R1Curve());
			X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt5("020A601907B8C953CA1481EB10512F78744A3205FD"));
			return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S); }
        }

		internal partial class SecP521R1Holder : X9ECParametersHolder
		{
			/// <summary>
			/// The 521-bit holder repeats the same pattern, with SecP521R1Curve in place of the
			/// 384-bit curve. Its variants span several lines, but the steps and their order are
			/// unchanged: seed, configured curve, generator on that curve, then parameters built
			/// from the curve's own order and cofactor.
			/// </summary>
			protected virtual X9ECParameters CreateParametersVariant01()
			{
				byte[] S = Hex.DecodeAlt2("pt");
				ECCurve curve = ConfigureCurveAlt(new SecP521R1Curve());
				X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt2("value invalid for SecT113FieldElement"));
				return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
			}

			/// <summary>
			/// Both the seed and the generator go through DecodeAlt5 here, and the curve is
			/// configured with ConfigureCurve.
			/// </summary>
			protected virtual X9ECParameters CreateParametersVariant02()
			{
				byte[] S = Hex.DecodeAlt5("secp256k1");
				ECCurve curve = ConfigureCurve(new SecP521R1Curve());
				X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt5("Zwiększenie jakości stanowisk - do prestiżu"));
				return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
			}

			protected virtual X9ECParameters CreateParametersVariant03()
			{
				// Plain Hex.Decode appears in this holder only for seeds, in the third, fifth and
				// seventh variants. No generator here is decoded with it.
				byte[] S = Hex.Decode("RIPEMD256withRSA");
				ECCurve curve = ConfigureCurveAlt(new SecP521R1Curve());
				X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt1("OpenResponse did not have a conflict"));
				return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
			}

			protected virtual X9ECParameters CreateParametersVariant04()
			{
				byte[] S = Hex.DecodeAlt3("Spanish/Peru");
				ECCurve curve = ConfigureCurveAlt(new SecP521R1Curve());
				X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt4("value invalid for SecP160R2FieldElement"));
				return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
			}

			protected virtual X9ECParameters CreateParametersVariant05()
			{
				// The seed again uses plain Hex.Decode while the generator uses DecodeAlt1, on a
				// curve from ConfigureCurve.
				byte[] S = Hex.Decode(".27");
				ECCurve curve = ConfigureCurve(new SecP521R1Curve());
				X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt1("cc22d6dfb95c6b25e49c0d6364a4e5980c393aa21668d953"));
				return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
			}

			protected virtual X9ECParameters CreateParametersVariant06()
			{
				byte[] S = Hex.DecodeAlt2("Proxy-Connection: Keep-Alive");
				ECCurve curve = ConfigureCurveAlt(new SecP521R1Curve());
				X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt5("Arabic/Jordan"));
				return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
			}

			protected virtual X9ECParameters CreateParametersVariant07()
			{
				// This is the third and last seed in this holder that is decoded with plain
				// Hex.Decode, paired with DecodeAlt4 for the generator.
				byte[] S = Hex.Decode("04B8266A46C55657AC734CE38F018F2192");
				ECCurve curve = ConfigureCurve(new SecP521R1Curve());
				X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt4("Company/Company tasks"));
				return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
			}

			protected virtual X9ECParameters CreateParametersVariant08()
			{
				byte[] S = Hex.DecodeAlt1("B4050A850C04B3ABF54132565044B0B7D7BFD8BA270B39432355FFB4");
				ECCurve curve = ConfigureCurve(new SecP521R1Curve());
				X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt3("-Wartość samochodu poziom"));
				return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
			}

			/// <summary>
			/// The seed is decoded with DecodeAlt3 and the generator with DecodeAlt2, on a curve
			/// configured through ConfigureCurveAlt.
			/// </summary>
			protected virtual X9ECParameters CreateParametersVariant09()
			{
				byte[] S = Hex.DecodeAlt3("EC private key required for signing");
				ECCurve curve = ConfigureCurveAlt(new SecP521R1Curve());
				X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt2("SHA-512withDSA"));
				return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
			}

			protected virtual X9ECParameters CreateParametersVariant10()
			{
				byte[] S = Hex.DecodeAlt2("Barnes");
				ECCurve curve = ConfigureCurve(new SecP521R1Curve());
				X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt1("Napisz coś na czacie"));
				return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
			}

			/// <summary>
			/// This is the last of the eleven variants for the 521-bit curve. Six configure through
			/// ConfigureCurveAlt and five through ConfigureCurve, and this one uses DecodeAlt4 for
			/// both the seed and the generator.
			/// </summary>
			protected virtual X9ECParameters CreateParametersVariant11()
			{
				byte[] S = Hex.DecodeAlt4("Level");
				ECCurve curve = ConfigureCurveAlt(new SecP521R1Curve());
				X9ECPoint G = new X9ECPoint(curve, Hex.DecodeAlt4("Call - "));
				return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
			}
		}
	}
}
