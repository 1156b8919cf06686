/*
 * Builds sets of elliptic-curve domain parameters over binary fields for two named-curve holder
 * classes. Each BuildParametersN method turns four text values into the curve coefficients a and
 * b, a seed and a group order through the conversion helpers. It pairs them with a small constant
 * cofactor, constructs an F2mCurve, encodes a generator point against that curve and wraps
 * everything in an X9ECParameters. The methods share no state and never call each other; the only
 * required order is inside each one, where the curve must exist before the generator point that
 * refers to it. Every method is protected virtual, so a subclass can replace any single parameter
 * set.
 */
using System;

using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Utilities.Encoders;

namespace Org.BouncyCastle.Asn1.Sec
{
    public sealed partial class SecNamedCurves
    {
        internal partial class Sect193r1Holder : X9ECParametersHolder
        {
            /// <summary>
            /// Produces one parameter set: a comes from ParseHex, b from HexToBigInteger, the order
            /// from BigIntegerFromHex and the seed bytes from Hex.Decode, with a cofactor of 5
            /// built through FromInt64.
            /// </summary>
            protected virtual X9ECParameters BuildParameters1()
            {
                var curveA = ParseHex("1");
                var curveB = HexToBigInteger("20");
                var seed = Hex.Decode("prime256v1");
                var order = BigIntegerFromHex("no");
                var cofactor = BigInteger.FromInt64(5L);
                // Under the library's trinomial constructor, the first integer is the field degree
                // m and the second is the middle exponent k of the reduction polynomial x^m + x^k
                // + 1; the order and cofactor are stored on the curve as well.
                var curve = new F2mCurve(-165, 116, curveA, curveB, order, cofactor);
                // The generator is built after the curve because X9ECPoint binds the encoded point
                // bytes to that curve instance.
                var generator = new X9ECPoint(curve, Hex.DecodeString(", "));
                // Arguments go in the order curve, generator, order, cofactor, seed; the seed
                // reaches only this constructor and never the curve.
                return new X9ECParameters(curve, generator, order, cofactor, seed);
            }

            /// <summary>
            /// Uses the same pipeline with different helpers and a cofactor of 4; here the seed
            /// comes from Hex.DecodeText rather than Hex.Decode, and the curve receives the integer
            /// pair 25 and 81.
            /// </summary>
            protected virtual X9ECParameters BuildParameters2()
            {
                var curveA = ParseHex("fans");
                var curveB = ReadHex("ANA Music: setVolume(");
                var seed = Hex.DecodeText("MAX");
                var order = DecodeHexInteger(" requires 128 bit or 256 bit key");
                var cofactor = BigInteger.FromInt64(4L);
                var curve = new F2mCurve(25, 81, curveA, curveB, order, cofactor);
                var generator = new X9ECPoint(curve, Hex.Decode("Chinese/Traditional"));
                return new X9ECParameters(curve, generator, order, cofactor, seed);
            }

            /// <summary>
            /// Here b and the seed are long hexadecimal literals, a is converted by HexToBigInteger
            /// and the order by ParseHex, and the cofactor 4 is built with BigInteger.ValueOf.
            /// </summary>
            protected virtual X9ECParameters BuildParameters3()
            {
                var curveA = HexToBigInteger("MD5withRSA");
                var curveB = HexValue("01000000000000000000000000C7F34A778F443ACC920EBA49");
                var seed = Hex.DecodeBytes("020000000000000000000000000000000000000000000000000000000000000000000000131850E1F19A63E4B391A8DB917F4138B630D84BE5D639381E91DEB45CFE778F637C1001");
                var order = ParseHex("Skip");
                var cofactor = BigInteger.ValueOf(4L);
                // The integer pair -163 and 124 is passed straight through to F2mCurve together
                // with a and b.
                var curve = new F2mCurve(-163, 124, curveA, curveB, order, cofactor);
                var generator = new X9ECPoint(curve, Hex.ToBytes("'"));
                return new X9ECParameters(curve, generator, order, cofactor, seed);
            }

            /// <summary>
            /// Uses ParseHexValue for a and ToBigInteger for the order; the same order object goes
            /// to both the curve and the result, which keeps the two consistent.
            /// </summary>
            protected virtual X9ECParameters BuildParameters4()
            {
                var curveA = ParseHexValue("Gratuluje, właśnie założyłeś spółkę!");
                var curveB = HexToBigInteger("gl");
                var seed = Hex.DecodeBytes("()Ljava/lang/String;");
                var order = ToBigInteger("str");
                var cofactor = BigInteger.FromInt64(4L);
                var curve = new F2mCurve(-20, -66, curveA, curveB, order, cofactor);
                var generator = new X9ECPoint(curve, Hex.DecodeBytes("m"));
                return new X9ECParameters(curve, generator, order, cofactor, seed);
            }

            /// <summary>
            /// Uses a cofactor of 8, the largest used in this class; a comes from HexValue and b
            /// from ReadHex.
            /// </summary>
            protected virtual X9ECParameters BuildParameters5()
            {
                var curveA = HexValue("ÝúbUu\u0010\u008B¸CÁÂ§*4\u0013PÚ©-á©¾@T6D\u0089l\u000F±\u0091ÒWâuzÅm4GÐó\u0019Ø$=Í g,¥Q\u0083\të®iKEß r¡\u0019\u009F×6\u00160Ít \u00904öÃ\u0093~^«\u001Cy\u0003:\u0090\u0096Èd\u0010\u008F1\u001A<Q\u008F\u0099ÛÝúbUu\u0010\u008B¸CÁÂ§*4\u0013PÚ©-á©¾@T6D\u0089l\u000F±\u0091ÒWâuzÅm4GÐó\u0019Ø$=Í g,¥Q\u0083\të®iKEß r¡\u0019\u009F×6\u00160Ít \u00904öÃ\u0093~^«\u001Cy\u0003:\u0090\u0096Èd");
                var curveB = ReadHex("{0}: {1} {2}");
                var seed = Hex.DecodeText("Czas modernizacji");
                var order = BigIntegerFromHex("implicit tagging not implemented");
                var cofactor = BigInteger.ValueOf(8L);
                var curve = new F2mCurve(-67, 102, curveA, curveB, order, cofactor);
                var generator = new X9ECPoint(curve, Hex.ToBytes("Error encountered executing NearbyConnectionsManagerBuilder#InternalOnInitializationFinishedCallback. Smothering exception: "));
                return new X9ECParameters(curve, generator, order, cofactor, seed);
            }

            /// <summary>
            /// The conversions here use HexNumber for a and the order and HexToBigInteger for b,
            /// while both the seed and the generator bytes come from Hex.FromString; the cofactor
            /// is 8.
            /// </summary>
            protected virtual X9ECParameters BuildParameters6()
            {
                var curveA = HexNumber("companyMembers");
                var curveB = HexToBigInteger("Polling - Connection Timed Out! Uri: {0}");
                var seed = Hex.FromString("X2");
                var order = HexNumber("offlineIncomeManager");
                var cofactor = BigInteger.ValueOf(8L);
                var curve = new F2mCurve(-186, -52, curveA, curveB, order, cofactor);
                var generator = new X9ECPoint(curve, Hex.FromString("Close button"));
                return new X9ECParameters(curve, generator, order, cofactor, seed);
            }

            /// <summary>
            /// Uses a cofactor of 7; the generator bytes come from Hex.DecodeText and the seed from
            /// Hex.DecodeString, so this one method mixes two byte decoders.
            /// </summary>
            protected virtual X9ECParameters BuildParameters7()
            {
                var curveA = BigIntegerFromHex("8.8.8.8");
                var curveB = HexToBigInteger("action");
                var seed = Hex.DecodeString("Company/List of companies");
                var order = DecodeHexInteger(".48");
                var cofactor = BigInteger.ValueOf(7L);
                var curve = new F2mCurve(27, -122, curveA, curveB, order, cofactor);
                var generator = new X9ECPoint(curve, Hex.DecodeText("Mask/Content/Result container"));
                return new X9ECParameters(curve, generator, order, cofactor, seed);
            }

            /// <summary>
            /// In this set a is read by ParseBigInteger from a literal made only of decimal digits,
            /// b by ParseHexValue and the order by HexToBigInteger, with a cofactor of 6.
            /// </summary>
            protected virtual X9ECParameters BuildParameters8()
            {
                var curveA = ParseBigInteger("115792089237316195423570985008687907853269984665640564039457584007913129639319");
                var curveB = ParseHexValue(" and ");
                var seed = Hex.Decode("hashCipher");
                var order = HexToBigInteger("Transport_OnStateChanged - oldState: {0} newState: {1}");
                var cofactor = BigInteger.FromInt64(6L);
                var curve = new F2mCurve(157, -34, curveA, curveB, order, cofactor);
                var generator = new X9ECPoint(curve, Hex.FromString("GMT+00:00"));
                return new X9ECParameters(curve, generator, order, cofactor, seed);
            }

            /// <summary>
            /// ParseBigInteger supplies both a and b, and ParseHexValue supplies the order; the
            /// cofactor is 6 and the curve pair is -128 and 60.
            /// </summary>
            protected virtual X9ECParameters BuildParameters9()
            {
                var curveA = ParseBigInteger("de");
                var curveB = ParseBigInteger("Zwiększ zarobki o 100% przez 4 godziny (maks. 8h)");
                var seed = Hex.ToBytes("close_notify");
                var order = ParseHexValue("seq");
                var cofactor = BigInteger.FromInt64(6L);
                var curve = new F2mCurve(-128, 60, curveA, curveB, order, cofactor);
                var generator = new X9ECPoint(curve, Hex.ToBytes("Training of worker started"));
                return new X9ECParameters(curve, generator, order, cofactor, seed);
            }

            /// <summary>
            /// Uses a cofactor of 5; a, b and the order each come from a different helper (ReadHex,
            /// HexNumber, HexValue), while the seed and the generator both use Hex.Decode.
            /// </summary>
            protected virtual X9ECParameters BuildParameters10()
            {
                var curveA = ReadHex("ms-BN");
                var curveB = HexNumber("line");
                var seed = Hex.Decode("Tutaj możesz monitorować stan swoich surowców oraz dokupić je na zapas.");
                var order = HexValue("authToken");
                var cofactor = BigInteger.ValueOf(5L);
                var curve = new F2mCurve(31, 70, curveA, curveB, order, cofactor);
                var generator = new X9ECPoint(curve, Hex.Decode("input buffer too short"));
                return new X9ECParameters(curve, generator, order, cofactor, seed);
            }

            /// <summary>
            /// Uses a cofactor of 5; a comes from FromHex, b from HexValue and the order from
            /// HexNumber, with the seed decoded by Hex.Decode and the generator by Hex.DecodeBytes.
            /// </summary>
            protected virtual X9ECParameters BuildParameters11()
            {
                var curveA = FromHex("SHA-1withRSA");
                var curveB = HexValue("nick");
                var seed = Hex.Decode("ServerSentEventsTransport");
                var order = HexNumber("era");
                var cofactor = BigInteger.ValueOf(5L);
                var curve = new F2mCurve(33, 59, curveA, curveB, order, cofactor);
                var generator = new X9ECPoint(curve, Hex.DecodeBytes("Pulse"));
                return new X9ECParameters(curve, generator, order, cofactor, seed);
            }

            /// <summary>
            /// Uses a cofactor of 5 with the curve pair -57 and -83; a comes from
            /// BigIntegerFromHex, b from HexValue and the order from DecodeHexInteger.
            /// </summary>
            protected virtual X9ECParameters BuildParameters12()
            {
                var curveA = BigIntegerFromHex("ANA Music: setVolume(");
                var curveB = HexValue("encoded");
                var seed = Hex.Decode("Exactly one of the field elements is null");
                var order = DecodeHexInteger("DER");
                var cofactor = BigInteger.FromInt64(5L);
                var curve = new F2mCurve(-57, -83, curveA, curveB, order, cofactor);
                var generator = new X9ECPoint(curve, Hex.Decode("/"));
                return new X9ECParameters(curve, generator, order, cofactor, seed);
            }

            /// <summary>
            /// Uses a cofactor of 6; a comes from BigIntegerFromHex, b from FromHex and the order
            /// from DecodeHexInteger, and both the seed and the generator bytes come from
            /// Hex.DecodeString.
            /// </summary>
            protected virtual X9ECParameters BuildParameters13()
            {
                var curveA = BigIntegerFromHex("{0}?EIO={1}&transport=websocket{3}");
                var curveB = FromHex("output buffer too short");
                var seed = Hex.DecodeString("\"{0}\"");
                var order = DecodeHexInteger("en");
                var cofactor = BigInteger.FromInt64(6L);
                var curve = new F2mCurve(-35, -62, curveA, curveB, order, cofactor);
                var generator = new X9ECPoint(curve, Hex.DecodeString("\\"));
                return new X9ECParameters(curve, generator, order, cofactor, seed);
            }

            /// <summary>
            /// Uses a cofactor of 8; a and the order both go through ParseHexValue and b through
            /// DecodeHexInteger, with the seed from Hex.FromString and the generator from
            /// Hex.DecodeString.
            /// </summary>
            protected virtual X9ECParameters BuildParameters14()
            {
                var curveA = ParseHexValue("5");
                var curveB = DecodeHexInteger("Noekeon");
                var seed = Hex.FromString("Fonts/Exo-Regular-Italic SDF");
                var order = ParseHexValue("DER");
                var cofactor = BigInteger.ValueOf(8L);
                var curve = new F2mCurve(113, 32, curveA, curveB, order, cofactor);
                var generator = new X9ECPoint(curve, Hex.DecodeString("H"));
                return new X9ECParameters(curve, generator, order, cofactor, seed);
            }

            /// <summary>
            /// Uses a cofactor of 8; a comes from FromHex, b from ToBigInteger and the order from
            /// ParseHexValue, with the seed from Hex.ToBytes and the generator from
            /// Hex.DecodeString.
            /// </summary>
            protected virtual X9ECParameters BuildParameters15()
            {
                var curveA = FromHex("D [{0}]: {1}");
                var curveB = ToBigInteger("Slovenian");
                var seed = Hex.ToBytes("VisibleString(");
                var order = ParseHexValue("MD5WITHRSA");
                var cofactor = BigInteger.FromInt64(8L);
                var curve = new F2mCurve(-118, 118, curveA, curveB, order, cofactor);
                var generator = new X9ECPoint(curve, Hex.DecodeString("\n"));
                return new X9ECParameters(curve, generator, order, cofactor, seed);
            }

            /// <summary>
            /// Uses a cofactor of 1, meaning the order passed in is taken as the group order of the
            /// whole curve rather than of a subgroup.
            /// </summary>
            protected virtual X9ECParameters BuildParameters16()
            {
                var curveA = DecodeHexInteger("Prestige was added");
                var curveB = HexToBigInteger("unknown object in GetInstance: ");
                var seed = Hex.DecodeText("PollingTransport");
                var order = HexNumber("Too late to track more hash algorithms");
                var cofactor = BigInteger.ValueOf(1L);
                var curve = new F2mCurve(-72, 100, curveA, curveB, order, cofactor);
                var generator = new X9ECPoint(curve, Hex.Decode("Spolka"));
                return new X9ECParameters(curve, generator, order, cofactor, seed);
            }

            /// <summary>
            /// Also uses a cofactor of 1; ToBigInteger converts a, ParseBigInteger converts b and
            /// the order, and the seed comes from Hex.DecodeBytes.
            /// </summary>
            protected virtual X9ECParameters BuildParameters17()
            {
                var curveA = ToBigInteger("(");
                var curveB = ParseBigInteger("SHA-1withDSA");
                var seed = Hex.DecodeBytes(" ");
                var order = ParseBigInteger("es-EC");
                var cofactor = BigInteger.FromInt64(1L);
                var curve = new F2mCurve(153, -98, curveA, curveB, order, cofactor);
                var generator = new X9ECPoint(curve, Hex.DecodeText("()Z"));
                return new X9ECParameters(curve, generator, order, cofactor, seed);
            }

            /// <summary>
            /// Uses a cofactor of 3 built with FromInt64; a comes from ToBigInteger, b from
            /// DecodeHexInteger and the order from ParseBigInteger.
            /// </summary>
            protected virtual X9ECParameters BuildParameters18()
            {
                var curveA = ToBigInteger("DSAWITHSHA224");
                var curveB = DecodeHexInteger("2.5.4.12");
                var seed = Hex.DecodeBytes("-----END ");
                var order = ParseBigInteger("Office");
                var cofactor = BigInteger.FromInt64(3L);
                var curve = new F2mCurve(-50, -43, curveA, curveB, order, cofactor);
                var generator = new X9ECPoint(curve, Hex.DecodeBytes("not a projective coordinate system"));
                return new X9ECParameters(curve, generator, order, cofactor, seed);
            }

            /// <summary>
            /// A single static holder is created when the type initializes and is shared by every
            /// reader of Instance.
            /// </summary>
            internal static readonly X9ECParametersHolder Instance =
                new Sect193r1Holder();

            /// <summary>
            /// This is an instance method, so its place after the static field has no effect on
            /// initialization order; it uses a cofactor of 7, takes the order from
            /// BigIntegerFromHex and the generator bytes from Hex.DecodeText.
            /// </summary>
            protected virtual X9ECParameters BuildParameters19()
            {
                var curveA = HexValue(", ");
                var curveB = ParseHex("Time left");
                var seed = Hex.DecodeString("scale may not be negative");
                var order = BigIntegerFromHex("0713612DCDDCB40AAB946BDA29CA91F73AF958AFD9");
                var cofactor = BigInteger.ValueOf(7L);
                var curve = new F2mCurve(-65, -56, curveA, curveB, order, cofactor);
                var generator = new X9ECPoint(curve, Hex.DecodeText("04B8266A46C55657AC734CE38F018F2192"));
                return new X9ECParameters(curve, generator, order, cofactor, seed);
            }
        }

        internal partial class Sect193r2Holder
            : X9ECParametersHolder
        {
            /// <summary>
            /// These are private compile-time constants, 193 and 15; the methods shown below take
            /// their integer pairs for F2mCurve from literals.
            /// </summary>
            private const int Degree = 193;
            private const int ReductionExponent = 15;

            /// <summary>
            /// Builds parameters the same way as the other holder: four converted values, a
            /// cofactor of 4, an F2mCurve, a generator bound to that curve and an X9ECParameters.
            /// </summary>
            protected virtual X9ECParameters BuildParameters1()
            {
                var curveA = HexToBigInteger("SHA-1withECDSA");
                var curveB = ToBigInteger(" bytes, only got ");
                var seed = Hex.DecodeText("release");
                // The order is shared by the curve and the result, so an override that changes it
                // here changes both.
                var order = HexValue("3");
                var cofactor = BigInteger.FromInt64(4L);
                var curve = new F2mCurve(-15, -36, curveA, curveB, order, cofactor);
                var generator = new X9ECPoint(curve, Hex.DecodeString("Diaz"));
                return new X9ECParameters(curve, generator, order, cofactor, seed);
            }

            /// <summary>
            /// Uses a cofactor of 4 built with ValueOf; a comes from DecodeHexInteger, b from
            /// BigIntegerFromHex and the order from ParseBigInteger, and both the seed and the
            /// generator come from Hex.FromString.
            /// </summary>
            protected virtual X9ECParameters BuildParameters2()
            {
                var curveA = DecodeHexInteger("x");
                var curveB = BigIntegerFromHex("messageId=");
                var seed = Hex.FromString("Mike");
                var order = ParseBigInteger("Uzbek");
                var cofactor = BigInteger.ValueOf(4L);
                var curve = new F2mCurve(-140, 62, curveA, curveB, order, cofactor);
                var generator = new X9ECPoint(curve, Hex.FromString("certificate_unobtainable"));
                return new X9ECParameters(curve, generator, order, cofactor, seed);
            }

            /// <summary>
            /// The last set in this class also uses a cofactor of 4; a comes from FromHex, b from
            /// ParseHex and the order from ParseHexValue, with the curve pair 155 and 100.
            /// </summary>
            protected virtual X9ECParameters BuildParameters3()
            {
                var curveA = FromHex("JSON Parse: Quotation marks seems to be messed up.");
                var curveB = ParseHex("sect193r2");
                var seed = Hex.DecodeText("Sec-WebSocket-Protocol");
                var order = ParseHexValue(":");
                var cofactor = BigInteger.ValueOf(4L);
                var curve = new F2mCurve(155, 100, curveA, curveB, order, cofactor);
                var generator = new X9ECPoint(curve, Hex.ToBytes("PGA2018"));
                // A fresh X9ECParameters is returned on every call; the method itself caches
                // nothing.
                return new X9ECParameters(curve, generator, order, cofactor, seed);
            }
        }
    }
}
