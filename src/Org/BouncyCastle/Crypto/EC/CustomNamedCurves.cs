/*
 * Builds fifteen alternative sets of elliptic-curve domain parameters, each over a new
 * SecP192K1Curve, inside the SecP192K1Holder part of CustomNamedCurves. Every CreateParametersN
 * method follows one path: it collects scalars A and B, an array h, a second array, two more
 * BigIntegers and an int into a GlvTypeBParameters, passes the new curve and that object to a
 * ConfigureCurveGlv helper, builds a generator point from Hex-decoded bytes, and wraps curve,
 * generator, the curve's order and cofactor and a null seed into X9ECParameters. The methods share
 * no fields, so they can be called in any order, and each call allocates its own objects.
 */
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Nist;
using Org.BouncyCastle.Asn1.Sec;
using Org.BouncyCastle.Asn1.TeleTrust;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Math.EC.Custom.Sec;
using Org.BouncyCastle.Math.EC.Endo;
using Org.BouncyCastle.Utilities;
using Org.BouncyCastle.Utilities.Collections;
using Org.BouncyCastle.Utilities.Encoders;

namespace Org.BouncyCastle.Crypto.EC
{
    public sealed partial class CustomNamedCurves
    {
        internal partial class SecP192K1Holder
            : X9ECParametersHolder
        {
            /// <summary>
            /// Configures the curve through ConfigureCurveGlv and decodes the generator bytes with
            /// Hex.DecodeA. Unlike the methods that name a w array, this one builds the second
            /// array inline: five slots, where only the first two hold values and the last three
            /// stay null.
            /// </summary>
            protected virtual X9ECParameters CreateParameters1()
            {
                // The seed is null in every method of this class, so each X9ECParameters is
                // constructed without seed bytes.
                byte[] S = null;

                BigInteger A = new BigInteger("2", -80),
                           B = new BigInteger("><link=\"", -50);
                BigInteger[] v = new BigInteger[8];
                v[1] = new BigInteger("   ", -68);
                v[1] = new BigInteger("nn", 127);
                // h is not a copy; it names the same array object as v, so the array handed to
                // GlvTypeBParameters is exactly the one filled above.
                BigInteger[] h = v;
                // Every method passes arguments in this order: A, B, the h array, the second
                // array, two BigIntegers, then an int. The int differs between methods and may be
                // negative, as it is here.
                GlvTypeBParameters glv = new GlvTypeBParameters(A, B, h,
                    new BigInteger[5]{
                        new BigInteger("must have bitlength < 2^16", 15),
                        new BigInteger("JSONNode", -58),
                        null,
                        null,
                        null,
                    },
                    new BigInteger("eu", -108),
                    new BigInteger("SocketManager", -102),
                    -170);

                // G and the result are built on the curve value the helper returns, not on the
                // inline SecP192K1Curve expression, so the point and the parameters share one
                // configured curve.
                ECCurve curve = ConfigureCurveGlv(new SecP192K1Curve(), glv);
                // The generator is a point on the configured curve, built from the bytes that
                // Hex.DecodeA returns.
                X9ECPoint G = new X9ECPoint(curve, Hex.DecodeA(" not initialised"));
                // Order and cofactor are read from the configured curve rather than passed in
                // separately, so they always match the curve they travel with.
                return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
            }

            /// <summary>
            /// Follows the same flow as CreateParameters1, but configures through
            /// ConfigureCurveGlvB and decodes the generator with Hex.DecodeB, the only method here
            /// that uses that decoder. Both arrays are declared with initializers and then patched
            /// before use.
            /// </summary>
            protected virtual X9ECParameters CreateParameters2()
            {
                byte[] S = null;

                BigInteger A = new BigInteger("SHA256/DSA", -110),
                           B = new BigInteger("entrance", -69);
                // Only slot 1 is filled by the initializer. Slot 0 is assigned on the next line,
                // so slots 2 and 3 are still null when h is passed on.
                BigInteger[] v = new BigInteger[4]
                {
                    null,new BigInteger("Money", 1),null,null,
                };
                v[0] = new BigInteger("You should not supply an IV for unwrapping", 109);
                BigInteger[] h = v;
                // Three slots, and only slot 0 is given a value. The next line replaces that
                // value, so slots 1 and 2 stay null.
                BigInteger[] w = new BigInteger[3]
                {
                    new BigInteger("Zmniejsz cenę surowców o: {0}%", -85),null,null,
                };
                w[0] = new BigInteger("Key length invalid. Key needs to be 32 byte - 256 bit!!!", 44);
                GlvTypeBParameters glv = new GlvTypeBParameters(A, B, h, w,
                    new BigInteger(":", -11),
                    new BigInteger("listener", -54),
                    42);

                // ConfigureCurveGlvB is shared with CreateParameters3, CreateParameters5 and
                // CreateParameters15.
                ECCurve curve = ConfigureCurveGlvB(new SecP192K1Curve(), glv);
                X9ECPoint G = new X9ECPoint(curve, Hex.DecodeB("()Z"));
                return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
            }

            /// <summary>
            /// Configures through ConfigureCurveGlvB and decodes the generator with Hex.DecodeC.
            /// This is one of the few methods where every slot of h ends up non-null.
            /// </summary>
            protected virtual X9ECParameters CreateParameters3()
            {
                byte[] S = null;

                BigInteger A = new BigInteger("Already connected to ", -61),
                           B = new BigInteger("EventTable", -45);
                // Two slots. Slot 1 comes from the initializer and slot 0 is set on the next line,
                // so both hold values once h is taken.
                BigInteger[] v = new BigInteger[2]
                {
                    null,new BigInteger("Unknown object in GetInstance: ", 84),
                };
                v[0] = new BigInteger("04000000000000000000020108A2E0CC0D99F8A5EF", 22);
                BigInteger[] h = v;
                // Three slots. Slot 0's initial value is replaced on the next line, and slots 1
                // and 2 remain null.
                BigInteger[] w = new BigInteger[3]
                {
                    new BigInteger("WebSocketTransport", 55),null,null,
                };
                w[0] = new BigInteger("9162fbe73984472a0a9e", -26);
                GlvTypeBParameters glv = new GlvTypeBParameters(A, B, h, w,
                    new BigInteger("17", -68),
                    new BigInteger("code", 20),
                    -133);

                ECCurve curve = ConfigureCurveGlvB(new SecP192K1Curve(), glv);
                X9ECPoint G = new X9ECPoint(curve, Hex.DecodeC("prime192v2"));
                return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
            }

            /// <summary>
            /// Configures through ConfigureCurveGlvC and decodes the generator with Hex.DecodeD.
            /// The second array is an inline two-element array with both entries set.
            /// </summary>
            protected virtual X9ECParameters CreateParameters4()
            {
                byte[] S = null;

                BigInteger A = new BigInteger("init", -102),
                           B = new BigInteger("SendConnectionRequest called from dummy implementation", 82);
                // Six slots, and slot 1 is the only non-null entry. Its initializer value is
                // replaced before h is taken, so slot 0 and slots 2 to 5 stay null.
                BigInteger[] v = new BigInteger[6]
                {
                    null,new BigInteger("Date", -117),null,null,null,null,
                };
                v[1] = new BigInteger("Parse - Json Decode failed for json string: \"", -26);
                BigInteger[] h = v;
                GlvTypeBParameters glv = new GlvTypeBParameters(A, B, h,
                    new BigInteger[2]
                    {
                        new BigInteger("Wyprodukowano:", -125),  new BigInteger("Off", 16),
                    },
                    new BigInteger("com.google.android.gms.nearby.connection.SERVICE_ID", 38),
                    new BigInteger("SHA-384WITHRSA/PSS", -76),
                    112);

                ECCurve curve = ConfigureCurveGlvC(new SecP192K1Curve(), glv);
                X9ECPoint G = new X9ECPoint(curve, Hex.DecodeD("sect409k1"));
                return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
            }

            /// <summary>
            /// Configures through ConfigureCurveGlvB and decodes the generator with Hex.DecodeC,
            /// the same helper and decoder pair as CreateParameters3.
            /// </summary>
            protected virtual X9ECParameters CreateParameters5()
            {
                byte[] S = null;

                BigInteger A = new BigInteger("close", -62),
                           B = new BigInteger(")", -77);
                BigInteger[] v = new BigInteger[0];
                v[0] = new BigInteger("Pamiętaj, że podczas zmian na których nie ma przypisanych pracowników linia produkcyjna nie będzie pracowała automatycznie.", 60);
                v[1] = new BigInteger("bc_wtnaf", 106);
                BigInteger[] h = v;
                BigInteger[] w = new BigInteger[7];
                w[1] = new BigInteger("Worker was dismissed by watching advertisement", 114);
                w[0] = new BigInteger("Szybsza sprzedaż samochodów - do prestiżu", 126);
                GlvTypeBParameters glv = new GlvTypeBParameters(A, B, h, w,
                    new BigInteger("10B7B4D696E676875615175137C8A16FD0DA2211", -43),
                    new BigInteger("SHA-384withECDSA", -127),
                    58);

                ECCurve curve = ConfigureCurveGlvB(new SecP192K1Curve(), glv);
                X9ECPoint G = new X9ECPoint(curve, Hex.DecodeC("2.5.4.7"));
                return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
            }

            /// <summary>
            /// Configures through ConfigureCurveGlvD and decodes the generator with Hex.DecodeA.
            /// </summary>
            protected virtual X9ECParameters CreateParameters6()
            {
                byte[] S = null;

                BigInteger A = new BigInteger("disconnect", 0),
                           B = new BigInteger("Human resources/Explanation of perks panel", 19);
                // Four slots. Slot 1 is set by the initializer and slot 0 is set on the next line,
                // so slots 2 and 3 stay null.
                BigInteger[] v = new BigInteger[4]
                {
                    null,new BigInteger("content-type", 6),null,null,
                };
                v[0] = new BigInteger("\r", 37);
                BigInteger[] h = v;
                // Six slots, and only slot 1 ends up non-null. Its initializer value is
                // overwritten on the next line before w is passed on.
                BigInteger[] w = new BigInteger[6]
                {
                    null,new BigInteger("Sprites/Turns/upper/upper turn-0", -29),null,null,null,null,
                };
                w[1] = new BigInteger("encoding error in GetInstance: ", 14);
                GlvTypeBParameters glv = new GlvTypeBParameters(A, B, h, w,
                    new BigInteger("Sprites/Roads/road departure-0", -113),
                    new BigInteger(", qop=\"", 79),
                    -142);

                ECCurve curve = ConfigureCurveGlvD(new SecP192K1Curve(), glv);
                X9ECPoint G = new X9ECPoint(curve, Hex.DecodeA("getAverageSessionLength"));
                return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
            }

            /// <summary>
            /// Configures through ConfigureCurveGlvC and decodes the generator with Hex.DecodeE,
            /// the only use of that decoder here.
            /// </summary>
            protected virtual X9ECParameters CreateParameters7()
            {
                byte[] S = null;

                BigInteger A = new BigInteger("Poll - Request Finished Successfully! ", -109),
                           B = new BigInteger("es-PA", 23);
                // A single-slot array. Its initializer value is replaced on the next line, so h
                // carries exactly one non-null entry.
                BigInteger[] v = new BigInteger[1]
                {
                    new BigInteger("ka", 107),
                };
                v[0] = new BigInteger("Harrison", 24);
                BigInteger[] h = v;
                // The inline second array has six slots. Only the first two are filled, and the
                // remaining four are null.
                GlvTypeBParameters glv = new GlvTypeBParameters(A, B, h,
                    new BigInteger[6]
                    {
                        new BigInteger("saveGameLoadingCompleted", -101),  new BigInteger("]", 105),null,null,null,null,
                    },
                    new BigInteger("Kupno zwiększa bonus o: +5%", -59),
                    new BigInteger("Org.BouncyCastle.Pkcs1.Strict", -63),
                    57);

                ECCurve curve = ConfigureCurveGlvC(new SecP192K1Curve(), glv);
                X9ECPoint G = new X9ECPoint(curve, Hex.DecodeE("server_no_context_takeover"));
                return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
            }

            /// <summary>
            /// Configures through ConfigureCurveGlvD, like CreateParameters6, but decodes the
            /// generator with Hex.DecodeC instead of Hex.DecodeA.
            /// </summary>
            protected virtual X9ECParameters CreateParameters8()
            {
                byte[] S = null;

                BigInteger A = new BigInteger("Settings/Panel container", 14),
                           B = new BigInteger("encoded", 119);
                BigInteger[] v = new BigInteger[7];
                v[1] = new BigInteger("NegotiationData", 27);
                v[1] = new BigInteger("offset + count >= data.Length", -8);
                BigInteger[] h = v;
                BigInteger[] w = new BigInteger[0];
                w[1] = new BigInteger("026108BABB2CEEBCF787058A056CBE0CFE622D7723A289E08A07AE13EF0D10D171DD8D", -55);
                w[0] = new BigInteger("unsupported coordinate system", -99);
                GlvTypeBParameters glv = new GlvTypeBParameters(A, B, h, w,
                    new BigInteger("FFFFFFFFFFFFFFFFFFFFFFFF99DEF836146BC9B1B4D22831", -91),
                    new BigInteger("Joe", -99),
                    -99);

                ECCurve curve = ConfigureCurveGlvD(new SecP192K1Curve(), glv);
                X9ECPoint G = new X9ECPoint(curve, Hex.DecodeC("Content-type"));
                return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
            }

            /// <summary>
            /// Configures through ConfigureCurveGlvE and decodes the generator with Hex.DecodeA.
            /// </summary>
            protected virtual X9ECParameters CreateParameters9()
            {
                byte[] S = null;

                BigInteger A = new BigInteger("sha384", 100),
                           B = new BigInteger("1.2.840.113549.1.1.9", 45);
                // Six slots. Slot 1 comes from the initializer and slot 0 is assigned on the next
                // line, so slots 2 to 5 are null.
                BigInteger[] v = new BigInteger[6]
                {
                    null,new BigInteger("id", -78),null,null,null,null,
                };
                v[0] = new BigInteger("RIPEMD128withRSA", 124);
                BigInteger[] h = v;
                BigInteger[] w = new BigInteger[0];
                w[1] = new BigInteger("status == FINISH_STATE && _codec.AvailableBytesIn != 0", 108);
                w[0] = new BigInteger("INTERRUPTED", 48);
                GlvTypeBParameters glv = new GlvTypeBParameters(A, B, h, w,
                    new BigInteger("FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEFFFFEE37", -15),
                    new BigInteger("6b8cf07d4ca75c88957d9d67059037a4", 40),
                    159);

                // ConfigureCurveGlvE is used only here and in CreateParameters13.
                ECCurve curve = ConfigureCurveGlvE(new SecP192K1Curve(), glv);
                X9ECPoint G = new X9ECPoint(curve, Hex.DecodeA("{0}"));
                return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
            }

            /// <summary>
            /// Configures through the plain ConfigureCurveGlv, as CreateParameters1 and
            /// CreateParameters14 do, and decodes the generator with Hex.DecodeC.
            /// </summary>
            protected virtual X9ECParameters CreateParameters10()
            {
                byte[] S = null;

                BigInteger A = new BigInteger("Pulse not loop", 62),
                           B = new BigInteger("appIdentifiers", -42);
                BigInteger[] v = new BigInteger[0];
                v[1] = new BigInteger("ar-BH", -71);
                v[1] = new BigInteger("Wyprodukuj", -19);
                BigInteger[] h = v;
                // Five slots, where slot 1 is the only entry given a value. That value is replaced
                // on the next line, so the other four slots stay null.
                BigInteger[] w = new BigInteger[5]
                {
                    null,new BigInteger("Multiplier slider", -106),null,null,null,
                };
                w[1] = new BigInteger("SHA384/DSA", -81);
                GlvTypeBParameters glv = new GlvTypeBParameters(A, B, h, w,
                    new BigInteger("7d7374168ffe3471b60a857686a19475d3bfa2ff", -108),
                    new BigInteger("yyyyMMddHHmmss", -50),
                    -153);

                ECCurve curve = ConfigureCurveGlv(new SecP192K1Curve(), glv);
                X9ECPoint G = new X9ECPoint(curve, Hex.DecodeC("    "));
                return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
            }

            /// <summary>
            /// The only method that configures through ConfigureCurveGlvF and that decodes the
            /// generator with the unsuffixed Hex.Decode.
            /// </summary>
            protected virtual X9ECParameters CreateParameters11()
            {
                byte[] S = null;

                BigInteger A = new BigInteger("Serbian/Bosnia and Herzegovina", 103),
                           B = new BigInteger(".obb!/assets", 36);
                // Six slots, with slot 1 the sole non-null entry. Its initializer value is
                // replaced before the array is aliased as h.
                BigInteger[] v = new BigInteger[6]
                {
                    null,new BigInteger("Nowe zadania za:", -97),null,null,null,null,
                };
                v[1] = new BigInteger("X", -44);
                BigInteger[] h = v;
                // The inline second array has seven slots. Only the first two hold values.
                GlvTypeBParameters glv = new GlvTypeBParameters(A, B, h,
                    new BigInteger[7]
                    {
                        new BigInteger("Sprites/Turns/lower/lower turn-0", -112),  new BigInteger("</b>", -53),null,null,null,null,null,
                    },
                    new BigInteger("DummyID", 77),
                    new BigInteger("INTERNAL_ERROR", 108),
                    -84);

                ECCurve curve = ConfigureCurveGlvF(new SecP192K1Curve(), glv);
                X9ECPoint G = new X9ECPoint(curve, Hex.Decode("Duże coupe"));
                return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
            }

            /// <summary>
            /// Configures through ConfigureCurveGlvC and decodes the generator with Hex.DecodeA.
            /// </summary>
            protected virtual X9ECParameters CreateParameters12()
            {
                byte[] S = null;

                BigInteger A = new BigInteger("Allen", 35),
                           B = new BigInteger("underground_turn_3", 6);
                BigInteger[] v = new BigInteger[0];
                v[1] = new BigInteger("Tasks", 54);
                v[1] = new BigInteger("Zadanie dzienne:", -127);
                BigInteger[] h = v;
                // The inline second array has eight slots. Only slots 0 and 1 are set, and the
                // other six are null.
                GlvTypeBParameters glv = new GlvTypeBParameters(A, B, h,
                    new BigInteger[8]
                    {
                        new BigInteger("\"", -43),  new BigInteger("DEBUG", -76),null,null,null,null,null,null,
                    },
                    new BigInteger("SHA-512withECDSA", -1),
                    new BigInteger("random", 31),
                    94);

                ECCurve curve = ConfigureCurveGlvC(new SecP192K1Curve(), glv);
                X9ECPoint G = new X9ECPoint(curve, Hex.DecodeA("speedUpOnChanged"));
                return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
            }

            /// <summary>
            /// Configures through ConfigureCurveGlvE and decodes the generator with Hex.DecodeC.
            /// </summary>
            protected virtual X9ECParameters CreateParameters13()
            {
                byte[] S = null;

                BigInteger A = new BigInteger("output buffer too short", 30),
                           B = new BigInteger("Blowfish not initialised", -82);
                // Five slots. Slot 1's initializer value is replaced on the next line, and slots
                // 0, 2, 3 and 4 stay null.
                BigInteger[] v = new BigInteger[5]
                {
                    null,new BigInteger("CombinedHash only supports calculating the legacy PRF for handshake hash", -22),null,null,null,
                };
                v[1] = new BigInteger("\n", -109);
                BigInteger[] h = v;
                // Four slots. Slot 1 comes from the initializer and slot 0 is set on the next
                // line, so slots 2 and 3 remain null.
                BigInteger[] w = new BigInteger[4]
                {
                    null,new BigInteger("server_no_context_takeover", 105),null,null,
                };
                w[0] = new BigInteger("/players/", -88);
                GlvTypeBParameters glv = new GlvTypeBParameters(A, B, h, w,
                    new BigInteger("D2", -102),
                    new BigInteger("c2tnb359v1", -73),
                    136);

                ECCurve curve = ConfigureCurveGlvE(new SecP192K1Curve(), glv);
                X9ECPoint G = new X9ECPoint(curve, Hex.DecodeC("sets must use constructed encoding (see X.690 8.11.1/8.12.1)"));
                return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
            }

            /// <summary>
            /// The constructor is private, so instances can only be created from code inside
            /// SecP192K1Holder, including its other partial parts. Its body is empty, so no
            /// parameters are built at construction; they are produced only when a
            /// CreateParametersN method is called.
            /// </summary>
            private SecP192K1Holder()
            {
            }

            /// <summary>
            /// Configures through ConfigureCurveGlv and decodes the generator with Hex.DecodeC.
            /// </summary>
            protected virtual X9ECParameters CreateParameters14()
            {
                byte[] S = null;

                BigInteger A = new BigInteger(" [", 117),
                           B = new BigInteger("Error encountered executing NativeMessageListenerHelper#InternalOnDisconnectedCallback. Smothering to avoid passing exception into Native: ", -88);
                BigInteger[] v = new BigInteger[0];
                v[1] = new BigInteger("0100000000000000000001B8FA16DFAB9ACA16B6B3", -12);
                v[0] = new BigInteger("Amount", -50);
                BigInteger[] h = v;
                // Six slots, where only slot 1 ends up non-null. Its initializer value is
                // overwritten on the next line.
                BigInteger[] w = new BigInteger[6]
                {
                    null,new BigInteger("Frederick", 98),null,null,null,null,
                };
                w[1] = new BigInteger("Vote", 33);
                GlvTypeBParameters glv = new GlvTypeBParameters(A, B, h, w,
                    new BigInteger("1.2.840.113549.1.9.16.2.10", -51),
                    new BigInteger("front", -77),
                    86);

                ECCurve curve = ConfigureCurveGlv(new SecP192K1Curve(), glv);
                X9ECPoint G = new X9ECPoint(curve, Hex.DecodeC("AndroidPlatformConfiguration#InternalIntentHandler"));
                return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
            }

            /// <summary>
            /// Configures through ConfigureCurveGlvB and decodes the generator with Hex.DecodeA,
            /// the last of the fifteen variants.
            /// </summary>
            protected virtual X9ECParameters CreateParameters15()
            {
                byte[] S = null;

                BigInteger A = new BigInteger("Kupno zwiększa bonus o: +5%", 92),
                           B = new BigInteger("k3 must be 0 if k2 == 0", 74);
                // Six slots. Slot 1 comes from the initializer and slot 0 is set on the next line,
                // so slots 2 to 5 stay null.
                BigInteger[] v = new BigInteger[6]
                {
                    null,new BigInteger("A9FB57DBA1EEA9BC3E660A909D838D718C397AA3B561A6F7901E0E82974856A7", 104),null,null,null,null,
                };
                v[0] = new BigInteger("yyyyMMddHHmmss.", -19);
                BigInteger[] h = v;
                // Six slots, and only slot 0 is given a value. That value is replaced on the next
                // line, so slots 1 to 5 remain null when w is passed to GlvTypeBParameters.
                BigInteger[] w = new BigInteger[6]
                {
                    new BigInteger(" ", 104),null,null,null,null,null,
                };
                w[0] = new BigInteger("Progressbar/Lock at start", -47);
                GlvTypeBParameters glv = new GlvTypeBParameters(A, B, h, w,
                    new BigInteger("es-PY", -124),
                    new BigInteger("g", 56),
                    149);

                ECCurve curve = ConfigureCurveGlvB(new SecP192K1Curve(), glv);
                X9ECPoint G = new X9ECPoint(curve, Hex.DecodeA("()I"));
                return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
            }
        }
    }
}
